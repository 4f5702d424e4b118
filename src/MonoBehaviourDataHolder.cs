using UnityEngine;

using BRANOLIO.Extensions.UnityEngine;

/// <summary>
/// Provides a generic interface for attaching data to a GameObject
/// </summary>
/// <typeparam name="T">Type of data to attach to the GameObject</typeparam>
public abstract class MonoBehaviourDataHolder<T> : MonoBehaviour
{
	#region Data
	/// <summary>
	/// The data of type T that is held by the DataHolder
	/// </summary>
	public T Data;
	#endregion

	#region Static Methods
	public virtual void Destroy()
	{
		if (Application.isPlaying)
		{
			Destroy(gameObject);
		}
		else
		{
			DestroyImmediate(gameObject);
		}
	}

	/// <summary>
	/// Instantiates a MonoBehaviourDataHolder with data
	/// </summary>
	/// <param name="data">Data of type T to hold</param>
	/// <param name="parent">Parent GameObject to instantiate container in</param>
	public static TDataHolder Instantiate<TDataHolder>(T data, Transform parent = null) where TDataHolder : MonoBehaviourDataHolder<T>
	{
		return Instantiate<TDataHolder>(data, parent, Vector3.zero, Quaternion.identity, Vector3.one);
	}
	
	/// <summary>
	/// Instantiates a MonoBehaviourDataHolder with data
	/// </summary>
	/// <param name="data">Data of type T to hold</param>
	/// <param name="parent">Parent GameObject to instantiate container in</param>
	/// <param name="localPosition">Local postion of the container in the scene</param>
	/// <param name="localRotation">Local rotation of the container in the scene</param>
	/// <param name="localScale">Local scale of the container in the scene</param>
	public static TDataHolder Instantiate<TDataHolder>(T data, Transform parent, Vector3 localPosition, Quaternion localRotation, Vector3 localScale) where TDataHolder : MonoBehaviourDataHolder<T>
	{
	    GameObject gameObject;

		if (parent != null)
		{
	        gameObject = parent.gameObject.CreateChild(localPosition, localRotation, localScale);
		}
		else
		{
			gameObject = GameObjectExtensions.Create(localPosition, localRotation, localScale);
		}

		Transform transform = gameObject.GetComponent<Transform>();
		transform.parent = parent;
		transform.localPosition = localPosition;
		transform.localRotation = localRotation;
		transform.localScale = localScale;

		var dataHolder = gameObject.AddComponent<TDataHolder>();
		dataHolder.Data = data;
		return dataHolder;
	}
	#endregion
}
