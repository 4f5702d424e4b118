/*
 * Contract for a stack-based state machine: typed transitions to a target state, a history reset,
 * and time-step updates.
 */
namespace BRANOLIO.Util.StateMachines
{
    public interface IPushdownAutomaton
    {
        void ClearHistory(IPushdownAutomatonState newState);
        void ExecuteTransition(PushdownAutomatonTransition transition);
        void GoTo(PushdownAutomatonTransitionType transitionType, IPushdownAutomatonState nextState);
        void Update(float deltaTime);
    }
}
