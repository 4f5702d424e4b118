/*
 * A queue contract with count, clear, enqueue, dequeue and peek, enumerable both ways.
 */
using System.Collections;
using System.Collections.Generic;

namespace BRANOLIO.Util.Collections
{
    public interface IQueue<T> : IEnumerable, IEnumerable<T>
    {
        int Count { get; }

        void Clear();
        T Dequeue();
        void Enqueue(T value);
        T Peek();
    }
}
