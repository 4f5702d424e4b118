/*
 * Adds extension methods that accept any Unity Object, whether a GameObject, a Component or
 * another Object, by first resolving it through the private GetGameObject and GetTransform
 * helpers. Creation helpers build a GameObject, optionally with components, and hang it under the
 * caller through AttachChild and SetTransform, which set parent, position, rotation and scale in
 * one step. Lookup helpers wrap Unity's component searches and add name filtering, inactive
 * objects and creation on a miss. Methods taking obj reject a null one with ArgumentNullException,
 * and string overloads resolve className with Type.GetType.
 */
using System;
using System.Collections.Generic;

namespace BRANOLIO.Extensions.UnityEngine
{
	using global::UnityEngine;

	public static class ObjectExtensions
	{
		public static Component AddComponent(this Object obj, string className)
		{
			// Type.GetType with a name that is not assembly-qualified searches only the calling
			// assembly and mscorlib; an unresolved name gives a null Type, which is passed on
			// unchanged.
			return AddComponent(obj, Type.GetType(className));
		}
		
		public static Component AddComponent(this Object obj, Type type)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			// obj may be a component, so the new component goes on the GameObject that owns it.
			GameObject gameObject	= obj.GetGameObject();
			return gameObject.AddComponent(type);
		}
		
		public static T AddComponent<T>(this Object obj) where T : Component
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject	= obj.GetGameObject();
			return gameObject.AddComponent<T>();
		}
		
		public static void AttachChild(this Object obj, Object child)
		{
			// Places child at the parent's local origin with identity rotation and unit scale.
			AttachChild(obj, child, Vector3.zero, Quaternion.identity, Vector3.one, true);
		}
		
		public static void AttachChild(this Object obj, Object child, Vector3 position, Quaternion rotation, Vector3 scale, bool localSpace = true)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			else if (child != null && !child.Equals(obj))
			{
				// Reached only for a non-null child that is not obj itself, so a null child or
				// self-attachment does nothing.
				child.SetTransform(obj, position, rotation, scale, localSpace);
			}
		}
		
		public static GameObject CreateChild(this Object obj, string name)
		{
			return CreateChild(obj, name, Vector3.zero, Quaternion.identity, Vector3.one);
		}
		
		public static GameObject CreateChild(this Object obj, Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return CreateChild(obj, null, position, rotation, scale);
		}
		
		public static GameObject CreateChild(this Object obj, string name, Vector3 position, Quaternion rotation, Vector3 scale)
		{
			// An empty Type array gives a child with only its Transform.
			return CreateChild(obj, name, position, rotation, scale, new Type[0]);
		}
		
		public static GameObject CreateChild(this Object obj, params Type[] childComponents)
		{
			return CreateChild(obj, null, childComponents);
		}
		
		public static GameObject CreateChild(this Object obj, string name, params Type[] childComponents)
		{
			return CreateChild(obj, name, Vector3.zero, Quaternion.identity, Vector3.one, childComponents);
		}
		
		public static GameObject CreateChild(this Object obj, Vector3 localPosition, Quaternion localRotation, Vector3 localScale, params Type[] childComponents)
		{
			return CreateChild(obj, null, localPosition, localRotation, localScale, childComponents);
		}
		
		public static GameObject CreateChild(this Object obj, string name, Vector3 localPosition, Quaternion localRotation, Vector3 localScale, params Type[] childComponents)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			// Passing the Type array to the GameObject constructor adds each listed component;
			// name is passed through unchanged, even when null.
			GameObject childGameObject	= new GameObject(name, childComponents);
			// AttachChild's default localSpace makes the given position, rotation and scale
			// relative to obj.
			AttachChild(obj, childGameObject, localPosition, localRotation, localScale);

			return childGameObject;
		}
		
		public static T CreateChild<T>(this Object obj, string name = null) where T : Component
		{
			return CreateChild<T>(obj, name, Vector3.zero, Quaternion.identity, Vector3.one);
		}
		
		public static T CreateChild<T>(this Object obj, string name, Vector3 localPosition, Quaternion localRotation, Vector3 localScale) where T : Component
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject childGameObject	= new GameObject(name);
			T childComponent			= childGameObject.AddComponent<T>();
			
			AttachChild(obj, childGameObject, localPosition, localRotation, localScale);
			// Unlike the non-generic overloads, this returns the added component rather than the
			// GameObject.
			return childComponent;
		}
		
		public static GameObject[] GetChildrenGameObjectsRecursively(this Object obj, bool includeInactive = false)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject			= obj.GetGameObject();
			List<GameObject>	childObjects	= new List<GameObject>();
			
			// When obj does not resolve to a GameObject, an empty array is returned rather than
			// null.
			if (gameObject != null)
			{
				// The search includes gameObject itself as well as its descendants; with
				// includeInactive false, inactive objects are left out.
				Transform[] childTransforms	= gameObject.GetComponentsInChildren<Transform>(includeInactive);
				
				foreach (Transform transform in childTransforms)
				{
					childObjects.Add(transform.gameObject);
				}
			}
			return childObjects.ToArray();
		}
		
		public static Transform[] GetChildrenRecursively(this Object obj, bool includeInactive = false)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject			= obj.GetGameObject();
			List<Transform>	childObjects	= new List<Transform>();
			
			if (gameObject != null)
			{
				Transform[] childTransforms	= gameObject.GetComponentsInChildren<Transform>(includeInactive);
				
				foreach (Transform transform in childTransforms)
				{
					childObjects.Add(transform);
				}
			}
			return childObjects.ToArray();
		}
		
		public static Component GetComponent(this Object obj, string className, bool createIfNecessary = false)
		{
			return GetComponent(obj, Type.GetType(className), createIfNecessary);
		}
		
		public static Component GetComponent(this Object obj, Type type, bool createIfNecessary = false)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			GameObject gameObject	= obj.GetGameObject();
			Component component		= null;

			// A null type, as from an unresolved class name, gives null without touching the
			// GameObject.
			if (gameObject != null && type != null)
			{
				component = gameObject.GetComponent(type);

				// With createIfNecessary, a missing component is added and returned instead of
				// null.
				if (createIfNecessary && component == null)
				{
					component = gameObject.AddComponent(type);
				}
			}
			return component;
		}
		
		public static T GetComponent<T>(this Object obj, bool createIfNecessary = false) where T : Component
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject	= obj.GetGameObject();
			T component				= null;
			
			if (gameObject != null)
			{
				component = gameObject.GetComponent<T>();

				if (createIfNecessary && component == null)
				{
					component = gameObject.AddComponent<T> ();
				}
			}
			return component;
		}
		
		public static Component GetComponentInChildren(this Object obj, string className, bool includeInactive = false, bool createIfNecessary = false, string childName = null)
		{
			return GetComponentInChildren(obj, Type.GetType(className), includeInactive, createIfNecessary, childName);
		}
		
		public static Component GetComponentInChildren(this Object obj, Type type, bool includeInactive = false, bool createIfNecessary = false, string childName = null)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject = obj.GetGameObject();
			
			if (gameObject != null)
			{
				// With all defaults the call goes straight to Unity's single-result search;
				// setting any of the three options switches to the array scan below.
				if (!includeInactive && string.IsNullOrEmpty(childName) && !createIfNecessary)
				{
					return gameObject.GetComponentInChildren(type);
				}
				else
				{
					Component[] components = gameObject.GetComponentsInChildren(type, includeInactive);
					
					foreach (Component com in components)
					{
						// com.name is the name of the component's GameObject, so childName matches
						// object names; with no childName, the first element of the array is
						// returned.
						if (string.IsNullOrEmpty(childName) || childName.Equals(com.name))
						{
							return com;
						}
					}

					if (createIfNecessary)
					{
						// On a miss a child named childName is created with type attached and that
						// component is returned, so a repeat call with the same arguments finds it
						// instead of creating another.
						return CreateChild(gameObject, childName, type).GetComponent(type);
					}
				}
			}
			return null;
		}
		
		public static T GetComponentInChildren<T>(this Object obj, bool includeInactive = false, bool createIfNecessary = false, string childName = null) where T : Component
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject = obj.GetGameObject();
			
			if (gameObject != null)
			{
				if (!includeInactive && string.IsNullOrEmpty(childName) && !createIfNecessary)
				{
					return gameObject.GetComponentInChildren<T>();
				}
				else
				{
					T[] components	= gameObject.GetComponentsInChildren<T>(includeInactive);
					
					foreach (T com in components)
					{
						if (string.IsNullOrEmpty(childName) || childName.Equals(com.name))
						{
							return com;
						}
					}
					
					if (createIfNecessary)
					{
						// CreateChild<T> adds T to the new child and returns it directly.
						return CreateChild<T>(gameObject, childName);
					}
				}
			}
			return null;
		}
		
		public static Component GetComponentInParent(this Object obj, string className, bool includeInactive = false, string ancestorName = null)
		{
			return GetComponentInParent(obj, Type.GetType(className), includeInactive, ancestorName);
		}
		
		public static Component GetComponentInParent(this Object obj, Type type, bool includeInactive = false, string ancestorName = null)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject = obj.GetGameObject();
			
			if (gameObject != null)
			{
				// The search starts at gameObject itself and walks up its ancestors; ancestorName
				// filters on GameObject names along that chain.
				if (!includeInactive && string.IsNullOrEmpty(ancestorName))
				{
					return gameObject.GetComponentInParent(type);
				}
				else
				{
					Component[] components = gameObject.GetComponentsInParent(type, includeInactive);
					
					foreach (Component com in components)
					{
						if (string.IsNullOrEmpty(ancestorName) || ancestorName.Equals(com.name))
						{
							return com;
						}
					}
				}
			}
			return null;
		}
		
		public static T GetComponentInParent<T>(this Object obj, bool includeInactive = false, string ancestorName = null) where T : Component
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject = obj.GetGameObject();
			
			if (gameObject != null)
			{
				if (!includeInactive && string.IsNullOrEmpty(ancestorName))
				{
					return gameObject.GetComponentInParent<T>();
				}
				else
				{
					T[] components = gameObject.GetComponentsInParent<T>(includeInactive);
					
					foreach (T com in components)
					{
						if (string.IsNullOrEmpty(ancestorName) || ancestorName.Equals(com.name))
						{
							return com;
						}
					}
				}
			}
			return null;
		}
		
		public static Component[] GetComponentsInChildren(this Object obj, string className, bool includeInactive = false)
		{
			return GetComponentsInChildren(obj, Type.GetType(className), includeInactive);
		}
		
		public static Component[] GetComponentsInChildren(this Object obj, Type type, bool includeInactive = false)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject = obj.GetGameObject();
			
			if (gameObject != null)
			{
				return gameObject.GetComponentsInChildren(type, includeInactive);
			}
			// An obj that does not resolve to a GameObject gives an empty array, never null.
			return new Component[0];
		}
		
		public static T[] GetComponentsInChildren<T>(this Object obj, bool includeInactive = false) where T : Component
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject = obj.GetGameObject();
			
			if (gameObject != null)
			{
				return gameObject.GetComponentsInChildren<T>(includeInactive);
			}
			return new T[0];
		}
		
		public static Component[] GetComponentsInParent(this Object obj, string className, bool includeInactive = false)
		{
			return GetComponentsInParent(obj, Type.GetType(className), includeInactive);
		}
		
		public static Component[] GetComponentsInParent(this Object obj, Type type, bool includeInactive = false)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject = obj.GetGameObject();
			
			if (gameObject != null)
			{
				return gameObject.GetComponentsInParent(type, includeInactive);
			}
			return new Component[0];
		}
		
		public static T[] GetComponentsInParent<T>(this Object obj, bool includeInactive = false) where T : Component
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			GameObject gameObject = obj.GetGameObject();
			
			if (gameObject != null)
			{
				return gameObject.GetComponentsInParent<T>(includeInactive);
			}
			return new T[0];
		}
		
		public static T Instantiate<T>(this T prefab) where T : Object
		{
			// With a null parent, SetTransform leaves the copy at the scene root and writes zero
			// position, identity rotation and unit scale as its local values, replacing the
			// prefab's own.
			return InstantiateAsChild(prefab, null, Vector3.zero, Quaternion.identity, Vector3.one);
		}
		
		public static T Instantiate<T>(this T prefab, Vector3 position, Quaternion rotation, Vector3 scale) where T : Object
		{
			return InstantiateAsChild(prefab, null, position, rotation, scale);
		}
		
		public static T InstantiateAsChild<T>(this T prefab, Object parent, bool localSpace = true) where T : Object
		{
			return InstantiateAsChild(prefab, parent, Vector3.zero, Quaternion.identity, Vector3.one, localSpace);
		}
		
		public static T InstantiateAsChild<T>(this T prefab, Object parent, Vector3 position, Quaternion rotation, Vector3 scale, bool localSpace = true) where T : Object
		{
			if (prefab == null)
			{
				throw new ArgumentNullException("prefab");
			}
			
			// The as cast gives null if the copy is not a T, and then no transform is applied.
			T instance = Object.Instantiate(prefab) as T;
			
			if (instance != null)
			{
				instance.SetTransform(parent, position, rotation, scale, localSpace);
			}
			return instance;	
		}
		
		public static void SetParent(this Object obj, Object parent, bool worldPositionStays)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			Transform transform = obj.GetTransform();
			
			if (transform != null)
			{
				// GetTransform returns null for a null parent, so passing null detaches obj to the
				// scene root.
				transform.SetParent(parent.GetTransform(), worldPositionStays);
			}
		}
		
		public static void SetTransform(this Object obj, Vector3 position, Quaternion rotation, Vector3 scale, bool localSpace = true)
		{
			SetTransform(obj, null, position, rotation, scale, localSpace);
		}
		
		public static void SetTransform(this Object obj, Object parent, Vector3 position, Quaternion rotation, Vector3 scale, bool localSpace = true)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			
			Transform transform = obj.GetTransform();
			
			if (transform != null)
			{
				Transform parentTransform = parent.GetTransform();
				
				// Parenting happens before the values are written, so in local space they are
				// taken relative to the new parent.
				transform.parent = parentTransform;
				
				// Without a parent, local and world space coincide, so this branch is taken even
				// when localSpace is false.
				if (localSpace || parentTransform == null)
				{
					transform.localPosition = position;
					transform.localRotation = rotation;
					transform.localScale = scale;
				}
				else
				{
					transform.position = position;
					transform.rotation = rotation;
					// World scale cannot be set directly, so the requested scale is divided per
					// axis by the parent's lossyScale; e.g. scale (2,2,2) under a parent with
					// lossyScale (4,1,0.5) gives localScale (0.5,2,4).
					transform.localScale = new Vector3(scale.x / transform.parent.lossyScale.x, scale.y / transform.parent.lossyScale.y, scale.z / transform.parent.lossyScale.z);
				}
			}
		}
		
		public static Object FindObjectOfType(Type t)
		{
			// Forwards to Unity's static search; MonoBehaviourExtensions.Instance uses it to
			// locate an existing host.
			return Object.FindObjectOfType(t);
		}
		
		public static T FindObjectOfType<T>() where T : Object
		{
			return Object.FindObjectOfType(typeof(T)) as T;
		}
		
		public static T[] FindObjectsOfType<T>()  where T : Object
		{
			return Object.FindObjectsOfType(typeof(T)) as T[];
		}
		
		public static Object[] FindObjectsOfType(Type t)
		{
			return Object.FindObjectsOfType(t);
		}
		
		/// <summary>
		/// A GameObject is returned as is and a Component gives its owner; any other Object is
		/// matched by name against the scene.
		/// </summary>
		private static GameObject GetGameObject(this Object obj)
		{
			GameObject gameObject = null;

			if (obj != null)
			{
				gameObject = obj as GameObject;

				if (gameObject == null)
				{
					var comObj = obj as Component;

					if (comObj != null)
					{
						gameObject = comObj.gameObject;
					}
					else // Just for Prefab object usage.
					{
						var orgName = obj.name;
						// obj is briefly renamed to a random integer joined with its instance ID,
						// GameObject.Find looks for an active scene object carrying that name, and
						// the original name is then restored; when none matches, the result is
						// null.
						obj.name	= global::UnityEngine.Random.Range(int.MinValue, int.MaxValue) + "_" + obj.GetInstanceID();
						gameObject	= GameObject.Find(obj.name);
						obj.name	= orgName;
					}
				}
			}
			return gameObject;
		}
		
		private static Transform GetTransform(this Object obj)
		{
			Transform transform = null;
			
			if (obj != null)
			{
				// A Transform is returned directly; anything else goes through GetGameObject, so a
				// null obj or one that resolves to nothing gives null.
				transform = obj as Transform;
				
				if (transform == null)
				{
					GameObject gameObject = obj.GetGameObject();

					if (gameObject != null)
					{
						transform = gameObject.transform;
					}
				}
			}
			return transform;
		}
	}
}
