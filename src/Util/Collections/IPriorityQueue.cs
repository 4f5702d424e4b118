/*
 * Contract for a queue that pairs each value with a priority and exposes its entries as
 * priority–value pairs. Entries can be read, reprioritised or removed by position or by value, and
 * IndexOf and LastIndexOf locate values. The comparer for priorities can be set, and a flag
 * controls whether the same value may be queued more than once.
 */
using System.Collections;
using System.Collections.Generic;

namespace BRANOLIO.Util.Collections {
    public interface IPriorityQueue<TPriority, TValue> : IEnumerable, IEnumerable<KeyValuePair<TPriority, TValue>> {
        bool AllowDuplicatedValues {
            get;
            set;
        }

        IComparer<TPriority> Comparer {
            get;
            set;
        }

        int Count {
            get;
        }

        void ChangePriority(int index, TPriority newPriority);
        void ChangePriority(TValue value, TPriority newPriority);
        void Clear();
        bool Contains(TValue value);
        void CopyTo(KeyValuePair<TPriority, TValue>[] array, int index);
        KeyValuePair<TPriority, TValue> Dequeue();
        TValue DequeueValue();
        void Enqueue(TPriority priority, TValue value);
        void Enqueue(KeyValuePair<TPriority, TValue> item);
        void Enqueue(IEnumerable<KeyValuePair<TPriority, TValue>> data);
        TPriority GetPriority(int index);
        TPriority GetPriority(TValue value);
        int IndexOf(TValue value);

        int LastIndexOf(TValue value);

        KeyValuePair<TPriority, TValue> Peek();
        KeyValuePair<TPriority, TValue> Peek(int index);
        KeyValuePair<TPriority, TValue> PeekLast();
        TValue PeekLastValue();
        TValue PeekValue();
        TValue PeekValue(int index);
        void RemoveAll(TValue value);
        void Remove(TValue value);
        void RemoveAt(int index);
    }
}
