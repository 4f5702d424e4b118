/*
 * A stand-in for the Unity engine: the objects of its scene. GameObjects hold a Transform and
 * their components; Host holds the scene, sends the engine's messages and runs the frames. A
 * destroyed object compares equal to null, as in the engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		private static int _nextInstanceId;
		private readonly int _instanceId = ++_nextInstanceId;
		private string _name = string.Empty;
		internal bool _destroyed;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public int GetInstanceID()
		{
			return _instanceId;
		}

		/// <summary>Destroys the object at the end of the current frame.</summary>
		public static void Destroy(Object obj)
		{
			Host.DestroyAtEndOfFrame(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Host.DestroyNow(obj);
		}

		/// <summary>The stand-in has one scene and never unloads it, so every object stays.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>Clones a GameObject with its children, or a component's GameObject and returns the matching component.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject gameObject = original as GameObject;
			Component component = original as Component;

			if (gameObject != null)
			{
				return Host.Clone(gameObject) as T;
			}
			else if (component != null)
			{
				GameObject clone = Host.Clone(component.gameObject);
				return clone._components[component.gameObject._components.IndexOf(component)] as T;
			}
			throw new ArgumentException("The stand-in clones GameObjects and components only", "original");
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		/// <summary>The live objects of a type on active GameObjects, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			Object[] found = Host.Objects.Where(g => g.activeInHierarchy)
				.SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g._components.ToArray())
				.Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aIsNull = IsNull(a), bIsNull = IsNull(b);
			return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		/// <summary>
		/// Unity's Equals treats a destroyed object as equal to null, as == does; this one compares
		/// references, so a destroyed object's Equals(null) is false.
		/// </summary>
		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return _instanceId;
		}

		private static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj._destroyed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		private bool _activeSelf = true;

		public GameObject() : this(null)
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name ?? "New Game Object";
			Host.Objects.Add(this);
			Transform transform = new Transform();
			transform._gameObject = this;
			_components.Add(transform);

			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		public Transform transform
		{
			get { return (Transform)_components[0]; }
		}

		public int layer { get; set; }

		public string tag { get; set; } = "Untagged";

		public bool activeSelf
		{
			get { return _activeSelf; }
		}

		public bool activeInHierarchy
		{
			get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Unity sends OnEnable or OnDisable when the state changes; this stub sends neither
			// and only wakes components not yet awake.
			_activeSelf = value;
			Host.Wake(this);
		}

		/// <summary>
		/// Unity also reads a name containing '/' as a path down the hierarchy; this stub only
		/// matches whole names.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		/// <summary>Adds a component; it gets Awake at once if this object is active.</summary>
		public Component AddComponent(Type componentType)
		{
			if (componentType == null) throw new ArgumentNullException("componentType");

			// On an active object, Unity also sends the new component OnEnable at once and Start
			// before its next Update; this stub sends only Awake.
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component._gameObject = this;
			_components.Add(component);
			Host.Wake(this);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return _components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentsInChildren(type).FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentInChildren(typeof(T)) as T;
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			return Collect(SelfAndDescendants(), type, includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		}

		public Component GetComponentInParent(Type type)
		{
			return GetComponentsInParent(type).FirstOrDefault();
		}

		public T GetComponentInParent<T>() where T : Component
		{
			return GetComponentInParent(typeof(T)) as T;
		}

		public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
		{
			return Collect(SelfAndAncestors(), type, includeInactive);
		}

		public T[] GetComponentsInParent<T>(bool includeInactive = false) where T : Component
		{
			return GetComponentsInParent(typeof(T), includeInactive).Cast<T>().ToArray();
		}

		/// <summary>This object, then its children depth first.</summary>
		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in transform._children.ToList())
			{
				foreach (GameObject descendant in child.gameObject.SelfAndDescendants()) yield return descendant;
			}
		}

		private IEnumerable<GameObject> SelfAndAncestors()
		{
			for (Transform t = transform; t != null; t = t.parent) yield return t.gameObject;
		}

		private static Component[] Collect(IEnumerable<GameObject> gameObjects, Type type, bool includeInactive)
		{
			return gameObjects.Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g._components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;
		internal bool _awoken;

		public GameObject gameObject
		{
			get { return _gameObject; }
		}

		public Transform transform
		{
			get { return _gameObject.transform; }
		}

		/// <summary>A component's name is its GameObject's.</summary>
		public override string name
		{
			get { return _gameObject.name; }
			set { _gameObject.name = value; }
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Host.StopCoroutines(this);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> _children = new List<Transform>();
		private Transform _parent;

		internal Transform()
		{
		}

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value, true); }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 worldPosition = position, worldScale = lossyScale;
			Quaternion worldRotation = rotation;

			if (_parent != null) _parent._children.Remove(this);
			_parent = parent;
			if (parent != null) parent._children.Add(this);

			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = parent == null ? Vector3.one : parent.lossyScale;
				localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
			}
			Host.Wake(gameObject);
		}

		internal Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return _parent == null ? p : _parent.TransformPoint(p);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(localRotation) * ((_parent == null ? point : _parent.InverseTransformPoint(point)) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// This stub only stores velocity and nothing moves the body, whereas Unity's physics step
		/// moves it each fixed update.
		/// </summary>
		public Vector3 velocity { get; set; }

		public Vector3 angularVelocity { get; set; }
	}

	public class Camera : Behaviour
	{
		public float nearClipPlane { get; set; } = 0.3f;

		public float farClipPlane { get; set; } = 1000f;

		public float fieldOfView { get; set; } = 60f;

		public float aspect { get; set; } = 1f;

		/// <summary>
		/// Unity computes this from the field of view, aspect and clip planes until it is set. Here
		/// it stays the all-zero default until set, and ViewportToWorldPoint does not use it.
		/// </summary>
		public Matrix4x4 projectionMatrix { get; set; }

		/// <summary>A point of the viewport (0 to 1 across, z the distance ahead) in world space.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = position.z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			Vector3 local = new Vector3((position.x * 2f - 1f) * halfHeight * aspect, (position.y * 2f - 1f) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}
	}
}
