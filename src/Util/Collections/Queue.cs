/*
 * A first-in-first-out collection backed by a List. Enqueue, Dequeue and Peek forward to List
 * extension methods, which decide which end is written and read. Enumeration walks the backing
 * list in its stored order.
 */
using System.Collections;
using System.Collections.Generic;
using BRANOLIO.Extensions.System.Collections.Generic;

namespace BRANOLIO.Util.Collections
{
    public class Queue<T> : IEnumerable<T>, IQueue<T>
    {
        protected List<T> _list = new List<T>();

        public Queue()
        {
        }

        /// <summary>
        /// Copies element references in order, so the two queues are independent while still
        /// sharing their items. A null other throws NullReferenceException when its list is read.
        /// </summary>
        public Queue(Queue<T> other)
        {
            for (var i = 0; i < other._list.Count; i++)
            {
                _list.Add(other._list[i]);
            }
        }

        #region IEnumerable<T> Members

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IQueue<T> Members

        public int Count => _list.Count;

        public T Dequeue()
        {
            return _list.Dequeue();
        }

        public void Enqueue(T value)
        {
            _list.Enqueue(value);
        }

        public T Peek()
        {
            return _list.Peek();
        }

        #endregion

        public void Clear()
        {
            _list.Clear();
        }
    }
}
