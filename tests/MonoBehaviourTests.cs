/*
 * Checks the static events that MonoBehaviourExtensions relays from frame and application
 * messages, the CoroutineExtensions helpers, the MonoBehaviourSingleton lifecycle and
 * MonoBehaviourDataHolder instantiation. Host.RunFrame advances frames and
 * Host.SendApplicationMessage sends messages, so each assert shows which frame or message a
 * callback followed. Handlers are removed from the static events before the asserts.
 */
using System.Collections;
using System.Collections.Generic;
using BRANOLIO.Extensions.UnityEngine;
using UnityEngine;
using Xunit;

namespace BRANOLIO.Tests
{
	public class MonoBehaviourTests : SceneTest
	{
		/// <summary>
		/// Counts its Init and OnExit calls, so the test can see that each hook ran once.
		/// </summary>
		public class Manager : MonoBehaviourSingleton<Manager>
		{
			public int Inits, Exits;

			protected override void Init()
			{
				Inits++;
			}

			protected override void OnExit()
			{
				Exits++;
			}
		}

		public class Label : MonoBehaviourDataHolder<string>
		{
		}

		/// <summary>
		/// Yields the given number of frames and only then logs, so the log order tells which
		/// routine finished first.
		/// </summary>
		private static IEnumerator Frames(List<string> log, string name, int frames)
		{
			for (int i = 0; i < frames; i++) yield return null;
			log.Add(name);
		}

		[Fact]
		public void FrameEventsReceiveDeltaTimesUntilRemoved()
		{
			List<string> log = new List<string>();
			MonoBehaviourExtensions.UpdateHandler update = dt => log.Add("update " + dt);
			MonoBehaviourExtensions.FixedUpdateHandler fixedUpdate = dt => log.Add("fixed " + dt);
			MonoBehaviourExtensions.LateUpdateHandler lateUpdate = dt => log.Add("late " + dt);
			MonoBehaviourExtensions.OnUpdate += update;
			MonoBehaviourExtensions.OnFixedUpdate += fixedUpdate;
			MonoBehaviourExtensions.OnLateUpdate += lateUpdate;
			// A second MonoBehaviourExtensions is added, yet the expected log has one entry per
			// event, so events are not dispatched twice.
			new GameObject("Copy").AddComponent<MonoBehaviourExtensions>();

			Host.RunFrame(0.25f);
			MonoBehaviourExtensions.OnUpdate -= update;
			MonoBehaviourExtensions.OnFixedUpdate -= fixedUpdate;
			MonoBehaviourExtensions.OnLateUpdate -= lateUpdate;
			Host.RunFrame(0.5f);

			// The order is fixed, then update, then late. Fixed gets Time.fixedDeltaTime and the
			// others get the frame's 0.25. The 0.5 frame run after unsubscribing adds nothing.
			Assert.Equal(new[] { "fixed " + Time.fixedDeltaTime, "update " + 0.25f, "late " + 0.25f }, log);
		}

		[Fact]
		public void ApplicationEventsReachTheirHandlers()
		{
			List<string> log = new List<string>();
			MonoBehaviourExtensions.ApplicationFocusHandler focus = f => log.Add("focus " + f);
			MonoBehaviourExtensions.ApplicationPauseHandler pause = p => log.Add("pause " + p);
			MonoBehaviourExtensions.LevelWasLoadedHandler level = l => log.Add("level " + l);
			MonoBehaviourExtensions.ApplicationQuitHandler quit = () => log.Add("quit");
			MonoBehaviourExtensions.OnApplicationFocusEvent += focus;
			MonoBehaviourExtensions.OnApplicationPauseEvent += pause;
			MonoBehaviourExtensions.OnLevelWasLoadedEvent += level;
			MonoBehaviourExtensions.OnApplicationQuitEvent += quit;

			Host.SendApplicationMessage("OnApplicationFocus", false);
			Host.SendApplicationMessage("OnApplicationPause", true);
			Host.SendApplicationMessage("OnLevelWasLoaded", 3);
			Host.SendApplicationMessage("OnApplicationQuit");
			MonoBehaviourExtensions.OnApplicationFocusEvent -= focus;
			MonoBehaviourExtensions.OnApplicationPauseEvent -= pause;
			MonoBehaviourExtensions.OnLevelWasLoadedEvent -= level;
			MonoBehaviourExtensions.OnApplicationQuitEvent -= quit;

			Assert.Equal(new[] { "focus False", "pause True", "level 3", "quit" }, log);
			// Exactly one MonoBehaviourExtensions remains in the scene after the four messages.
			Assert.Single(Object.FindObjectsOfType(typeof(MonoBehaviourExtensions)));
		}

