/*
 * Kinds of stack transition: none, push, pop, replace the top, or clear and push.
 */
namespace BRANOLIO.Util.StateMachines
{
    public enum PushdownAutomatonTransitionType
    {
        None,
        Push,
        Pop,
        Replace,
        ClearHistory
    }
}
