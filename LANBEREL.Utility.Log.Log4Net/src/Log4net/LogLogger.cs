using System;
using log4net.Util;

namespace LANBEREL.Utility.Log4net.Primitives
{
    /// <summary>
    /// Messages about the logging itself; they go to log4net's internal log.
    /// </summary>
    internal static class LogLogger
    {
        public static void Info(string message)
        {
            LogLog.Debug(typeof(LogLogger), message);
        }

        public static void Error(string message, Exception exception)
        {
            LogLog.Error(typeof(LogLogger), message, exception);
        }
    }
}
