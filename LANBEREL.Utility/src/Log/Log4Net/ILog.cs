using System;
using System.Collections;

namespace LANBEREL.Utility.Log.Log4Net
{
    /// <summary>
    /// Log of one source (type). Wraps a log4net logger.
    /// </summary>
    public interface ILog
    {
        void Trace(object message);

        /// <summary>
        /// Writes the formatted text at Trace level; the arguments also go with the event as
        /// properties "0", "1", ... for appenders that take data.
        /// </summary>
        void TraceFormat(string format, params object[] args);

        void Debug(object message);

        void Info(object message);

        void Warn(object message);

        void Error(object message);

        void Error(object message, Exception exception);

        /// <summary>
        /// Writes an error with named properties attached to the event.
        /// </summary>
        void ErrorParams(object message, Exception exception, params DictionaryEntry[] properties);
    }
}
