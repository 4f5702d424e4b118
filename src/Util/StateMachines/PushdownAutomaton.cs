/*
 * Keeps a stack of states in which only the top one is active. Each transition other than None
 * calls OnExit on the current top, reshapes the stack according to its type, then calls OnEnter on
 * the new top. Any transition that OnEnter returns is run by calling ExecuteTransition again.
 * Update asks the top state for a transition each step and runs it. The constructor pushes the
 * initial state.
 */
using System;
using BRANOLIO.Util.Collections;

namespace BRANOLIO.Util.StateMachines
{
    public class PushdownAutomaton : IPushdownAutomaton
    {
        protected Stack<IPushdownAutomatonState> _states = new Stack<IPushdownAutomatonState>();

        public PushdownAutomaton(IPushdownAutomatonState initialState)
        {
            GoTo(PushdownAutomatonTransitionType.Push, initialState);
        }

        public void ClearHistory(IPushdownAutomatonState newState)
        {
            GoTo(PushdownAutomatonTransitionType.ClearHistory, newState);
        }

        public void ExecuteTransition(PushdownAutomatonTransition transition)
        {
            if (transition == null)
            {
                throw new ArgumentNullException("transition");
            }

            //If the transition is different than "None".
            if (transition.TransitionType != PushdownAutomatonTransitionType.None)
            {
                int statesCount = _states.Count;

                //If the transition is "Pop" and there aren't states in the stack.
                if (transition.TransitionType == PushdownAutomatonTransitionType.Pop && statesCount == 0)
                {
                    throw new IndexOutOfRangeException("There are no states in the stack.");
                }

                //Execute the "OnExit" method from the current state.
                if (statesCount > 0)
                {
                    // A Push also exits the state it covers. ClearHistory exits only the top
                    // state, not the states beneath it that are discarded.
                    _states.Peek().OnExit();
                }

                //Insert or replace the next state to the stack
                //depending on the transition.
                if (transition.TransitionType == PushdownAutomatonTransitionType.ClearHistory)
                {
                    _states.Clear();
                }
                else if (transition.TransitionType == PushdownAutomatonTransitionType.Replace ||
                    transition.TransitionType == PushdownAutomatonTransitionType.Pop)
                {
                    // With A under B, Pop exits B, leaves A on top and calls A.OnEnter again;
                    // Replace with C exits B and leaves A under C.
                    _states.Pop();
                }

                if (transition.TransitionType != PushdownAutomatonTransitionType.Pop)
                {
                    _states.Push(transition.NextState);
                }

                //Execute the "OnEnter" method from the next state,
                //and check if another transition is needed.
                PushdownAutomatonTransition newTransition = _states.Count > 0 ? _states.Peek().OnEnter() : null;

                // A Pop that empties the stack leaves no state to enter, so there is no follow-up.
                // Otherwise each follow-up returned by OnEnter nests another ExecuteTransition
                // call before this one returns.
                if (newTransition != null)
                {
                    if (newTransition.TransitionType != PushdownAutomatonTransitionType.None)
                    {
                        ExecuteTransition(newTransition);
                    }
                }
            }
        }

        public virtual void GoTo(PushdownAutomatonTransitionType transitionType, IPushdownAutomatonState nextState)
        {
            ExecuteTransition(new PushdownAutomatonTransition(transitionType, nextState));
        }

        public virtual void Update(float deltaTime)
        {
            PushdownAutomatonTransition transition = _states.Peek().OnUpdate(deltaTime);

            // A null or None transition from OnUpdate keeps the current state.
            if (transition != null)
            {
                if (transition.TransitionType != PushdownAutomatonTransitionType.None)
                {
                    ExecuteTransition(transition);
                }
            }
        }
    }
}
