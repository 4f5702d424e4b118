/*
 * Keeps a pool of prefab instances for a component type, so spawning reuses earlier instances
 * instead of instantiating new ones each time. Awake builds the pool, Spawn takes a wrapped
 * instance, places it and activates its game object, and Recycle hands it back and deactivates it.
 * OnDestroy disposes the pool. The size, shrink and loading settings are read only in Awake, while
 * prefab is read each time the pool needs a new instance.
 */
using System;
using BRANOLIO.Extensions.UnityEngine;

namespace BRANOLIO.Util.Pooling
{
    using UnityEngine;

    /// <summary>
    /// Pool of monobehaviours. Save components to reuse them later.
    /// </summary>
    /// <typeparam name="T">Type of prefab</typeparam>
    public class ComponentPool<T> : MonoBehaviour where T : Component
    {
        #region Public fields

        /// <summary>
        /// Prefab of save component.
        /// </summary>
        public T prefab;

        /// <summary>
        /// Components will be instantiated at Awake().
        /// </summary>
        public int minPoolSize;

        /// <summary>
        /// If true resources are automatically released if there are free components.
        /// </summary>
        public bool shrinkAutomatically;

        /// <summary>
        /// If is set to LoadingMode.preload pool will be filled with prefabs at Awake().
        /// </summary>
        public LoadingMode loadingMode;

        #endregion

        #region Protected fields

        protected Pool<T> _pool;
        #endregion

        #region MonoBehaviour code

        protected virtual void Awake()
        {
            // The factory clones prefab and wraps the clone with a back reference to this pool. It
            // reads prefab and _pool each time it is called, not when Awake runs.
            _pool = new Pool<T>(() => new PooledComponent<T>(Instantiate(prefab), _pool),
                            minPoolSize, shrinkAutomatically, loadingMode);
        }

        protected virtual void OnDestroy()
        {
            // Ties disposal of the pool to the destruction of this component.
            _pool.Dispose();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Spawn new prefab.
        /// </summary>
        public virtual PooledObject<T> Spawn(UnityEngine.Object parent = null, bool localSpace = true)
        {
            // Spawns at the origin with no rotation and unit scale.
            return Spawn(parent, Vector3.zero, Quaternion.identity, Vector3.one, localSpace);
        }

        /// <param name="position">Initial position of prefab.</param>
        /// <param name="rotation">Initial rotation of prefab.</param>
        public virtual PooledObject<T> Spawn(Vector3 position, Quaternion rotation, Vector3 scale, bool localSpace = true)
        {
            return Spawn(null, position, rotation, scale, localSpace);
        }

        /// <summary>
        /// Spawn new prefab under the given parent with the given transform and activate its game object.
        /// </summary>
        public virtual PooledObject<T> Spawn(UnityEngine.Object parent, Vector3 position, Quaternion rotation, Vector3 scale, bool localSpace = true)
        {
            var component = _pool.GetObject();
            // The transform is set and the object shown only for a non-null wrapper that reports
            // Active. Anything else is returned untouched.
            if (component != null && component.Active)
            {
             
                // Placement comes before activation, so the object appears already at its spawn
                // transform.
                component.Data.SetTransform(parent, position, rotation, scale, localSpace);
                component.Data.gameObject.SetActive(true);
            }
            return component;
        }

        /// <summary>
        /// Return prefab to pool. It disables all game objects provided by PooledComponent.
        /// </summary>
        public virtual void Recycle(PooledObject<T> component)
        {
            // The pool is told first. The game object is deactivated only if the release left the
            // wrapper inactive.
            _pool.ReleaseObject(component);
            if (component != null && !component.Active)
            {
                component.Data.gameObject.SetActive(false);
            }
        }

        #endregion
    }
}
