using System;

using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity GameObject class
	/// </summary>
	public static class GameObjectExtensions
	{
		/// <summary>
		/// Sets the layer of a gameobject and all its children to the specified layer
		/// </summary>
		/// <param name="gameObject">GameObject instance</param>
		/// <param name="layers">Layer to set the gameobject and all its children to</param>
		/// <param name="includeInactive">Specifies whether to include inactive children as well</param>
		/// <param name="applyOnlyToChildren">Specifies whether to apply only to the children of this gameobjcet</param>
		/// <remarks>Since Unity may be compiled with a LayerMask selection, this extension uses a LayerMask as the parameter for a layer</remarks>
		public static void SetLayersRecursively(this GameObject gameObject, LayerMask layers, bool includeInactive = false, bool applyOnlyToChildren = false)
		{
			int layer = 0;
			while (layer < 32 && (layers.value & (1 << layer)) == 0) layer++;
			foreach (var child in gameObject.GetChildrenGameObjectsRecursively(includeInactive))
			{
				if (!applyOnlyToChildren || gameObject != child) child.layer = layer;
			}
		}
		
		/// <summary>
		/// Sets the tag of a gameobject and all its children to the specified tag
		/// </summary>
		/// <param name="gameObject">GameObject instance</param>
		/// <param name="tag">Tag to set the gameObject and all its children to</param>
		/// <param name="includeInactive">Specifies whether to include inactive children as well</param>
		/// <param name="applyOnlyToChildren">Specifies whether to apply only to the children of this gameobjcet</param>
		public static void SetTagRecursively(this GameObject gameObject, string tag, bool includeInactive = false, bool applyOnlyToChildren = false)
		{
			foreach (var child in gameObject.GetChildrenGameObjectsRecursively(includeInactive))
			{
				if (!applyOnlyToChildren || gameObject != child) child.tag = tag;
			}
		}

		/// <summary>
		/// Creates an empty GameObject
		/// </summary>
		/// <param name="name">Name of the GameObject</param>
		public static GameObject Create(string name = null)
		{
			return new GameObject(name);
		}

		/// <summary>
		/// Creates a GameObject with the specified set of components
		/// </summary>
		/// <param name="components">Components to be added to the GameObject</param>
		public static GameObject Create(Type[] components)
		{
			return new GameObject(null, components);
		}

		/// <summary>
		/// Creates a GameObject with the specified set of components
		/// </summary>
		/// <param name="name">Name of the GameObject</param>
		/// <param name="className">Fully-qualified name of the component</param>
		public static GameObject Create(string name, string className)
		{
			return new GameObject(name, new Type[]{ Type.GetType(className) });
		}

		/// <summary>
		/// Creates a GameObject with the specified set of components
		/// </summary>
		/// <param name="name">Name of the GameObject</param>
		/// <param name="components">Components to be added to the GameObject</param>
		public static GameObject Create(string name, Type[] components)
		{
			return new GameObject(name, components);
		}

		/// <summary>
		/// Creates a GameObject with the specified set of components
		/// </summary>
		/// <param name="name">Name of the GameObject</param>
		/// <typeparam name="T">Type of the component to be added to the GameObject</typeparam>
		public static GameObject Create<T>(string name = null) where T : Component
		{
			return new GameObject(name, new Type[]{ typeof(T) });
		}

		/// <summary>
		/// Creates a GameObject at specified local transform coordinates with the specified set of components
		/// </summary>
		/// <param name="position">Local position where the object will be instantiated</param>
		/// <param name="rotation">Local rotation of the object</param>
		/// <param name="scale">Local scale</param>
		public static GameObject Create(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return Create(null, position, rotation, scale);
		}

		/// <summary>
		/// Creates a GameObject at specified local transform coordinates with the specified set of components
		/// </summary>
		/// <param name="name">Name of the GameObject</param>
		/// <param name="position">Local position where the object will be instantiated</param>
		/// <param name="rotation">Local rotation of the object</param>
		/// <param name="scale">Local scale</param>
		public static GameObject Create(string name, Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return Create(name, position, rotation, scale, new Type[0]);
		}

		/// <summary>
		/// Creates a GameObject at specified local transform coordinates with the specified set of components
		/// </summary>
		/// <param name="position">Local position where the object will be instantiated</param>
		/// <param name="rotation">Local rotation of the object</param>
		/// <param name="scale">Local scale</param>
		/// <param name="components">Components to be added to the GameObject</param>
		public static GameObject Create(Vector3 position, Quaternion rotation, Vector3 scale, Type[] components)
		{
			return Create(null, position, rotation, scale, components);
		}

		/// <summary>
		/// Creates a GameObject at specified local transform coordinates with the specified set of components
		/// </summary>
		/// <param name="name">Name of the GameObject</param>
		/// <param name="position">Local position where the object will be instantiated</param>
		/// <param name="rotation">Local rotation of the object</param>
		/// <param name="scale">Local scale</param>
		/// <param name="components">Components to be added to the GameObject</param>
		public static GameObject Create(string name, Vector3 position, Quaternion rotation, Vector3 scale, Type[] components)
		{
			GameObject gameObject = new GameObject(name, components);
			gameObject.SetTransform(position, rotation, scale, true);
			return gameObject;
		}

		/// <summary>
		/// Creates a GameObject at specified local transform coordinates with the specified set of components
		/// </summary>
		/// <param name="position">Local position where the object will be instantiated</param>
		/// <param name="rotation">Local rotation of the object</param>
		/// <param name="scale">Local scale</param>
		/// <typeparam name="T">Type of the component to be added to the GameObject</typeparam>
		public static GameObject Create<T>(Vector3 position, Quaternion rotation, Vector3 scale) where T : Component
		{
			return Create<T>(null, position, rotation, scale);
		}

		/// <summary>
		/// Creates a GameObject at specified local transform coordinates with the specified set of components
		/// </summary>
		/// <param name="name">Name of the GameObject</param>
		/// <param name="position">Local position where the object will be instantiated</param>
		/// <param name="rotation">Local rotation of the object</param>
		/// <param name="scale">Local scale</param>
		/// <typeparam name="T">Type of the component to be added to the GameObject</typeparam>
		public static GameObject Create<T>(string name, Vector3 position, Quaternion rotation, Vector3 scale) where T : Component
		{
			return Create(name, position, rotation, scale, new Type[]{ typeof(T) });
		}
	}
}