		[Fact]
		public void BeginCoroutineCallsBackAfterTheRoutineEnds()
		{
			List<string> log = new List<string>();

			// Frames with 2 needs two frames. After the first the log is still empty; after the
			// second the routine logs and then the callback runs.
			CoroutineExtensions.BeginCoroutine(Frames(log, "routine", 2), () => log.Add("callback"));
			Host.RunFrame(0.25f);
			Assert.Empty(log);
			Host.RunFrame(0.25f);

			Assert.Equal(new[] { "routine", "callback" }, log);
		}

		[Fact]
		public void DelayWaitsItsSecondsAndDelayOneFrameOneFrame()
		{
			List<string> log = new List<string>();

			// After one 0.25 frame, only the one-frame delay has fired. The 0.5 second delay fires
			// once a second frame brings the total to 0.5.
			CoroutineExtensions.Delay(() => log.Add("delay"), 0.5f);
			CoroutineExtensions.DelayOneFrame(() => log.Add("frame"));
			Assert.Empty(log);
			Host.RunFrame(0.25f);
			Assert.Equal(new[] { "frame" }, log);
			Host.RunFrame(0.25f);

			Assert.Equal(new[] { "frame", "delay" }, log);
		}

		[Fact]
		public void ParallelEndsWithTheSlowestAndQueueRunsInTurn()
		{
			List<string> log = new List<string>();
			IEnumerator Both(Coroutine parallel)
			{
				yield return parallel;
				log.Add("parallel done");
			}

			// ApplyInParallel runs Frames for 3 and 1 together, and ApplySequentially runs 2 then
			// 1. The log shows the 1-frame parallel item first and q2 before q1. The waiting
			// routine resumes only after p3, the slowest item.
			CoroutineExtensions.BeginCoroutine(Both(CoroutineExtensions.ApplyInParallel(n => Frames(log, "p" + n, n), new[] { 3, 1 })));
			CoroutineExtensions.ApplySequentially(n => Frames(log, "q" + n, n), new[] { 2, 1 });
			for (int i = 0; i < 4; i++) Host.RunFrame(0.25f);

			Assert.Equal(new[] { "p1", "q2", "p3", "q1", "parallel done" }, log);
			// A null function or a null item list gives a null Coroutine.
			Assert.Null(CoroutineExtensions.ApplyInParallel<int>(null, new[] { 1 }));
			Assert.Null(CoroutineExtensions.ApplySequentially<int>(n => null, null));
		}

		[Fact]
		public void EndAllCoroutinesStopsWhatRuns()
		{
			List<string> log = new List<string>();
			CoroutineExtensions.BeginCoroutine(Frames(log, "routine", 1), () => log.Add("callback"));

			// Ended before any frame runs, so neither the routine nor its callback logs.
			CoroutineExtensions.EndAllCoroutines();
			Host.RunFrame(0.25f);

			Assert.Empty(log);
		}

		[Fact]
		public void SingletonIsCreatedOnceAndFoundAfterQuit()
		{
			Manager manager = Manager.Instance;
			// The second Manager is destroyed at once, so copy compares equal to null through
			// Unity's ==. Only one Manager exists, and Init ran once.
			Manager copy = new GameObject("Copy").AddComponent<Manager>();

			Assert.Same(manager, Manager.Instance);
			Assert.Equal(1, manager.Inits);
			Assert.True(copy == null);
			Assert.Single(Object.FindObjectsOfType(typeof(Manager)));
			// Quit runs OnExit once, and Instance still gives the same object afterwards.
			Host.SendApplicationMessage("OnApplicationQuit");
			Assert.Equal(1, manager.Exits);
			Assert.Same(manager, Manager.Instance);
		}

		[Fact]
		public void DataHolderHoldsDataAtLocalTransformUntilDestroyed()
		{
			Transform parent = new GameObject("Parent").transform;
			parent.position = new Vector3(5f, 0f, 0f);
			Quaternion rotation = Quaternion.AngleAxis(90f, new Vector3(0f, 1f, 0f));

			// The data goes to Data and the pose is local to the parent. Without a parent, the
			// holder sits at the root.
			Label child = Label.Instantiate<Label>("child", parent, Vector3.one, rotation, new Vector3(2f, 2f, 2f));
			Label root = Label.Instantiate<Label>("root");

			Assert.Equal("child", child.Data);
			Assert.Same(parent, child.transform.parent);
			Assert.Equal(Vector3.one, child.transform.localPosition);
			Assert.Equal(rotation, child.transform.localRotation);
			Assert.Equal(new Vector3(2f, 2f, 2f), child.transform.localScale);
			Assert.Equal("root", root.Data);
			Assert.Null(root.transform.parent);
			child.Destroy();
			// Destroy is deferred, so the holder still exists until the next frame runs.
			Assert.True(child != null);
			Host.RunFrame(0.25f);
			Assert.True(child.gameObject == null);
		}
	}
}
