/*
 * Exposes elapsed time since startup as a float, behind an interface.
 */
namespace BRANOLIO.Util
{
    public interface ITimer
    {
        float TimeSinceStartup { get; }
    }
}
