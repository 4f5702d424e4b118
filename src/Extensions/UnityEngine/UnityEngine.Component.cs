using System;

using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity Component class
	/// </summary>
	public static class ComponentExtensions
	{
		/// <summary>
		/// Creates a new component of a given type
		/// </summary>
		/// <param name="component">Component type</param>
		public static Component Create(Type component)
		{
			return new GameObject().GetComponent(component, createIfNecessary: true);
		}

		/// <summary>
		/// Creates a new component of a given type
		/// </summary>
		/// <param name="name">Name of the component's gameobject</param>
		/// <param name="component">Component type</param>
		public static Component Create(string name, Type component)
		{
			return new GameObject(name).GetComponent(component, createIfNecessary: true);
		}

		/// <summary>
		/// Creates a new component of a given type
		/// </summary>
		/// <param name="name">Name of the component's gameobject</param>
		/// <param name="localPosition">Local position of the component's gameobject</param>
		/// <param name="localRotation">Local rotation of the component's gameobject</param>
		/// <param name="localScale">Local scale of the component's gameobject</param>
		/// <param name="component">Component type</param>
		public static Component Create(string name, Vector3 localPosition, Quaternion localRotation, Vector3 localScale, Type component)
		{
			return GameObjectExtensions.Create(name, localPosition, localRotation, localScale).GetComponent(component, createIfNecessary: true);
		}

		/// <summary>
		/// Creates a new component of a given type
		/// </summary>
		/// <param name="name">Name of the component's gameobject</param>
		/// <param name="className">Fully-qualified name of the component's type</param>
		public static Component Create(string name, string className)
		{
			return GameObjectExtensions.Create(name, className).GetComponent(className);
		}

		/// <summary>
		/// Creates a new component of a given type
		/// </summary>
		/// <typeparam name="T">Component type</typeparam>
		public static T Create<T>() where T : Component
		{
			return GameObjectExtensions.Create<T>().GetComponent<T>();
		}

		/// <summary>
		/// Creates a new component of a given type
		/// </summary>
		/// <param name="name">Name of the component's gameobject</param>
		/// <typeparam name="T">Component type</typeparam>
		public static T Create<T>(string name) where T : Component
		{
			return GameObjectExtensions.Create<T>(name).GetComponent<T>();
		}

		/// <summary>
		/// Creates a new component of a given type
		/// </summary>
		/// <param name="name">Name of the component's gameobject</param>
		/// <param name="localPosition">Local position of the component's gameobject</param>
		/// <param name="localRotation">Local rotation of the component's gameobject</param>
		/// <param name="localScale">Local scale of the component's gameobject</param>
		/// <typeparam name="T">Component type</typeparam>
		public static T Create<T>(string name, Vector3 localPosition, Quaternion localRotation, Vector3 localScale) where T : Component
		{
			return GameObjectExtensions.Create<T>(name, localPosition, localRotation, localScale).GetComponent<T>();
		}

		/// <summary>
		/// First tries to find a component of a given type. If none exists, it creates a new component.
		/// </summary>
		/// <param name="component">Component type</param>
		public static Component FindOrCreate(Type component)
		{
			var obj = ObjectExtensions.FindObjectOfType(component) as Component;
			if (obj != null) return obj;
			return Create(component);
		}

		/// <summary>
		/// First tries to find a component of a given type. If none exists, it creates a new component.
		/// </summary>
		/// <typeparam name="T">Component type</typeparam>
		public static T FindOrCreate<T>() where T : Component
		{
			var obj = ObjectExtensions.FindObjectOfType<T>();
			if (obj != null) return obj;
			return Create<T>();
		}
	}
}
