/*
 * Checks the state machines, the logger, the text filters and the timer. One State class serves
 * both kinds of machine and records every enter and exit in a shared list, so each test compares
 * the call sequence that a run of transitions produces. The logger tests capture the console
 * through Output and compare the text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BRANOLIO.Util;
using BRANOLIO.Util.Logger;
using BRANOLIO.Util.StateMachines;
using UnityEngine;
using Xunit;

namespace BRANOLIO.Tests
{
	public class UtilTests : SceneTest
	{
		/// <summary>
		/// Serves both state interfaces. The two OnEnter methods are explicit because their return
		/// types differ, and Next, Enter and Transition choose what each machine is told to do
		/// next.
		/// </summary>
		private class State : IFiniteStateMachineState, IPushdownAutomatonState
		{
			public string Name;
			public List<string> Calls;
			public IFiniteStateMachineState Next;
			public Func<PushdownAutomatonTransition> Enter = () => null;
			public PushdownAutomatonTransition Transition;

			public State(string name, List<string> calls)
			{
				Name = name;
				Calls = calls;
			}

			public void OnExit()
			{
				Calls.Add("exit " + Name);
			}

			void IFiniteStateMachineState.OnEnter()
			{
				Calls.Add("enter " + Name);
			}

			PushdownAutomatonTransition IPushdownAutomatonState.OnEnter()
			{
				Calls.Add("enter " + Name);
				return Enter();
			}

			public IFiniteStateMachineState OnUpdate(float deltaTime)
			{
				return Next;
			}

			PushdownAutomatonTransition IPushdownAutomatonState.OnUpdate(float deltaTime)
			{
				return Transition;
			}
		}

		/// <summary>
		/// Swaps Console.Out for a StringWriter while the action runs and restores it even if the
		/// action throws. It also turns line breaks into "|" so the output can be compared in one
		/// string.
		/// </summary>
		private static string Output(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter writer = new StringWriter();
			Console.SetOut(writer);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return writer.ToString().Replace(Environment.NewLine, "|");
		}

		[Fact]
		public void FiniteStateMachineMovesToTheStateUpdateReturns()
		{
			List<string> calls = new List<string>();
			State a = new State("A", calls);
			State b = new State("B", calls);
			a.Next = b;

			FiniteStateMachine machine = new FiniteStateMachine(a);
			// The constructor already entered A. The first update moves to B, and the second
			// changes nothing because B.Next is null.
			machine.Update(0.1f);
			machine.Update(0.1f);
			machine.GoTo(a);

			Assert.Equal(new[] { "enter A", "exit A", "enter B", "exit B", "enter A" }, calls);
		}

		[Fact]
		public void PushdownAutomatonCarriesOutEachTransition()
		{
			List<string> calls = new List<string>();
			State a = new State("A", calls);
			State b = new State("B", calls);
			State c = new State("C", calls);

			// The steps run as follows: Push stacks A under B, going back returns to A,
			// ReplaceState swaps A for C, GoToState moves on to B, and ClearHistory restarts from
			// A.
			PushdownAutomaton automaton = new PushdownAutomaton(a);
			automaton.GoTo(PushdownAutomatonTransitionType.Push, b);
			automaton.ExecuteTransition(PushdownAutomatonTransition.BackToPreviousState);
			automaton.ExecuteTransition(PushdownAutomatonTransition.ReplaceState(c));
			automaton.ExecuteTransition(PushdownAutomatonTransition.GoToState(b));
			automaton.ClearHistory(a);
			// After ClearHistory, going back exits A and enters nothing, and one more step back
			// throws IndexOutOfRangeException.
			automaton.ExecuteTransition(PushdownAutomatonTransition.BackToPreviousState);

			Assert.Equal(new[] { "enter A", "exit A", "enter B", "exit B", "enter A", "exit A", "enter C",
				"exit C", "enter B", "exit B", "enter A", "exit A" }, calls);
			Assert.Throws<IndexOutOfRangeException>(() => automaton.ExecuteTransition(PushdownAutomatonTransition.BackToPreviousState));
		}

		[Fact]
		public void PushdownAutomatonFollowsTransitionsFromEnterAndUpdate()
		{
			List<string> calls = new List<string>();
			State a = new State("A", calls);
			State b = new State("B", calls) { Enter = () => PushdownAutomatonTransition.BackToPreviousState };
			State c = new State("C", calls) { Transition = PushdownAutomatonTransition.None };
			a.Transition = PushdownAutomatonTransition.ReplaceState(c);

			PushdownAutomaton automaton = new PushdownAutomaton(a);
			// B's OnEnter returns BackToPreviousState, which is carried out at once, so the push
			// ends back in A. A's update then replaces A with C, and C's None keeps C.
			automaton.GoTo(PushdownAutomatonTransitionType.Push, b);
			automaton.Update(0.1f);
			automaton.Update(0.1f);

			Assert.Equal(new[] { "enter A", "exit A", "enter B", "exit B", "enter A", "exit A", "enter C" }, calls);
		}

		[Fact]
		public void PushdownAutomatonTransitionChecksItsState()
		{
			State state = new State("A", new List<string>());

			// Push, ReplaceState and ClearHistory need a state, while None and Pop refuse one, and
			// executing a null transition throws ArgumentNullException.
			Assert.Throws<ArgumentException>(() => new PushdownAutomatonTransition(PushdownAutomatonTransitionType.Push, null));
			Assert.Throws<ArgumentException>(() => PushdownAutomatonTransition.ReplaceState(null));
			Assert.Throws<ArgumentException>(() => PushdownAutomatonTransition.ClearHistory(null));
			Assert.Throws<ArgumentException>(() => new PushdownAutomatonTransition(PushdownAutomatonTransitionType.None, state));
			Assert.Throws<ArgumentException>(() => new PushdownAutomatonTransition(PushdownAutomatonTransitionType.Pop, state));
			Assert.Throws<ArgumentNullException>(() => new PushdownAutomaton(state).ExecuteTransition(null));
		}

		[Fact]
		public void LogSendsEachSeverityOnAtTheLevelToItsDebugCall()
		{
			Log log = new Log();
			Dictionary<LogLevel, string> expected = new Dictionary<LogLevel, string>
			{
				{ LogLevel.All, "" },
				{ LogLevel.None, "" },
				{ LogLevel.Debug, "Log: d|" },
				{ LogLevel.Info, "Log: d|Log: i|" },
				{ LogLevel.Warn, "Log: d|Log: i|Warning: w|" },
				{ LogLevel.Error, "Log: d|Log: i|Warning: w|Error: e|" },
				{ LogLevel.Fatal, "Log: d|Log: i|Warning: w|Error: e|Error: f|" },
			};

			// Each level prints the messages up to and including its own severity. Fatal shares
			// the "Error:" prefix, and All prints nothing, like None.
			foreach (KeyValuePair<LogLevel, string> pair in expected)
			{
				log.logLevel = pair.Key;
				Assert.Equal(pair.Value, Output(() =>
				{
					log.Debug("d");
					log.Info("i");
					log.Warn("w");
					log.Error("e");
					log.Fatal("f");
				}));
			}
		}

		[Fact]
		public void LogFormatsMessagesAndExceptions()
		{
			Log log = new Log(LogLevel.Fatal);

			string output = Output(() =>
			{
				log.InfoFormat("{0}-{1}", 1, "x");
				// The format provider sets the decimal separator, so 1.5 prints as "1,5".
				log.FatalFormat(new NumberFormatInfo { NumberDecimalSeparator = "," }, "{0}", 1.5);
				log.Warn("failed", new InvalidOperationException("boom"));
				log.Error(null, new InvalidOperationException("bad"));
			});

			// A message with an exception is followed by a blank line and then the exception text,
			// while a null message leaves only the exception text. The second Replace also turns
			// lone "\n" breaks into "|".
			Assert.Equal("Log: 1-x|Error: 1,5|Warning: failed||System.InvalidOperationException: boom|"
				+ "Error: System.InvalidOperationException: bad|", output.Replace("\n", "|"));
		}

		[Fact]
		public void FilterMethodMatchesText()
		{
			Assert.True(FilterMethod.Contains.Matches("player", "lay"));
			Assert.False(FilterMethod.Contains.Matches("player", "yal"));
			Assert.True(FilterMethod.StartsWith.Matches("player", "pl"));
			Assert.False(FilterMethod.StartsWith.Matches("player", "er"));
			Assert.True(FilterMethod.EndsWith.Matches("player", "er"));
			Assert.False(FilterMethod.EndsWith.Matches("player", "pl"));
			// EndsWith treats a null filter as a match.
			Assert.True(FilterMethod.EndsWith.Matches("player", null));
		}

		[Fact]
		public void TimerFollowsTheClockEachFrame()
		{
			// One 0.5-second frame runs before the timer exists. The new timer reports that time
			// and then follows the next 0.25-second frame to 0.75.
			Host.RunFrame(0.5f);

			Timer timer = Timer.Create();
			Assert.Equal(0.5f, timer.TimeSinceStartup);
			Host.RunFrame(0.25f);
			Assert.Equal(0.75f, timer.TimeSinceStartup);
			Assert.Equal("Timer", timer.gameObject.name);
		}
	}
}
