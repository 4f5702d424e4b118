/*
 * Hosts one MonoBehaviour that outlives scene loads and forwards Unity's per-frame and application
 * callbacks to static events, so code that is not a component can subscribe to them. Each event
 * accessor reads Instance first, which finds or creates the host, so subscribing is enough to make
 * callbacks start arriving. Handlers live in static delegate fields, and each Unity message method
 * invokes its field only when it is non-null.
 */
using UnityEngine;


namespace BRANOLIO.Extensions.UnityEngine
{
	public class MonoBehaviourExtensions : MonoBehaviour 
	{
		/// <summary>
		/// Static multicast handler lists; being static, they are not tied to a host object, so
		/// subscriptions stay in place if the host is created again.
		/// </summary>
		private static UpdateHandler 			_OnUpdate;
		private static FixedUpdateHandler 		_OnFixedUpdate;
		private static LateUpdateHandler 		_OnLateUpdate;
		private static LevelWasLoadedHandler 	_OnLevelWasLoadedEvent;
		private static ApplicationFocusHandler 	_OnApplicationFocusEvent;
		private static ApplicationPauseHandler 	_OnApplicationPauseEvent;
		private static ApplicationQuitHandler 	_OnApplicationQuitEvent;
		
		
		
		public static event UpdateHandler OnUpdate
		{
			add
			{
				// Discarding the getter result still forces a host to exist; without it handlers
				// could be added with nothing in the scene to call them. Every accessor below
				// repeats this.
				_ = MonoBehaviourExtensions.Instance;
				_OnUpdate += value;
			}
			remove
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnUpdate -= value;
			}
		}

		public static event FixedUpdateHandler OnFixedUpdate
		{
			add
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnFixedUpdate += value;
			}
			remove
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnFixedUpdate -= value;
			}
		}

		public static event LateUpdateHandler OnLateUpdate
		{
			add
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnLateUpdate += value;
			}
			remove
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnLateUpdate -= value;
			}
		}

		public static event LevelWasLoadedHandler OnLevelWasLoadedEvent
		{
			add
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnLevelWasLoadedEvent += value;
			}
			remove
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnLevelWasLoadedEvent -= value;
			}
		}

		public static event ApplicationFocusHandler OnApplicationFocusEvent
		{
			add
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnApplicationFocusEvent += value;
			}
			remove
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnApplicationFocusEvent -= value;
			}
		}

		public static event ApplicationPauseHandler OnApplicationPauseEvent
		{
			add
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnApplicationPauseEvent += value;
			}
			remove
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnApplicationPauseEvent -= value;
			}
		}

		public static event ApplicationQuitHandler OnApplicationQuitEvent
		{
			add
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnApplicationQuitEvent += value;
			}
			remove
			{
				_ = MonoBehaviourExtensions.Instance;
				_OnApplicationQuitEvent -= value;
			}
		}
		
		
		
		protected static MonoBehaviourExtensions 	_instance;
		protected static string Name = "MonoBehaviourExtensions";
		protected static MonoBehaviourExtensions Instance
		{
			get
			{
				// Reuses a host already present in the scene, and only when none is found falls
				// back to ComponentExtensions.Create with Name.
				if (_instance == null)
				{
					_instance = ObjectExtensions.FindObjectOfType(typeof(MonoBehaviourExtensions)) as MonoBehaviourExtensions;
					
					if (_instance == null)
					{
						_instance = ComponentExtensions.Create<MonoBehaviourExtensions>(Name);
					}
				}
				return _instance;
			}
		}



		#region public api.

		public delegate void UpdateHandler(float dt);
		public delegate void FixedUpdateHandler(float dt);
		public delegate void LateUpdateHandler(float dt);

		public delegate void LevelWasLoadedHandler(int level);

		public delegate void ApplicationFocusHandler(bool focus);
		public delegate void ApplicationPauseHandler(bool pause);
		public delegate void ApplicationQuitHandler();

		#endregion
		

		
		
		protected void Awake()
		{
			// A host placed in a scene registers itself if the getter has not run yet; if another
			// is already registered, this one is a duplicate.
			if (_instance == null)
			{
				_instance = this;
			}
			
			// Comparing GameObjects keeps the registered host's object across scene loads, while
			// any other host has its whole GameObject destroyed at once.
			if (_instance.gameObject == gameObject)
			{
				DontDestroyOnLoad(this);
			}
			else
			{
				Object.DestroyImmediate(gameObject);
			}
		}
		
		protected void OnApplicationQuit()
		{
			// The static reference is cleared before the quit handlers run, so a quit handler that
			// reads Instance would find or create a host again.
			_instance = null;

			if (_OnApplicationQuitEvent != null)
				_OnApplicationQuitEvent();
		}

		protected void Update()
		{
			// Update and LateUpdate pass Time.deltaTime, whereas FixedUpdate passes
			// Time.fixedDeltaTime, the fixed physics step.
			if (_OnUpdate != null)
				_OnUpdate(Time.deltaTime);
		}

		protected void FixedUpdate()
		{
			if (_OnFixedUpdate != null)
				_OnFixedUpdate(Time.fixedDeltaTime);
		}

		protected void LateUpdate()
		{
			if (_OnLateUpdate != null)
				_OnLateUpdate(Time.deltaTime);
		}

		protected void OnLevelWasLoaded(int level)
		{
			if (_OnLevelWasLoadedEvent != null)
				_OnLevelWasLoadedEvent(level);
		}

		protected void OnApplicationFocus(bool focus)
		{
			if (_OnApplicationFocusEvent != null)
				_OnApplicationFocusEvent(focus);
		}

		protected void OnApplicationPause(bool pause)
		{
			if (_OnApplicationPauseEvent != null)
				_OnApplicationPauseEvent(pause);
		}
	}
}
