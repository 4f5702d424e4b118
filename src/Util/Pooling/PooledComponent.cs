/*
 * Pooled wrapper for a Unity Component. Releasing it destroys the whole GameObject the component
 * sits on, unless Unity reports it already gone, and then runs the base cleanup.
 */
using UnityEngine;
namespace BRANOLIO.Util.Pooling
{
    public class PooledComponent<T> : PooledObject<T> where T : Component
    {
        public PooledComponent(T data, Pool<T> pool) : base(data, pool) { }

        protected override void ReleaseResources(bool disposeManagedResources)
        {
            if (disposeManagedResources)
            {
            }

            if (Data)
            {
                Object.Destroy(Data.gameObject);
            }

            base.ReleaseResources(disposeManagedResources);
        }
    }
}
