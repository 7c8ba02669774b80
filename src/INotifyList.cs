namespace TorlaBex
{
    /// <summary>
    /// An ordered list whose adds and removes are held back between BeginLock and the last EndLock.
    /// </summary>
    public interface INotifyList<T>
        where T : class
    {
        T this[int index] { get; }

        int Count { get; }

        void BeginLock();

        void EndLock();

        void AddFirst(T element);

        void AddLast(T element);

        void Add(T element);

        bool Remove(T element);

        bool Contains(T element);

        void Clear();
    }
}
