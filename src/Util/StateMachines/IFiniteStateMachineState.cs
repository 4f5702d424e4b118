/*
 * State hooks; OnUpdate returns the next state, or null to stay.
 */
namespace BRANOLIO.Util.StateMachines
{
    public interface IFiniteStateMachineState
    {
        void OnEnter();
        void OnExit();
        IFiniteStateMachineState OnUpdate(float deltaTime);
    }
}
