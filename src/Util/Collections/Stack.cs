/*
 * A last-in-first-out collection backed by a List. Push, Pop and Peek forward to List extension
 * methods, which decide which end is the top. Enumeration walks the backing list in its stored
 * order.
 */
using System.Collections;
using System.Collections.Generic;
using BRANOLIO.Extensions.System.Collections.Generic;

namespace BRANOLIO.Util.Collections
{
    public class Stack<T> : IEnumerable<T>, IStack<T>
    {
        protected List<T> _list = new List<T>();

        public Stack()
        {
        }

        /// <summary>
        /// Copies element references in order, so the two stacks are independent while still
        /// sharing their items. A null other throws NullReferenceException when its list is read.
        /// </summary>
        public Stack(Stack<T> other)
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

        #region IStack<T> Members

        public int Count => _list.Count;

        public T Pop()
        {
            return _list.Pop();
        }

        public void Push(T value)
        {
            _list.Push(value);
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
