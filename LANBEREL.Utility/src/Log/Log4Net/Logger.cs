using System;
using log4net;
using log4net.Repository;
using LANBEREL.Utility.Log.Log4Net.Primitives;

namespace LANBEREL.Utility.Log.Log4Net
{
    /// <summary>
    /// Entry point to the application's log4net logging.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// The log of the given type.
        /// </summary>
        public static ILog GetLog(Type type)
        {
            return new Log4NetLog(LogManager.GetLogger(type).Logger);
        }

        /// <summary>
        /// The log of the given name.
        /// </summary>
        public static ILog GetLog(string name)
        {
            return new Log4NetLog(LogManager.GetLogger(typeof(Logger).Assembly, name).Logger);
        }

        /// <summary>
        /// The log4net repository of the application.
        /// </summary>
        public static ILoggerRepository Repository
        {
            get { return LogManager.GetRepository(); }
        }

        /// <summary>
        /// True once log4net has been configured.
        /// </summary>
        public static bool Configured
        {
            get { return Repository.Configured; }
        }

        /// <summary>
        /// The levels the repository knows.
        /// </summary>
        public static LogLevelCollection Levels
        {
            get { return new LogLevelCollection(Repository.LevelMap.AllLevels); }
        }

        /// <summary>
        /// The highest level the repository knows.
        /// </summary>
        public static LogLevelInfo MaxLevel
        {
            get { return Levels.FindBelow(int.MaxValue); }
        }
    }
}
