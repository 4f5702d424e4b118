/*
 * Contract for a machine that switches states and advances them each update.
 */
namespace BRANOLIO.Util.StateMachines
{
    public interface IFiniteStateMachine
    {
        void GoTo(IFiniteStateMachineState state);
        void Update(float deltaTime);
    }
}
