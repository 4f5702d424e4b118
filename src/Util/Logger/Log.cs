/*
 * Routes log messages to the Unity console by severity, with a LogLevel threshold deciding which
 * severities are written. Setting the level resolves one delegate per severity up front: either a
 * UnityEngine.Debug method or a do-nothing action. Each logging call then just invokes its stored
 * delegate, with no level test. Debug and Info both go to Debug.Log, Warn goes to LogWarning, and
 * Error and Fatal both go to LogError.
 */
using System;
using BRANOLIO.Extensions.System;

namespace BRANOLIO.Util.Logger
{
    public class Log : ILog
    {
        /// <summary>
        /// Read through logLevel. Writing this field directly would leave the five delegates out of
        /// step with it.
        /// </summary>
        protected LogLevel _logLevel;

        protected Action<object> _debug;
        protected Action<object> _info;
        protected Action<object> _warn;
        protected Action<object> _error;
        protected Action<object> _fatal;

        /// <summary>
        /// Field initializers run before the constructor body, so this is ready when the
        /// constructor assigns the level.
        /// </summary>
        protected readonly Action<object> _noAction = (obj) => { };

        /// <summary>
        /// The level goes through the property setter so that every delegate is built before the
        /// first log call.
        /// </summary>
        public Log(LogLevel logLevel = LogLevel.Error)
        {
            this.logLevel = logLevel;
        }

        #region ILog Members

        public LogLevel logLevel
        {
            set
            {
                _logLevel = value;
                // A severity is on when the current level compares greater than or equal to it.
                // Raising the level therefore turns on every severity whose enum value is at or
                // below it.
                _debug    = IsDebugEnabled ? UnityEngine.Debug.Log : _noAction;
                _info     = IsInfoEnabled ? UnityEngine.Debug.Log : _noAction;
                _warn     = IsWarnEnabled ? UnityEngine.Debug.LogWarning : _noAction;
                _error    = IsErrorEnabled ? UnityEngine.Debug.LogError : _noAction;
                _fatal    = IsFatalEnabled ? UnityEngine.Debug.LogError : _noAction;
            }
            get
            {
                return _logLevel;
            }
        }

        public bool IsDebugEnabled => logLevel >= LogLevel.Debug;

        public bool IsInfoEnabled => logLevel >= LogLevel.Info;

        public bool IsWarnEnabled => logLevel >= LogLevel.Warn;

        public bool IsErrorEnabled => logLevel >= LogLevel.Error;

        public bool IsFatalEnabled => logLevel >= LogLevel.Fatal;


        public void Debug(object message)
        {
            _debug(message);
        }

        public void Info(object message)
        {
            _info(message);
        }

        public void Warn(object message)
        {
            _warn(message);
        }

        public void Error(object message)
        {
            _error(message);
        }

        public void Fatal(object message)
        {
            _fatal(message);
        }

        /// <summary>
        /// The exception text is joined to the message before the delegate runs, so this work is
        /// done even when the severity is off.
        /// </summary>
        public void Debug(object message, Exception e)
        {
            _debug(GenerateLogMessage(message, e));
        }

        public void Info(object message, Exception e)
        {
            _info(GenerateLogMessage(message, e));
        }

        public void Warn(object message, Exception e)
        {
            _warn(GenerateLogMessage(message, e));
        }

        public void Error(object message, Exception e)
        {
            _error(GenerateLogMessage(message, e));
        }

        public void Fatal(object message, Exception e)
        {
            _fatal(GenerateLogMessage(message, e));
        }

        /// <summary>
        /// string.Format runs before the delegate is called. A disabled severity still pays for
        /// formatting and still throws on a bad format string.
        /// </summary>
        public void DebugFormat(string format, params object[] args)
        {
            _debug(string.Format(format, args));
        }

        public void InfoFormat(string format, params object[] args)
        {
            _info(string.Format(format, args));
        }

        public void WarnFormat(string format, params object[] args)
        {
            _warn(string.Format(format, args));
        }

        public void ErrorFormat(string format, params object[] args)
        {
            _error(string.Format(format, args));
        }

        public void FatalFormat(string format, params object[] args)
        {
            _fatal(string.Format(format, args));
        }

        public void DebugFormat(IFormatProvider provider, string format, params object[] args)
        {
            _debug(string.Format(provider, format, args));
        }

        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            _info(string.Format(provider, format, args));
        }

        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            _warn(string.Format(provider, format, args));
        }

        public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
        {
            _error(string.Format(provider, format, args));
        }

        public void FatalFormat(IFormatProvider provider, string format, params object[] args)
        {
            _fatal(string.Format(provider, format, args));
        }

        #endregion

        protected string GenerateLogMessage(object message, Exception e)
        {
            // Example: message "Load failed" with exception text "X" gives "Load failed\n\nX". A
            // null or empty message gives just "X", and empty exception text gives just the
            // message.
            var msg      = message == null ? string.Empty : message.ToString();
            var exceptionLog = e.GenerateLog();
            return msg + (string.IsNullOrEmpty(msg) || string.IsNullOrEmpty(exceptionLog) ? string.Empty : "\n\n") + exceptionLog;
        }
    }
}
