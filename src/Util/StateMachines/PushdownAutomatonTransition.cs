/*
 * Immutable description of one stack-machine step: a transition type plus the state it targets.
 * The constructor enforces which types need a state, and the static fields and factory methods
 * supply ready-made or checked instances for each kind.
 */
using System;

namespace BRANOLIO.Util.StateMachines
{
    public class PushdownAutomatonTransition
    {
        /// <summary>
        /// Both shared instances can be reused by any caller, because their properties have private
        /// setters and nothing changes them after construction.
        /// </summary>
        public static readonly PushdownAutomatonTransition None = new PushdownAutomatonTransition(PushdownAutomatonTransitionType.None, null);
        /// <summary>
        /// A Pop carries no state: the automaton removes the top and re-enters the state below.
        /// </summary>
        public static readonly PushdownAutomatonTransition BackToPreviousState = new PushdownAutomatonTransition(PushdownAutomatonTransitionType.Pop, null);

        public PushdownAutomatonTransitionType TransitionType { get; private set; }
        public IPushdownAutomatonState NextState { get; private set; }

        public PushdownAutomatonTransition(PushdownAutomatonTransitionType transitionType, IPushdownAutomatonState nextState)
        {
            // Push, Replace and ClearHistory need a target to place on the stack, while None and
            // Pop must have none. For example, passing a state with Pop throws ArgumentException
            // instead of ignoring the state.
            if (nextState == null)
            {
                if (transitionType == PushdownAutomatonTransitionType.Push)
                {
                    throw new ArgumentException("If \"transitionType\" is \"Push\", \"nextState\" can't be null.");
                }

                if (transitionType == PushdownAutomatonTransitionType.Replace)
                {
                    throw new ArgumentException("If \"transitionType\" is \"Replace\", \"nextState\" can't be null.");
                }

                if (transitionType == PushdownAutomatonTransitionType.ClearHistory)
                {
                    throw new ArgumentException("If \"transitionType\" is \"ClearHistory\", \"nextState\" can't be null.");
                }
            }
            else
            {
                if (transitionType == PushdownAutomatonTransitionType.None)
                {
                    throw new ArgumentException("If \"transitionType\" is \"None\", \"nextState\" must be null.");
                }

                if (transitionType == PushdownAutomatonTransitionType.Pop)
                {
                    throw new ArgumentException("If \"transitionType\" is \"Pop\", \"nextState\" must be null.");
                }
            }

            TransitionType = transitionType;
            NextState = nextState;
        }

        public static PushdownAutomatonTransition ClearHistory(IPushdownAutomatonState newState)
        {
            return new PushdownAutomatonTransition(PushdownAutomatonTransitionType.ClearHistory, newState);
        }

        /// <summary>
        /// This builds a Push, so the current state stays underneath and becomes active again after
        /// a later Pop.
        /// </summary>
        public static PushdownAutomatonTransition GoToState(IPushdownAutomatonState newState)
        {
            return new PushdownAutomatonTransition(PushdownAutomatonTransitionType.Push, newState);
        }

        public static PushdownAutomatonTransition ReplaceState(IPushdownAutomatonState newState)
        {
            return new PushdownAutomatonTransition(PushdownAutomatonTransitionType.Replace, newState);
        }
    }
}
