/*
 * Wraps a pooled value and decides, on disposal, whether to return it to its pool or free it. Pool
 * calls OnRetrieved and OnReleased to switch Active as it hands the wrapper out and takes it back.
 * Disposing an active wrapper that has a pool releases it to that pool. In any other case, or if
 * that release throws, ReleaseResources disposes Data when it is IDisposable and marks the wrapper
 * disposed.
 */
using System;

namespace BRANOLIO.Util.Pooling
{
    public abstract class PooledObject<T> : IDisposable
    {
        protected bool _disposed;

        public PooledObject(T data, Pool<T> pool)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            Data = data;
            Pool = pool;
        }

        public bool Active { get; private set; }
        public T Data { get; private set; }
        /// <summary>
        /// The internal setter lets Pool assign itself to the wrappers it creates eagerly.
        /// </summary>
        public Pool<T> Pool { get; internal set; }

        public virtual void OnRetrieved()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().ToString() + ": " + ToString());
            }

            Active = true;
        }

        public virtual void OnReleased()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().ToString() + ": " + ToString());
            }

            Active = false;
        }

        protected virtual void ResurrectObject(bool invokedFromFinalizer)
        {
            Pool.ReleaseObject(this);

            // The finalizer has just made the object reachable again through the pool, so it is
            // registered to be finalized again once it is dropped.
            if (invokedFromFinalizer)
            {
                GC.ReRegisterForFinalize(this);
            }
        }

        protected virtual void ReleaseResources(bool disposeManagedResources)
        {
            if (disposeManagedResources)
            {
                if (Data is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
            _disposed = true;
        }

        protected void Dispose(bool disposeManagedResources)
        {
            if (!_disposed)
            {
                if (Active && Data != null && Pool != null)
                {
                    try
                    {
                        // A disposed pool makes ReleaseObject throw ObjectDisposedException; the
                        // catch then frees the resources instead.
                        ResurrectObject(!disposeManagedResources);
                    }
                    catch
                    {
                        ReleaseResources(disposeManagedResources);
                    }
                }
                else
                {
                    ReleaseResources(disposeManagedResources);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // After a return to the pool, _disposed is still false, so finalization stays
            // registered.
            if (_disposed)
            {
                GC.SuppressFinalize(this);
            }
        }

        ~PooledObject()
        {
            Dispose(false);
        }
    }
}
