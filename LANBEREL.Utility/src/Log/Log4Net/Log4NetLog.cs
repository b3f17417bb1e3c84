/*
 * Adapts the ILog methods to a log4net ILogger. Every call goes through Write, which returns early
 * when the level is disabled. Otherwise it builds a LoggingEvent, copies any extra properties onto
 * it and logs it.
 */
using System;
using System.Collections;
using System.Globalization;
using log4net.Core;

namespace LANBEREL.Utility.Log.Log4Net
{
    /// <summary>
    /// <see cref="ILog"/> over a log4net logger.
    /// </summary>
    internal sealed class Log4NetLog : ILog
    {
        /// <summary>
        /// Passed as the stack boundary type, so log4net's caller location points at the code that
        /// calls this wrapper, not at the wrapper itself.
        /// </summary>
        private static readonly Type DeclaringType = typeof(Log4NetLog);
        private readonly ILogger _logger;

        public Log4NetLog(ILogger logger)
        {
            _logger = logger;
        }

        public void Trace(object message)
        {
            Write(Level.Trace, message, null, null);
        }

        public void TraceFormat(string format, params object[] args)
        {
            // Checked before formatting, so a disabled trace level costs no string.Format call.
            if (!_logger.IsEnabledFor(Level.Trace))
                return;
            // Each argument is also stored as a property keyed by its index: args ("a", 5) give
            // "0"="a" and "1"=5. Null args yield no properties and format with an empty array.
            var properties = new DictionaryEntry[args == null ? 0 : args.Length];
            for (var i = 0; i < properties.Length; i++)
                properties[i] = new DictionaryEntry(i.ToString(CultureInfo.InvariantCulture), args[i]);
            Write(Level.Trace, string.Format(CultureInfo.CurrentCulture, format, args ?? new object[0]), null, properties);
        }

        public void Debug(object message)
        {
            Write(Level.Debug, message, null, null);
        }

        public void Info(object message)
        {
            Write(Level.Info, message, null, null);
        }

        public void Warn(object message)
        {
            Write(Level.Warn, message, null, null);
        }

        public void Error(object message)
        {
            Write(Level.Error, message, null, null);
        }

        public void Error(object message, Exception exception)
        {
            Write(Level.Error, message, exception, null);
        }

        public void ErrorParams(object message, Exception exception, params DictionaryEntry[] properties)
        {
            Write(Level.Error, message, exception, properties);
        }

        private void Write(Level level, object message, Exception exception, DictionaryEntry[] properties)
        {
            if (!_logger.IsEnabledFor(level))
                return;
            var loggingEvent = new LoggingEvent(DeclaringType, _logger.Repository, _logger.Name, level, message, exception);
            if (properties != null)
            {
                foreach (var property in properties)
                    loggingEvent.Properties[Convert.ToString(property.Key, CultureInfo.InvariantCulture)] = property.Value;
            }
            _logger.Log(loggingEvent);
        }
    }
}
