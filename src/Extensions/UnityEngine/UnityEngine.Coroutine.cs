using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides methods for manageing MonoBehaviour coroutines and passing return values
	/// </summary>
	public class CoroutineExtensions : MonoBehaviourSingleton<CoroutineExtensions>
	{
		#region Public Methods
		/// <summary>
		/// Executes a routine in parallel with a list of parameters
		/// </summary>
		/// <param name="routine">Routine to execute in parallel</param>
		/// <param name="parameters">Parameters to pass to the routines</param>
		/// <typeparam name="T">Parameter type</typeparam>
		public static Coroutine ApplyInParallel<T>(Func<T, IEnumerator> routine, IEnumerable<T> parameters)
		{
			if (routine != null && parameters != null)
			{
				var routines = new List<IEnumerator>();
				foreach (T parameter in parameters)
				{
					routines.Add(routine(parameter));
				}
				return CoroutineExtensions.ParallelCoroutines(routines.ToArray());	
			}
			return null;
		}

		/// <summary>
		/// Executes a routine sequentially with a list of parameters
		/// </summary>
		/// <param name="routine">Routine to execute sequentially</param>
		/// <param name="parameters">Parameters to pass to the routines</param>
		/// <typeparam name="T">Parameter type</typeparam>
		public static Coroutine ApplySequentially<T>(Func<T, IEnumerator> routine, IEnumerable<T> parameters)
		{
			if (routine != null && parameters != null)
			{
				var routines = new List<IEnumerator>();
				foreach (T parameter in parameters)
				{
					routines.Add(routine(parameter));
				}
				return CoroutineExtensions.QueueCoroutines(routines.ToArray());
			}
			return null;
		}

		/// <summary>
		/// Begins a coroutine
		/// </summary>
		/// <param name="coroutine">Coroutine type</param>
		public static Coroutine BeginCoroutine(IEnumerator coroutine)
		{
			return CoroutineExtensions.Instance.StartCoroutine(_BeginCoroutine(coroutine, null));
		}

		/// <summary>
		/// Begins a coroutine and invokes a callback after its completion
		/// </summary>
		/// <param name="coroutine">Coroutine type</param>
		/// <param name="callback">Action to execute on completion</param>
		public static Coroutine BeginCoroutine(IEnumerator coroutine, Action callback)
		{
			return CoroutineExtensions.Instance.StartCoroutine(_BeginCoroutine(coroutine, callback));
		}

		/// <summary>
		/// Invokes an action after the specified amount of seconds
		/// </summary>
		/// <param name="action">Action to be invoke</param>
		/// <param name="seconds">Seconds to wait before invocation</param>
		public static Coroutine Delay(Action action, float seconds)
		{
			return CoroutineExtensions.BeginCoroutine(CoroutineExtensions.Instance.DelayAction(action, seconds));
		}

		/// <summary>
		/// Invokes an action a single frame from the current frame
		/// </summary>
		/// <param name="action">Action to be invoke</param>
		public static Coroutine DelayOneFrame(Action action)
		{
			return CoroutineExtensions.BeginCoroutine(CoroutineExtensions.Instance.DelayActionOneFrame(action));
		}
		
		/// <summary>
		/// Ends all currently running coroutines
		/// </summary>
		public static void EndAllCoroutines()
		{
			CoroutineExtensions.Instance.StopAllCoroutines();
		}

		/// <summary>
		/// Executes an array of coroutines in parallel
		/// </summary>
		/// <param name="routines">Coroutines to be yielded in parallel sequence</param>
		public static Coroutine ParallelCoroutines(params IEnumerator[] routines)
		{
			CoroutineExtensions instance = CoroutineExtensions.Instance;
			return instance.StartCoroutine(instance.MakeParallels(routines));
		}

		/// <summary>
		/// Executes an array of coroutines one after the other
		/// </summary>
		/// <param name="routines">Coroutines to be yielded in a sequence</param>
		public static Coroutine QueueCoroutines(params IEnumerator[] routines)
		{
			CoroutineExtensions instance = CoroutineExtensions.Instance;
			return instance.StartCoroutine(instance.Combine(routines));
		}
		#endregion

		#region Protected Methods
		private static IEnumerator _BeginCoroutine(IEnumerator coroutine, Action callback)
		{
			yield return CoroutineExtensions.Instance.StartCoroutine(coroutine);
			if (callback != null) callback();
		}
		
		/// <summary>
		/// Combines an array of coroutines in a queue
		/// </summary>
		protected IEnumerator Combine(params IEnumerator[] routines)
		{
			if (routines != null)
			{
				foreach (IEnumerator routine in routines)
				{
					if (routine != null) yield return StartCoroutine(routine);
				}	
			}
		}

		/// <summary>
		/// Combines an array of coroutines as parallel
		/// </summary>
		protected IEnumerator MakeParallels(params IEnumerator[] routines)
		{
			if (routines != null)
			{
				int started = 0, completed = 0;			
				foreach (IEnumerator routine in routines)
				{
					if (routine != null)
					{
						started++;
						StartCoroutine(Combine(routine, GenerateCoroutine(() => completed++)));
					}
				}

				while (started > completed) yield return null;
			}
		}

		/// <summary>
		/// Delays an action by the specified amount of seconds
		/// </summary>
		/// <param name="action">Action to invoke</param>
		/// <param name="seconds">Seconds to wait before invocation</param>
		protected IEnumerator DelayAction(Action action, float seconds)
		{
			if (seconds > 0) yield return new WaitForSeconds(seconds);
			if (action != null) action();
		}

		/// <summary>
		/// Delays an action by one frame
		/// </summary>
		/// <param name="action">Action to invoke</param>
		protected IEnumerator DelayActionOneFrame(Action action)
		{
			yield return null;
			if (action != null) action();
		}

		/// <summary>
		/// Generates a coroutine used to invoke an Action
		/// </summary>
		/// <param name="action">Action to invoke</param>
		protected IEnumerator GenerateCoroutine(Action action)
		{
			if (action != null) action();
			yield break;
		}
		#endregion
	}
}
