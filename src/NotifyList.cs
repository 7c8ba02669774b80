/*
 * Keeps elements in an order set by integer keys, so AddFirst places an element before all current
 * ones and AddLast after them. Each element sits in a NotifyContainer in mNotifyList; RefreshList
 * sorts those containers and rebuilds mList, which the indexer and enumerator read. Callers can
 * change the list while iterating by bracketing the loop with BeginLock and EndLock. While locked,
 * adds queue in mAddList and removes in mDeleteList. Locks nest, and only the outermost EndLock
 * applies the queues: adds first, with a re-sort, then removals.
 */
using System.Collections;
using System.Collections.Generic;


namespace TorlaBex
{
    /// <summary>
    /// Elements are matched by reference, and the same element may be added more than once, each
    /// copy with its own key.
    /// </summary>
    public class NotifyList<T> : INotifyList<T>, IEnumerable<T>
        where T : class
    {
        // 包含被监听者的列表.
        private List<T> mList;

        // 带序位的监听容器列表, 排序后生成 mList.
        private List<NotifyContainer> mNotifyList;


        // 添加的队列，当 NotifyList 不是锁定状态的时候，
        // 该队列一定是空的，
        // 该队列不为空的时候 NotifyList 必定是锁定状态的.
        private List<NotifyContainer> mAddList;

        // 删除的队列，当 NotifyList 不是锁定状态的时候，
        // 该队列一定是空的，
        // 该队列不为空的时候 NotifyList 必定是锁定状态的.
        private List<T> mDeleteList;

        // 当大于 0 的时候，
        // 该队列就会被锁定，
        // 锁定后的读写会有区别，
        // 读写分开.
        private int mLockListCount;

        // 最大最小序位
        private int mMinOrder;
        /// <summary>
        /// Gen*Order derive new keys from these bounds, and AddNotify widens them. Removals never
        /// shrink them; only Clear resets both to 0.
        /// </summary>
        private int mMaxOrder;


        /////////////////////////////////////////////////////////////////////////
        // 插入排序.
        private static void Sort_Insert(List<NotifyContainer> list)
        {
            int nCount = list.Count;

            for (int i = 0; i < nCount; ++i)
            {
                NotifyContainer key = list[i];

                // Insert key into the sorted sequence list[0.. i-1].
                int j = i;
                // The strict < keeps equal keys in their existing order, so the sort is stable.
                // AddNotify appends one container to an already sorted list, so a pass shifts only
                // the elements that must move past it.
                while (j > 0 && key.pOrder < list[j - 1].pOrder)
                {
                    list[j] = list[j - 1];
                    --j;
                }

                // 插入
                list[j] = key;
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // 构造函数.
        /////////////////////////////////////////////////////////////////////////
        public NotifyList()
        {
            mList = new List<T>();

            mNotifyList = new List<NotifyContainer>();

            mAddList = new List<NotifyContainer>();
            mDeleteList = new List<T>();
            mLockListCount = 0;

            mMinOrder = 0;
            mMaxOrder = 0;
        }


        /////////////////////////////////////////////////////////////////////////
        // 属性.
        /////////////////////////////////////////////////////////////////////////

        // 索引器
        public T this[int index]
        {
            get { return mList[index]; }
        }

        // 计数
        public int Count
        {
            get
            {
                if (!IsLocked())
                {
                    return mList.Count;
                }
                else
                {
                    // While locked, pending adds are counted but pending deletes are not
                    // subtracted, so Count can exceed what the indexer shows.
                    return mList.Count + mAddList.Count;
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // 方法.
        /////////////////////////////////////////////////////////////////////////
        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates only mList, so pending adds do not appear until EndLock. A List<T>
            // enumerator throws InvalidOperationException when the list changes during a loop,
            // which is why changes made inside a lock are queued.
            return mList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        /// <summary>
        /// 当遍历的时候，再次进入这个包含Add/Remove ，会造成不一致，采用队列形式。
        /// </summary>
        public void BeginLock()
        {
            mLockListCount++;
        }

        public void EndLock()
        {
            // An EndLock without a matching BeginLock is logged and ignored, so the count never
            // goes negative.
            if (!IsLocked())
            {
                DebugLog.Error(GetType(), "EndLock not begin with BeginLock");
                return;
            }

            // 每锁击一次就解锁 1.
            mLockListCount--;

            // 还有锁则不进行操作.
            if (IsLocked())
            {
                return;
            }

            // 以下默认结果是已经解锁.

            // 先批量加入, 现在的顺序问题会引起少量混乱啊。
            if (mAddList.Count > 0)
            {
                // Adds are applied before deletes. If an element queued for deletion was also
                // re-added while locked, the delete removes one of the two copies after the sort,
                // and one copy remains.
                for (int i = 0; i < mAddList.Count; i++)
                {
                    mNotifyList.Add(mAddList[i]);
                }

                // 释放锁定时 Add, 类似缓存队列 mAddList.
                mAddList.Clear();

                // 排序.
                RefreshList();
            }

            // 批量删除
            if (mDeleteList.Count > 0)
            {
                for (int i = 0; i < mDeleteList.Count; ++i)
                {
                    // Each list loses only its first match, so one queued entry removes one copy
                    // of a duplicated element.
                    RemoveFromList(mNotifyList, mDeleteList[i]);
                    mList.Remove(mDeleteList[i]);
                }

                // 释放锁定时 Remove, 类似缓存队列 mDeleteList.
                mDeleteList.Clear();
            }
        }

        private bool IsLocked()
        {
            return (mLockListCount > 0);
        }


        /// <summary>
        /// 用于在列表的开头添加新元素
        /// </summary>
        public void AddFirst(T element)
        {
            int Order = GenMinOrder();
            AddNotify(new NotifyContainer(element, Order));
        }

        /// <summary>
        /// 用于在列表的结尾添加新元素
        /// </summary>
        public void AddLast(T element)
        {
            int Order = GenMaxOrder();
            AddNotify(new NotifyContainer(element, Order));
        }

        /// <summary>
        /// 用于在列表的结尾添加新元素
        /// </summary>
        public void Add(T element)
        {
            AddLast(element);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 从监听列表中移除元素
        public bool Remove(T element)
        {
            return RemoveNotify(element);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 判断是否在监听列表内有元素
        public bool Contains(T element)
        {
            // While locked, elements queued for deletion still report true, and pending adds count
            // too.
            if (!IsLocked())
            {
                return mList.Contains(element);
            }
            else
            {
                bool Exsit = mList.Contains(element);
                if (!Exsit)
                {
                    if (mAddList.Count > 0)
                    {
                        Exsit = ContainsFromList(mAddList, element);
                    }
                }
                return Exsit;
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 清空监听列表
        public void Clear()
        {
            if (!IsLocked())
            {
                mNotifyList.Clear();
                mAddList.Clear();
                mDeleteList.Clear();

                mList.Clear();
            }
            else
            {
                // 先迭代器添加的,直接清空就好了.
                if (mAddList.Count > 0)
                {
                    mAddList.Clear();
                }

                // 迭代器中添加的,不能直接清空,要确保在遍历过程中再次添加的,并且还没有判断过的i,保证还是不能够执行.
                // The removal queue becomes exactly the visible elements, one entry per copy. An
                // enumeration in progress still sees them until EndLock.
                mDeleteList.Clear();
                // Elements added after this while the lock is still held go to mAddList, so they
                // survive the EndLock flush.
                for (int i = 0; i < mList.Count; ++i)
                {
                    mDeleteList.Add(mList[i]);
                }
            }

            // Keys restart at 0 in both branches, so the next AddLast gets key 1 and AddFirst gets
            // key -1.
            mMinOrder = 0;
            mMaxOrder = 0;
        }

        /////////////////////////////////////////////////////////////////////////
        // 私有方法.
        /////////////////////////////////////////////////////////////////////////

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 生成最小索引
        private int GenMinOrder()
        {
            // Returns one below the current minimum; keys 0..3 give -1, which places the element
            // ahead of all others after the sort.
            return mMinOrder - 1;
        }


        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 生成最大索引
        private int GenMaxOrder()
        {
            // Returns one above the current maximum; a first AddLast on an empty list gets key 1.
            return mMaxOrder + 1;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private void AddNotify(NotifyContainer notify)
        {
            // Empty is read before the insert. While locked, Count includes pending adds, so only
            // the very first add sets both bounds to its own key.
            bool Empty = (Count <= 0);

            if (!IsLocked())
            {
                mNotifyList.Add(notify);

                // 重新排序.
                RefreshList();
            }
            else // 如果队列锁定.
            {
                // 锁定时添加, 类似缓存队列 mAddList.
                mAddList.Add(notify);
            }

            // Example: on an empty list, AddLast takes key 1, which sets min and max to 1. A
            // following AddFirst takes key 0 and lowers min to 0.
            if (Empty)
            {
                mMinOrder = notify.pOrder;
                mMaxOrder = notify.pOrder;
            }
            else
            {
                if (notify.pOrder < mMinOrder)
                {
                    mMinOrder = notify.pOrder;
                }

                if (notify.pOrder > mMaxOrder)
                {
                    mMaxOrder = notify.pOrder;
                }
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private bool RemoveNotify(T element)
        {
            if (!IsLocked())
            {
                // Drops the first matching container and the first matching mList entry together,
                // keeping the two lists in step.
                RemoveFromList(mNotifyList, element);
                return mList.Remove(element);
            }
            else // 如果队列锁定.
            {
                if (mAddList.Count > 0)
                {
                    // A pending add is cancelled first, so that element never reaches mList.
                    if (RemoveFromList(mAddList, element))
                    {
                        return true;
                    }
                }
                // Like an unlocked Remove, this gives false when no visible copy is left to queue.
                if (mList.FindAll(item => item == element).Count
                    <= mDeleteList.FindAll(item => item == element).Count)
                {
                    return false;
                }
                // Queued deletes are capped at the number of visible copies. With two copies
                // visible and one already queued, another Remove queues a second, and a third
                // returns false.
                mDeleteList.Add(element);

                return true;
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private void RefreshList()
        {
            // 先对其中的元素进行排序.
            Sort_Insert(mNotifyList);

            // mList is rebuilt in full from the sorted containers, so an element in mList without
            // a matching container would be lost here.
            mList.Clear();
            for (int i = 0; i < mNotifyList.Count; i++)
            {
                mList.Add(mNotifyList[i].pNotify);
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private bool RemoveFromList(List<NotifyContainer> list, T notify)
        {
            // Compares by reference and removes only the first container found.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].pNotify == notify)
                {
                    list.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private bool ContainsFromList(List<NotifyContainer> list, T notify)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].pNotify == notify)
                {
                    return true;
                }
            }

            return false;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private NotifyContainer FindFromList(List<NotifyContainer> list, T notify)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].pNotify == notify)
                {
                    return list[i];
                }
            }
            return null;
        }

        /////////////////////////////////////////////////////////////////////////
        // 监听容器类.
        /////////////////////////////////////////////////////////////////////////
        private class NotifyContainer
        {
            // 监听到使用处的引用.
            private T mNotify;

            // 容器序列.
            private int mOrder;

            /// <summary>
            /// Element and key are fixed at construction; a new key needs a new container.
            /// </summary>
            public NotifyContainer(T notify, int order)
            {
                mNotify = notify;
                mOrder = order;
            }

            public T pNotify
            {
                get { return mNotify; }
            }

            public int pOrder
            {
                get { return mOrder; }
            }
        } // end class
    }
}
