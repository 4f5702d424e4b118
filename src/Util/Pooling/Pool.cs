/*
 * Keeps a list of idle PooledObject wrappers for reuse. GetObject takes the entry at the end of
 * that list, or builds a new one through InstanceCreation when the list is empty. ReleaseObject
 * puts a wrapper back after OnReleased and can then trim the list to MinPoolSize with Shrink. A
 * wrapper whose Pool is a different pool is forwarded to that pool. After Dispose, GetObject,
 * ReleaseObject and Shrink throw ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using BRANOLIO.Extensions.System.Collections.Generic;

namespace BRANOLIO.Util.Pooling
{
    public class Pool<T> : IDisposable
    {
        /// <summary>
        /// Holds idle wrappers only; handed-out wrappers are not tracked, so Dispose cannot reach
        /// objects still in use.
        /// </summary>
        protected readonly List<PooledObject<T>> _availableObjects = new List<PooledObject<T>>();
        protected bool _disposed;

        public Pool(Func<PooledObject<T>> instanceCreation, LoadingMode loadingMode) : this(instanceCreation, false, loadingMode) { }

        public Pool(Func<PooledObject<T>> instanceCreation, bool shrinkAutomatically) : this(instanceCreation, shrinkAutomatically, LoadingMode.Eager) { }

        public Pool(Func<PooledObject<T>> instanceCreation, bool shrinkAutomatically, LoadingMode loadingMode) : this(instanceCreation, 0, shrinkAutomatically, loadingMode) { }

        public Pool(Func<PooledObject<T>> instanceCreation, int minPoolSize = 0, bool shrinkAutomatically = false) : this(instanceCreation, minPoolSize, shrinkAutomatically, LoadingMode.Eager) { }

        public Pool(Func<PooledObject<T>> instanceCreation, int minPoolSize, LoadingMode loadingMode) : this(instanceCreation, minPoolSize, false, loadingMode) { }

        public Pool(Func<PooledObject<T>> instanceCreation, int minPoolSize, bool shrinkAutomatically, LoadingMode loadingMode)
        {
            InstanceCreation = instanceCreation;
            MinPoolSize = minPoolSize;
            ShrinkAutomatically = shrinkAutomatically;

            // With Eager and minPoolSize 3, the factory runs three times and all three results are
            // stored, nulls included; nulls get no Pool. Lazy leaves the list empty.
            if (loadingMode == LoadingMode.Eager)
            {
                for (int i = 0; i < minPoolSize; i++)
                {
                    _availableObjects.Add(instanceCreation());
                    if (_availableObjects[i] != null)
                    {
                        _availableObjects[i].Pool = this;
                    }
                }
            }
        }

        public Func<PooledObject<T>> InstanceCreation { get; private set; }
        public int MinPoolSize { get; set; }
        public bool ShrinkAutomatically { get; set; }
        public int AvailableCount => _availableObjects.Count;

        public virtual void ReleaseObject(PooledObject<T> obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().ToString() + ": " + ToString());
            }

            // Pool does not override Equals, so this compares references unless a subclass
            // overrides it.
            if (Equals(obj.Pool))
            {
                obj.OnReleased();
                _availableObjects.Add(obj);

                // With MinPoolSize 0 the wrapper just released is disposed at once; with
                // MinPoolSize 2 and three idle entries, one is disposed.
                if (ShrinkAutomatically)
                {
                    Shrink();
                }
            }
            else
            {
                obj.Pool.ReleaseObject(obj);
            }
        }

        public virtual void Shrink()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().ToString() + ": " + ToString());
            }

            // The AvailableCount > 0 check stops the loop on an empty list when MinPoolSize is
            // negative. Index 0 holds the oldest idle entry, while GetObject takes from the end.
            while (AvailableCount > 0 && AvailableCount > MinPoolSize)
            {
                _availableObjects.Extract(0).Dispose();
            }
        }

        public virtual PooledObject<T> GetObject()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().ToString() + ": " + ToString());
            }

            int availableCount = AvailableCount;
            PooledObject<T> pooledObject = null;

            if (availableCount > 0)
            {
                pooledObject = _availableObjects.Extract(availableCount - 1);
            }
            else
            {
                // Nothing here sets Pool on the new wrapper; it keeps whatever the factory passed
                // to the PooledObject constructor.
                pooledObject = InstanceCreation();
            }

            if (pooledObject != null)
            {
                pooledObject.OnRetrieved();
            }

            return pooledObject;
        }

        /// <summary>
        /// On the finalizer path (false) the list is left alone, because its wrappers may already
        /// have been finalized; only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposeManagedResources)
        {
            if (!_disposed)
            {
                if (disposeManagedResources)
                {
                    if (_availableObjects != null)
                    {
                        foreach (PooledObject<T> pooledObject in _availableObjects)
                        {
                            if (pooledObject != null)
                            {
                                pooledObject.Dispose();
                            }
                        }

                        _availableObjects.Clear();
                    }
                }
            }

            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~Pool()
        {
            Dispose(false);
        }
    }
}
