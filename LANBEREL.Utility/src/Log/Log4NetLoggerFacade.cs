/*
 * Adapts Prism's ILoggerFacade to a log4net logger, and finds the log folder from the first
 * rolling file appender.
 */
using System.IO;
using System.Linq;
using log4net.Appender;
using log4net.Repository;
using LANBEREL.Utility.Log.Log4Net;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Utility.Log
{
	public class Log4NetLoggerFacade : ILoggerFacade, ILogInfo
	{
		protected readonly ILog m_Logger = Logger.GetLog(typeof(Log4NetLoggerFacade));

		#region ILoggerFacade Members

		public void Log(string message, Category category, Priority priority)
		{
			// Priority is ignored, Exception goes to Error, and any category outside the four
			// listed writes nothing.
			switch (category)
			{
				case Category.Debug:
					m_Logger.Debug(message);
					break;
				case Category.Warn:
					m_Logger.Warn(message);
					break;
				case Category.Exception:
					m_Logger.Error(message);
					break;
				case Category.Info:
					m_Logger.Info(message);
					break;
			}
		}

		public string GetPathToLogs()
		{
			// Stays empty when the repository has no RollingFileAppender, and otherwise is the
			// directory part of that appender's file path.
			string path = string.Empty;
			var fileAppender = Logger.Repository.GetAppenders().OfType<RollingFileAppender>().FirstOrDefault();
			if (!ReferenceEquals(fileAppender, null))
				path = Path.GetDirectoryName(fileAppender.File);
			return path;
		}

		#endregion
	}
}
