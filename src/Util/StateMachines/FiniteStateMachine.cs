/*
 * Runs one current state at a time. GoTo calls OnExit on the old state before OnEnter on the new
 * one, and Update adopts the state that OnUpdate returns, with null meaning stay. A null initial
 * state throws.
 */
using System;

namespace BRANOLIO.Util.StateMachines {
    public class FiniteStateMachine : IFiniteStateMachine
	{
        protected IFiniteStateMachineState _state;

        public FiniteStateMachine(IFiniteStateMachineState initialState)
		{
			GoTo(initialState);
		}

        public virtual void GoTo(IFiniteStateMachineState state)
		{
            if (state == null)
            {
                throw new ArgumentNullException("state");
            }

            if (_state != null)
            {
                _state.OnExit();
            }

            _state = state;
            state.OnEnter();
        }

        public virtual void Update(float deltaTime)
        {
            IFiniteStateMachineState nextState = _state.OnUpdate(deltaTime);

            if (nextState != null)
            {
                GoTo(nextState);
            }
        }
    }
}
