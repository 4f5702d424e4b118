/*
 * A stand-in for the Unity engine: the host's part. It holds the one scene, sends the engine's
 * messages (found by name on a component's class or a base class, private or not), runs frames
 * (FixedUpdate, Update, coroutines, LateUpdate, then the destroys due), sends application messages
 * and clears the scene. An exception thrown by a message reaches the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		private static readonly List<Object> _destroyAtEndOfFrame = new List<Object>();
		private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		private static int _frame;
		private static float _time;

		/// <summary>The lines Gizmos.DrawLine drew, each with the colour it was drawn in.</summary>
		public static readonly List<(Vector3 from, Vector3 to, Color color)> GizmoLines = new List<(Vector3 from, Vector3 to, Color color)>();

		/// <summary>Runs one frame of the given length.</summary>
		public static void RunFrame(float deltaTime)
		{
			_frame++;
			_time += deltaTime;
			Time.deltaTime = deltaTime;
			Time.realtimeSinceStartup += deltaTime;

			SendApplicationMessage("FixedUpdate");
			SendApplicationMessage("Update");
			foreach (Coroutine coroutine in _coroutines.ToList())
			{
				if (_coroutines.Contains(coroutine) && IsDue(coroutine)) Step(coroutine);
			}
			SendApplicationMessage("LateUpdate");

			while (_destroyAtEndOfFrame.Count > 0)
			{
				Object[] due = _destroyAtEndOfFrame.ToArray();
				_destroyAtEndOfFrame.Clear();
				foreach (Object obj in due) DestroyNow(obj);
			}
		}

		/// <summary>Sends a message, such as OnApplicationQuit, to every live MonoBehaviour on an active GameObject.</summary>
		public static void SendApplicationMessage(string message, params object[] args)
		{
			List<MonoBehaviour> behaviours = Objects.Where(g => g.activeInHierarchy).SelectMany(g => g._components)
				.OfType<MonoBehaviour>().Where(b => b._awoken).ToList();

			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour) Send(behaviour, message, args);
			}
		}

		/// <summary>Removes every object, coroutine and gizmo line and resets the clock, sending no message.</summary>
		public static void ClearScene()
		{
			foreach (GameObject gameObject in Objects)
			{
				gameObject._destroyed = true;
				foreach (Component component in gameObject._components) component._destroyed = true;
			}
			Objects.Clear();
			_destroyAtEndOfFrame.Clear();
			_coroutines.Clear();
			GizmoLines.Clear();
			Gizmos.color = Color.white;
			_frame = 0;
			_time = 0f;
			Time.deltaTime = 0f;
			Time.realtimeSinceStartup = 0f;
		}

		internal static void DestroyAtEndOfFrame(Object obj)
		{
			_destroyAtEndOfFrame.Add(obj);
		}

		/// <summary>Destroys an object at once: a GameObject with its children, a component with OnDestroy if it had Awake.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (!obj || obj is Transform) return;

			GameObject gameObject = obj as GameObject;
			Component component = obj as Component;

			if (gameObject != null)
			{
				foreach (Transform child in gameObject.transform._children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in gameObject._components.ToList()) DestroyNow(c);
				gameObject.transform.SetParent(null, false);
				gameObject.transform._destroyed = true;
				Objects.Remove(gameObject);
			}
			else if (component != null)
			{
				if (component._awoken) Send(component, "OnDestroy");
				component.gameObject._components.Remove(component);
				_coroutines.RemoveAll(c => c._owner == component);
			}
			obj._destroyed = true;
		}

		/// <summary>Sends Awake to each component of an object and its children, active and not yet awake.</summary>
		internal static void Wake(GameObject gameObject)
		{
			foreach (GameObject g in gameObject.SelfAndDescendants().ToList())
			{
				foreach (Component component in g._components.ToList())
				{
					if (g.activeInHierarchy && component && !component._awoken)
					{
						component._awoken = true;
						Send(component, "Awake");
					}
				}
			}
		}

		/// <summary>Clones an object with its children, components and their public fields; the clone's components then get Awake.</summary>
		internal static GameObject Clone(GameObject original)
		{
			GameObject clone = CloneHierarchy(original, null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = original.transform.position;
			clone.transform.rotation = original.transform.rotation;
			clone.SetActive(original.activeSelf);
			return clone;
		}

		private static GameObject CloneHierarchy(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(original.name);
			clone.SetActive(false);
			clone.transform.SetParent(parent, false);
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			clone.transform.localScale = original.transform.localScale;
			clone.layer = original.layer;
			clone.tag = original.tag;

			foreach (Component component in original._components.Skip(1))
			{
				Component copy = clone.AddComponent(component.GetType());
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					field.SetValue(copy, field.GetValue(component));
				}
			}
			foreach (Transform child in original.transform._children) CloneHierarchy(child.gameObject, clone.transform);

			// The clone stays inactive until its root is activated, so each component gets its fields before Awake.
			if (parent != null) clone.SetActive(original.activeSelf);
			return clone;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(owner, routine);
			_coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			_coroutines.RemoveAll(c => c._owner == owner);
		}

		/// <summary>A routine waits for the next frame, for its seconds to pass, or for the coroutine it yielded to finish.</summary>
		private static bool IsDue(Coroutine coroutine)
		{
			Coroutine awaited = coroutine._wait as Coroutine;
			WaitForSeconds seconds = coroutine._wait as WaitForSeconds;

			if (awaited != null) return awaited._finished;
			return coroutine._yieldFrame < _frame && (seconds == null || _time >= coroutine._resumeTime);
		}

		/// <summary>Runs a routine to its next yield; one that ends resumes at once the routines that waited for it.</summary>
		private static void Step(Coroutine coroutine)
		{
			if (coroutine._routine.MoveNext())
			{
				WaitForSeconds seconds = coroutine._routine.Current as WaitForSeconds;
				coroutine._wait = coroutine._routine.Current;
				coroutine._yieldFrame = _frame;
				coroutine._resumeTime = seconds == null ? 0f : _time + seconds._seconds;
				return;
			}

			coroutine._finished = true;
			_coroutines.Remove(coroutine);
			foreach (Coroutine waiting in _coroutines.Where(c => c._wait == coroutine).ToList())
			{
				if (_coroutines.Contains(waiting)) Step(waiting);
			}
		}

		private static void Send(Component component, string message, params object[] args)
		{
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);

				if (method != null)
				{
					try
					{
						method.Invoke(component, args);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return;
				}
			}
		}
	}
}
