/*
 * Log severities as distinct bit values; All is -1, which has every bit set.
 */
namespace BRANOLIO.Util.Logger
{
    public enum LogLevel
    {
        All = -1,
        None = 0,
        Debug = 1,
        Info = 2,
        Warn = 4,
        Error = 8,
        Fatal = 16
    }
}
