/*
 * Keeps priority/value pairs in a List sorted ascending by priority. Dequeue and Peek return the
 * front at index 0, and PeekLast returns the back. Every insertion goes through
 * Enqueue(KeyValuePair), which places the item by binary search. A priority change is done as a
 * remove followed by a re-enqueue, so the sorted order holds without a heap. When duplicated
 * values are forbidden, Enqueue, the AllowDuplicatedValues setter and Merge all keep one entry per
 * value, the one with the better priority. Value lookups are linear scans using Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BRANOLIO.Extensions.System;

namespace BRANOLIO.Util.Collections
{
    public class PriorityQueue<TPriority, TValue>: IEnumerable<KeyValuePair<TPriority, TValue>>, IPriorityQueue<TPriority, TValue>
    {
        /// <summary>
        /// Starts true. Turning it off through the property, not this field, is what removes
        /// duplicates already queued.
        /// </summary>
        protected bool _allowDuplicatedValues = true;
        /// <summary>
        /// Kept sorted by _itemComparer at all times. Entries with equal priority are not
        /// guaranteed to stay in insertion order, because a new one is placed right after whichever
        /// equal entry the binary search hits.
        /// </summary>
        protected List<KeyValuePair<TPriority, TValue>> _list;
        /// <summary>
        /// Built from _priorityComparer by the Comparer setter, so the two always change together.
        /// </summary>
        protected IComparer<KeyValuePair<TPriority, TValue>> _itemComparer;
        protected IComparer<TPriority> _priorityComparer;

        public PriorityQueue(int capacity, IComparer<TPriority> comparer) : this(capacity, comparer, true)
        {
        }

        /// <summary>
        /// capacity only preallocates list storage. A null comparer falls back to the default
        /// ordering of TPriority.
        /// </summary>
        public PriorityQueue(int capacity, IComparer<TPriority> comparer, bool allowDuplicatedValues)
        {
            if (comparer == null)
            {
                comparer = Comparer<TPriority>.Default;
            }

            // This runs before _list is created, so the setter's re-sort is skipped here.
            Comparer                 = comparer;
            this._allowDuplicatedValues = allowDuplicatedValues;
            this._list                  = new List<KeyValuePair<TPriority, TValue>>(capacity);
        }
        
        
        /// <summary>
        /// The null binds to the data parameter, which gives an empty queue.
        /// </summary>
        public PriorityQueue(IComparer<TPriority> comparer) : this(null, comparer)
        {
        }
        
        
        public PriorityQueue(IComparer<TPriority> comparer, bool allowDuplicatedValues) : this(null, comparer, allowDuplicatedValues)
        {
        }

        public PriorityQueue(IEnumerable<KeyValuePair<TPriority, TValue>> data) : this(data, Comparer<TPriority>.Default)
        {
        }
        
        public PriorityQueue(IEnumerable<KeyValuePair<TPriority, TValue>> data, bool allowDuplicatedValues) : this(data, Comparer<TPriority>.Default, allowDuplicatedValues)
        {
        }

        public PriorityQueue(IEnumerable<KeyValuePair<TPriority, TValue>> data, IComparer<TPriority> comparer) : this(data, comparer, true)
        {
        }

        /// <summary>
        /// Items from data are inserted one at a time through Enqueue, so they end up sorted
        /// whatever order they came in. When duplicates are forbidden they are also de-duplicated.
        /// </summary>
        public PriorityQueue(IEnumerable<KeyValuePair<TPriority, TValue>> data,
                             IComparer<TPriority>                         comparer,
                             bool                                         allowDuplicatedValues)
        {
            if (comparer == null)
            {
                comparer = Comparer<TPriority>.Default;
            }

            Comparer                 = comparer;
            this._allowDuplicatedValues = allowDuplicatedValues;
            this._list                  = new List<KeyValuePair<TPriority, TValue>>();
            if (data != null)
            {
                Enqueue(data);
            }
        }

        /// <summary>
        /// Enumerates straight over the backing list in queue order, front first. Changing the
        /// queue during enumeration therefore fails as it would for any List enumeration.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator<KeyValuePair<TPriority, TValue>> IEnumerable<KeyValuePair<TPriority, TValue>>.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
        
        public bool AllowDuplicatedValues
        {
            get
            {
                return _allowDuplicatedValues;
            }
            set
            {
                // Only a change from true to false prunes anything. Setting false again, or
                // setting true, leaves the contents alone.
                if (value == false && value != _allowDuplicatedValues)
                {
                    // Pruning runs before the flag flips and keeps the first copy of each value,
                    // which is its best-priority copy.
                    RemoveDuplicatedValues();
                }
                _allowDuplicatedValues = value;
            }
        }

        public IComparer<TPriority> Comparer
        {
            get
            {
                return _priorityComparer;
            }
            set
            {
                _priorityComparer = value;
                // Pairs are compared by key only, so the value never affects ordering.
                _itemComparer    = GenerateComparer(value);
                // The constructors assign Comparer before _list exists, hence the null check. Any
                // later assignment re-sorts the existing items under the new order.
                if (_list != null)
                {
                    _list.Sort(_itemComparer);
                }
            }
        }

        public int Count => _list.Count;

        /// <summary>
        /// Priorities are compared with the priority comparer rather than Equals, so a new priority
        /// that compares equal to the old one is a no-op. Otherwise the item is removed and
        /// re-enqueued, which puts it in its new sorted slot. With duplicates forbidden, Enqueue
        /// then finds the value gone and inserts it plainly.
        /// </summary>
        public void ChangePriority(int index, TPriority newPriority)
        {
            KeyValuePair<TPriority, TValue> item = Peek(index);
            if (_priorityComparer.Compare(item.Key, newPriority) != 0)
            {
                RemoveAt(index);
                Enqueue(newPriority, item.Value);
            }
        }

        public void ChangePriority(TValue value, TPriority newPriority)
        {
            // A value that is not in the queue is silently ignored. With duplicates, only the
            // first (best-priority) copy moves.
            int index = IndexOf(value);
            if (index >= 0)
            {
                ChangePriority(index, newPriority);
            }
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(TValue value)
        {
            return IndexOf(value) >= 0;
        }

        public void CopyTo(KeyValuePair<TPriority, TValue>[] array, int index)
        {
            _list.CopyTo(array, index);
        }

        /// <summary>
        /// Takes from the front, which holds the smallest priority under the comparer. On an empty
        /// queue the list indexer throws ArgumentOutOfRangeException. RemoveAt(0) shifts the whole
        /// list, so each call costs time linear in Count.
        /// </summary>
        public KeyValuePair<TPriority, TValue> Dequeue()
        {
            var returnValue = _list[0];
            _list.RemoveAt(0);
            return returnValue;
        }

        public TValue DequeueValue()
        {
            return Dequeue().Value;
        }

        public void Enqueue(TPriority priority, TValue value)
        {
            Enqueue(new KeyValuePair<TPriority, TValue>(priority, value));
        }

        public void Enqueue(KeyValuePair<TPriority, TValue> item)
        {
            // These fast paths skip the binary search for an item beyond either end. They are only
            // taken when duplicates are allowed, because otherwise the value check below must
            // always run. An item whose priority equals the last one does not take this path.
            if (Count == 0 || (AllowDuplicatedValues && _itemComparer.Compare(item, PeekLast()) > 0))
            {
                _list.Add(item);
            }
            else if (AllowDuplicatedValues && _itemComparer.Compare(item, Peek()) < 0)
            {
                // Example with priorities [2,5,9]: enqueuing 10 appends it, enqueuing 1 inserts it
                // at 0, and enqueuing 5 falls through to the search.
                _list.Insert(0, item);
            }
            else
            {
                // A hit gives the index of some entry with equal priority, and the new item goes
                // right after it. A miss gives the bitwise complement of the insertion point.
                // Example: [2,5,9] with 6 gives ~2, index becomes 2, and 6 lands between 5 and 9.
                int index = _list.BinarySearch(item, _itemComparer);
                if (index >= 0)
                {
                    ++index;
                }
                else
                {
                    index = ~index;
                }

                // This is a linear scan, so with duplicates forbidden every insert costs time
                // linear in Count.
                int existingItemIndex = IndexOf(item.Value);
                if (existingItemIndex >= 0)
                {
                    if (AllowDuplicatedValues)
                    {
                        _list.Insert(index, item);
                    }
                    else
                    {
                        var oldItem = Peek(existingItemIndex);
                        // With duplicates forbidden, an existing value only moves when the new
                        // priority sorts before the old one; otherwise the new pair is dropped.
                        // Example: value X queued at 5 moves to 3 on enqueuing (3, X), and stays
                        // put on enqueuing (7, X).
                        if (_itemComparer.Compare(item, oldItem) < 0)
                        {
                            ChangePriority(existingItemIndex, item.Key);
                        }
                    }
                }
                else
                {
                    _list.Insert(index, item);
                }
            }
        }

        public void Enqueue(IEnumerable<KeyValuePair<TPriority, TValue>> data)
        {
            if(data is null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            // Pairs where IsNull reports true for either the key or the value are skipped without
            // error.
            foreach (var pair in data)
            {
                if (!pair.Key.IsNull() && !pair.Value.IsNull())
                {
                    Enqueue(pair);
                }
            }
        }

        public TPriority GetPriority(int index)
        {
            return Peek(index).Key;
        }

        /// <summary>
        /// For a value that is not in the queue, IndexOf gives -1 and Peek(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public TPriority GetPriority(TValue value)
        {
            return GetPriority(IndexOf(value));
        }

        /// <summary>
        /// A null input returns -1 without scanning. Otherwise the result is the first match, which
        /// is that value's best-priority copy.
        /// </summary>
        public int IndexOf(TValue value)
        {
            if (!value.IsNull())
            {
                for (int i = 0; i < Count; ++i)
                {
                    if (value.Equals(PeekValue(i)))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        public int LastIndexOf(TValue value)
        {
            if (!value.IsNull())
            {
                for (int i = Count - 1; i >= 0; --i)
                {
                    if (value.Equals(PeekValue(i)))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        public KeyValuePair<TPriority, TValue> Peek()
        {
            return Peek(0);
        }

        public KeyValuePair<TPriority, TValue> Peek(int index)
        {
            return _list[index];
        }

        public KeyValuePair<TPriority, TValue> PeekLast()
        {
            return Peek(Count - 1);
        }

        public TValue PeekLastValue()
        {
            return PeekLast().Value;
        }

        public TValue PeekValue()
        {
            return Peek().Value;
        }

        public TValue PeekValue(int index)
        {
            return Peek(index).Value;
        }

        /// <summary>
        /// Removes the last copy, the one with the worst priority. A missing value leads to
        /// RemoveAt(-1), which throws ArgumentOutOfRangeException.
        /// </summary>
        public void Remove(TValue value)
        {
            RemoveAt(LastIndexOf(value));
        }

        public void RemoveAll(TValue value)
        {
            _list.RemoveAll(p => p.Value.Equals(value));
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }
        
        /// <summary>
        /// Builds a pair comparer that looks only at Key through the given comparer. Values never
        /// take part, so pairs with equal priorities compare as 0.
        /// </summary>
        protected IComparer<KeyValuePair<TPriority, TValue>> GenerateComparer(IComparer<TPriority> comparer)
        {
            return ComparerGenerator.GetComparer<KeyValuePair<TPriority, TValue>>(
                (p1, p2) => comparer.Compare(p1.Key, p2.Key)
            );
        }

        protected void RemoveDuplicatedValues()
        {
            // The loop walks backward so that RemoveAt never shifts an index still to be visited.
            // It stops at 1 because index 0 is always the first copy of its value. Example with
            // values [A,B,A,A]: at i=3 and i=2 the first A is found at 0, so both are removed; at
            // i=1, B is kept; the result is [A,B].
            for (int i = _list.Count - 1; i > 0; --i)
            {
                int index = IndexOf(_list[i].Value);
                if (index >= 0 && index != i)
                {
                    _list.RemoveAt(i);
                }
            }
        }
        
        /// <summary>
        /// Returns a new queue and leaves both inputs unchanged. When one side is null, the result
        /// is a copy of the other with that queue's own comparer and duplicate setting.
        /// </summary>
        public static PriorityQueue<TPriority, TValue> Merge(PriorityQueue<TPriority, TValue> queue1, PriorityQueue<TPriority, TValue> queue2)
        {
            if (queue1 == null && queue2 == null)
            {
                return null;
            }
            if (queue2 == null)
            {
                return new PriorityQueue<TPriority, TValue>(queue1, queue1._priorityComparer, queue1._allowDuplicatedValues);
            }
            if (queue1 == null)
            {
                return new PriorityQueue<TPriority, TValue>(queue2, queue2._priorityComparer, queue2._allowDuplicatedValues);
            }
            // The comparers are compared with Equals, which is reference equality unless their
            // type overrides it. Two separate comparer instances are therefore rejected even if
            // they order the same way.
            if (!queue1._priorityComparer.Equals(queue2._priorityComparer))
            {
                throw new InvalidOperationException("Both priority queues must use the same comparer.");
            }
            if (queue1._allowDuplicatedValues != queue2._allowDuplicatedValues)
            {
                throw new InvalidOperationException("Both queues must allow duplicated values or both queues must forbid duplicated values.");
            }
            return Merge(queue1, queue2, queue1._priorityComparer, queue1._allowDuplicatedValues);
        }

        /// <summary>
        /// Builds an empty queue with the given settings and enqueues both inputs into it. Items
        /// are re-sorted together and, when duplicates are forbidden, collapsed across the two
        /// queues.
        /// </summary>
        public static PriorityQueue<TPriority, TValue> Merge(PriorityQueue<TPriority, TValue> queue1, PriorityQueue<TPriority, TValue> queue2, IComparer<TPriority> comparer, bool allowDuplicatedValues)
        {
            if (queue1 == null && queue2 == null)
            {
                return null;
            }
            if (comparer == null)
            {
                comparer = Comparer<TPriority>.Default;
            }

            PriorityQueue<TPriority, TValue> priorityQueue = new PriorityQueue<TPriority, TValue>(comparer, allowDuplicatedValues);
            if (queue1 != null)
            {
                priorityQueue.Enqueue(queue1);
            }
            if (queue2 != null)
            {
                priorityQueue.Enqueue(queue2);
            }
            return priorityQueue;
        }
    }
}
