using System.Linq;
using Xunit;

namespace TorlaBex.Tests
{
    public class NotifyListTests
    {
        private readonly string a = "a", b = "b", c = "c", d = "d";

        [Fact]
        public void ListenersKeepTheirOrder()
        {
            NotifyList<string> list = new NotifyList<string>();
            list.AddLast(b);
            list.Add(c);
            // AddFirst puts the item in front of those added earlier.
            list.AddFirst(a);
            Assert.Equal(new[] { a, b, c }, list);
            Assert.Equal(a, list[0]);

            Assert.True(list.Remove(b));
            Assert.False(list.Contains(b));
            Assert.Equal(2, list.Count);
            list.Clear();
            Assert.Equal(0, list.Count);
        }

        [Fact]
        public void ChangesWhileLockedWaitForTheLastEndLock()
        {
            NotifyList<string> list = new NotifyList<string> { a, b, c };

            // While locked, changes are queued. Enumeration sees the old items. Count and Contains
            // include pending adds, but pending removes are not yet applied.
            list.BeginLock();
            foreach (string item in list)
            {
                if (item == a)
                {
                    list.Add(d);
                    list.Remove(b);
                }
            }
            Assert.Equal(4, list.Count);
            Assert.True(list.Contains(d));
            Assert.True(list.Contains(b));

            // A nested lock's EndLock applies nothing. Only the outermost one does.
            list.BeginLock();
            list.EndLock();
            Assert.Equal(new[] { a, b, c }, list);

            list.EndLock();
            // Queued changes are applied in order: b is removed, then d is appended.
            Assert.Equal(new[] { a, c, d }, list);
            Assert.Equal(3, list.Count);
        }

        [Fact]
        public void RemovingAPendingAddDropsIt()
        {
            NotifyList<string> list = new NotifyList<string> { a };
            list.BeginLock();
            list.AddFirst(b);
            Assert.True(list.Remove(b));
            // Removing an item that is still pending drops the queued add.
            Assert.False(list.Contains(b));
            list.EndLock();
            Assert.Equal(new[] { a }, list);
        }

        [Fact]
        public void ClearWhileLockedEmptiesTheListAtEndLock()
        {
            NotifyList<string> list = new NotifyList<string> { a, b };
            list.BeginLock();
            list.Add(c);
            list.Clear();
            // Clear while locked drops pending adds at once. Current items stay until EndLock.
            Assert.True(list.Contains(a));
            Assert.False(list.Contains(c));
            list.Add(d);
            Assert.Equal(new[] { a, b }, list);
            list.EndLock();
            Assert.Equal(new[] { d }, list);
        }

        [Fact]
        public void LockedRemovesAndClearQueueEachVisibleCopyOnce()
        {
            NotifyList<string> list = new NotifyList<string> { a, b, b };
            list.BeginLock();
            // c is absent, and the one visible a is already queued for removal, so both return
            // false.
            Assert.False(list.Remove(c));
            Assert.True(list.Remove(a));
            Assert.False(list.Remove(a));
            list.Add(c);
            list.Add(a);
            list.EndLock();
            // a is removed first, then c and a are appended at the end.
            Assert.Equal(new[] { b, b, c, a }, list);

            list.BeginLock();
            list.Remove(a);
            list.Clear();
            list.Add(a);
            list.EndLock();
            Assert.Equal(new[] { a }, list);
        }

        [Fact]
        public void AnUnmatchedEndLockIsLoggedAndIgnored()
        {
            NotifyList<string> list = new NotifyList<string>();
            // An unmatched EndLock is logged. The next BeginLock/EndLock pair still works.
            string error = ConsoleCapture.Run(list.EndLock).error;
            Assert.Contains("EndLock not begin with BeginLock", error);

            list.BeginLock();
            list.Add(a);
            Assert.Empty(list.ToList());
            list.EndLock();
            Assert.Equal(new[] { a }, list);
        }
    }
}
