/*
 * Declares a logging contract with five severities, debug through fatal, each with a flag telling
 * whether it is enabled. Each severity has four ways to write: a message object, a message with an
 * exception, a format string with arguments, and a format string with a format provider. A
 * readable and settable LogLevel property holds the logger's level.
 */
using System;

namespace BRANOLIO.Util.Logger
{
    public interface ILog
    {
        LogLevel logLevel { get; set; }

        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }

        void Debug(object message);
        void Info(object message);
        void Warn(object message);
        void Error(object message);
        void Fatal(object message);

        void Debug(object message, Exception e);
        void Info(object message, Exception e);
        void Warn(object message, Exception e);
        void Error(object message, Exception e);
        void Fatal(object message, Exception e);

        void DebugFormat(string format, params object[] args);
        void InfoFormat(string format, params object[] args);
        void WarnFormat(string format, params object[] args);
        void ErrorFormat(string format, params object[] args);
        void FatalFormat(string format, params object[] args);

        void DebugFormat(IFormatProvider provider, string format, params object[] args);
        void InfoFormat(IFormatProvider provider, string format, params object[] args);
        void WarnFormat(IFormatProvider provider, string format, params object[] args);
        void ErrorFormat(IFormatProvider provider, string format, params object[] args);
        void FatalFormat(IFormatProvider provider, string format, params object[] args);
    }
}
