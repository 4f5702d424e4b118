/*
 * Minimal stack contract with count, clear, push, pop and peek.
 */
using System.Collections;
using System.Collections.Generic;

namespace BRANOLIO.Util.Collections
{
    public interface IStack<T> : IEnumerable, IEnumerable<T>
    {
        int Count { get; }

        void Clear();
        T Pop();
        void Push(T value);
        T Peek();
    }
}
