using UnityEngine;



public abstract class MonoBehaviourSingleton<T> : MonoBehaviour
	where T : MonoBehaviourSingleton<T>
{
	protected MonoBehaviourSingleton()
	{ 
		// We are emphasizing that this is a singleton, and singleton has a strict
		// instantiate rule that it cannot be instantiate outside the class itself.
	}

	static MonoBehaviourSingleton()
	{
	}

	private static T _instance;
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
				{
					_instance = new GameObject(typeof(T).ToString(), typeof(T)).GetComponent<T>();
					return _instance;
				}

				DontDestroyOnLoad(_instance);

				_instance.Init();
			}
			return _instance;
		}
	}
	
	void Awake ()
	{
		if (_instance == null)
		{
			DontDestroyOnLoad(this);
			_instance = this as T;
			_instance.Init();
		}
		else if( this != _instance)
		{
			DestroyImmediate(this);
		}
	}
	
	void OnApplicationQuit ()
	{
		if (_instance != null)
		{
			_instance.OnExit();
			_instance = null;
		}
	}

	protected virtual void Init(){}
	protected virtual void OnExit(){}
}
