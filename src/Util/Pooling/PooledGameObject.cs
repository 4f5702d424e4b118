/*
 * Pooled wrapper for a Unity GameObject. Releasing it destroys the GameObject if Unity still
 * reports it alive, then runs the base cleanup that marks it disposed.
 */
using UnityEngine;
namespace BRANOLIO.Util.Pooling
{
    public class PooledGameObject : PooledObject<GameObject>
    {
        public PooledGameObject(GameObject data, Pool<GameObject> pool) : base(data, pool) { }

        protected override void ReleaseResources(bool disposeManagedResources)
        {
            if (disposeManagedResources)
            {
            }

            if (Data)
            {
                Object.Destroy(Data);
            }

            base.ReleaseResources(disposeManagedResources);
        }
    }
}
