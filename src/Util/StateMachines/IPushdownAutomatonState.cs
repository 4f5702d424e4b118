/*
 * State hooks for the stack machine; entering or updating may return a follow-up transition.
 */
namespace BRANOLIO.Util.StateMachines
{
    public interface IPushdownAutomatonState
    {
        PushdownAutomatonTransition OnEnter();
        void OnExit();
        PushdownAutomatonTransition OnUpdate(float deltaTime);
    }
}
