/*
 * Pools instances of one prefab game object so that spawning reuses earlier instances rather than
 * creating new ones. Awake builds the pool, Spawn takes a wrapped instance, places it and
 * activates it, and Recycle returns it and deactivates it. OnDestroy disposes the pool. The size,
 * shrink and loading settings are read only in Awake, while prefab is read each time a new
 * instance is needed.
 */
using BRANOLIO.Extensions.UnityEngine;

namespace BRANOLIO.Util.Pooling
{
    using UnityEngine;

    public class GameObjectPool : MonoBehaviour
    {
        #region Public fields

        /// <summary>
        /// Prefab of save component.
        /// </summary>
        public GameObject prefab;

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

        protected Pool<GameObject> _pool;

        #endregion

        #region MonoBehaviour code

        protected virtual void Awake()
        {
            // The factory clones prefab and wraps the clone with a back reference to this pool. It
            // reads prefab and _pool each time it is called, not when Awake runs.
            _pool = new Pool<GameObject>(() => new PooledGameObject(Instantiate(prefab), _pool), minPoolSize, shrinkAutomatically, loadingMode);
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
        public virtual PooledObject<GameObject> Spawn(Object parent = null, bool localSpace = true)
        {
            // Spawns at the origin with no rotation and unit scale.
            return Spawn(parent, Vector3.zero, Quaternion.identity, Vector3.one, localSpace);
        }

        /// <param name="position">Initial position of prefab.</param>
        /// <param name="rotation">Initial rotation of prefab.</param>
        public virtual PooledObject<GameObject> Spawn(Vector3 position, Quaternion rotation, Vector3 scale, bool localSpace = true)
        {
            return Spawn(null, position, rotation, scale, localSpace);
        }

        /// <summary>
        /// Spawn new prefab under the given parent with the given transform and activate it.
        /// </summary>
        public virtual PooledObject<GameObject> Spawn(Object parent, Vector3 position, Quaternion rotation, Vector3 scale, bool localSpace = true)
        {
            var pooledObject = _pool.GetObject();
            // Only a non-null wrapper that reports Active is placed and shown. Anything else is
            // returned as is.
            if (pooledObject != null && pooledObject.Active)
            {
                // Placement comes before SetActive, so the object becomes visible already at its
                // spawn transform.
                pooledObject.Data.SetTransform(parent, position, rotation, scale, localSpace);
                pooledObject.Data.SetActive(true);
            }
            return pooledObject;
        }

        /// <summary>
        /// Return prefab to pool. It disables all game objects provided by PooledComponent.
        /// </summary>
        public virtual void Recycle(PooledObject<GameObject> gameObject)
        {
            // The pool is told first. The object is deactivated only if the release left the
            // wrapper inactive.
            _pool.ReleaseObject(gameObject);
            if (gameObject != null && !gameObject.Active)
            {
                gameObject.Data.SetActive(false);
            }
        }

        #endregion
    }
}
