/*
 * Builds an editable snapshot of the log4net setup from Logger.Repository: appenders, the
 * appenders loggers may use, and loggers with their levels and attached appenders. It writes that
 * snapshot back either to the live hierarchy (Apply) or to a LogProfile configuration section in
 * per-user files (ProfileSave). ProfileLoad reads that section and applies it straight to the
 * hierarchy, or seeds an empty section from the default snapshot. The static default instance is
 * built lazily, and DefaultManager hands out clones of it. Loading, applying and the profile
 * operations do nothing when Logger is not configured.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.IO;
using System.Reflection;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Log.Log4Net.Appenders;
using LANBEREL.Utility.Log4net.Primitives;
using log4net.Repository;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using log4net.Layout;

namespace LANBEREL.Utility.Log.Log4Net.Primitives
{
    public sealed class LogSettingsManager : ICloneable
    {
        #region Static members

        /// <summary>
        /// Lazily created default snapshot. DefaultManager and ProfileLoad use it, and it is never
        /// returned directly.
        /// </summary>
        private static LogSettingsManager def;
        /// <summary>
        /// Logger name that ApplyLog4Net maps to hierarchy.Root, and that the load-time sort places
        /// first.
        /// </summary>
        public const string RootAppenderName = "root";

        /// <summary>
        /// Manager объекта, использующийся по умолчанию
        /// </summary>
        public static LogSettingsManager DefaultManager
        {
            get
            {
                if (def == null)
                    def = new LogSettingsManager();
                // Each access returns a new manager built by Clone, never def itself.
                return def.Clone();
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Every appender found, including those nested inside an AppenderFactory. Apply and
        /// ProfileSave walk this list.
        /// </summary>
        private IList<AppenderInfo> appenders = new List<AppenderInfo>();
        /// <summary>
        /// Top-level appenders only, with a factory counting as one entry. Each loaded LoggerInfo
        /// gets one LoggerAppenderInfo per entry here.
        /// </summary>
        private IList<AppenderInfo> loggerAppenders = new List<AppenderInfo>();
        /// <summary>
        /// Loggers that have their own appenders or an explicit level, sorted with root first once
        /// loading ends.
        /// </summary>
        private IList<LoggerInfo> loggers = new List<LoggerInfo>();

        #endregion

        #region Properties

        /// <summary>
        /// Список аппендеров
        /// </summary>
        public AppenderInfo[] Appenders
        {
            // Returns a new array, so callers cannot add entries to or remove entries from the
            // manager's list.
            get { return appenders.ToArray(); }
        }

        /// <summary>
        /// Список аппендеров, наследуемых логерами
        /// </summary>
        public AppenderInfo[] LoggerAppenders
        {
            get { return loggerAppenders.ToArray(); }
        }

        /// <summary>
        /// Список логеров
        /// </summary>
        public LoggerInfo[] Loggers
        {
            get { return loggers.ToArray(); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Called only by Clone. It stores the given lists as they are and skips Load.
        /// </summary>
        private LogSettingsManager(IList<AppenderInfo> appenders,
                                  IList<AppenderInfo> loggerAppenders,
                                  IList<LoggerInfo> loggers)
        {
            this.appenders = appenders;
            this.loggerAppenders = loggerAppenders;
            this.loggers = loggers;
        }

        public LogSettingsManager()
        {
            appenders = new List<AppenderInfo>();
            loggerAppenders = new List<AppenderInfo>();
            loggers = new List<LoggerInfo>();
            Load();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Fills the lists from the current repository. Appenders are read first because each
        /// LoggerInfo is built with one entry per loggerAppenders item. The logger's own and
        /// inherited appenders then mark those entries enabled through AddAppender.
        /// </summary>
        private void LoadLog4Net()
        {
            ILoggerRepository repository = Logger.Repository;
            if (repository == null)
                return;

            var loggerlist = new List<string>();
            // Holds the entry of a TraceAppender, the last one if there are several. It is
            // attached to the logger named after the Logger class.
            AppenderInfo traceAppender = null;

            // Get all appenders
            foreach (AppenderSkeleton appender in repository.GetAppenders())
            {
                var layout = appender.Layout as PatternLayout;

                AppenderInfo appenderStruct;

                var appenderFactory = appender as AppenderFactory;
                if (appenderFactory != null)
                {
                    var appenderFactoryAppenders = new List<AppenderInfo>();
                    foreach (LANBEREL.Utility.Log.Log4Net.Appenders.IAppender nestedApp in appenderFactory.Appenders)
                    {
                        // Threshold is looked up by reflection on the nested appender's runtime
                        // type, public or non-public. If it is missing or null, the factory's
                        // threshold is used, then Level.All.
                        var thresholdProperty = nestedApp.GetType().GetProperty("Threshold",
                                                                                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        log4net.Core.Level threshold = null;
                        if (thresholdProperty != null)
                            threshold = (log4net.Core.Level) thresholdProperty.GetValue(nestedApp, null);
                        // Nested appenders take the factory's layout pattern. They go into
                        // appenders but not into loggerAppenders.
                        var nestedAppInfo = new AppenderInfo(nestedApp.Name,
                                                             Logger.Levels.FindBelow(
                                                                 (threshold ?? appender.Threshold ?? log4net.Core.Level.All).Value),
                                                             layout == null ? null : layout.ConversionPattern);
                        appenders.Add(nestedAppInfo);
                        appenderFactoryAppenders.Add(nestedAppInfo);
                    }
                    // The factory itself is only offered to loggers and is not put in appenders,
                    // so Apply and ProfileSave never set its threshold or pattern.
                    appenderStruct = new AppenderFactoryInfo(appender.Name,
                                                             Logger.Levels.FindBelow(
                                                                 (appender.Threshold ?? log4net.Core.Level.All).Value),
                                                             layout == null ? null : layout.ConversionPattern,
                                                             appenderFactoryAppenders.ToArray());
                    loggerAppenders.Add(appenderStruct);
                }
                else
                {
                    appenderStruct = new AppenderInfo(appender.Name,
                                                      Logger.Levels.FindBelow(
                                                          (appender.Threshold ?? log4net.Core.Level.All).Value),
                                                      layout == null ? null : layout.ConversionPattern);
                    appenders.Add(appenderStruct);
                    loggerAppenders.Add(appenderStruct);
                }
                if (appender is TraceAppender)
                    traceAppender = appenderStruct;
            }

            // Get all loggers
            foreach (log4net.Core.ILogger currentLogger in repository.GetCurrentLoggers())
            {
                // Walks from each current logger up through its parents, so ancestors such as root
                // are reached even though they are not current loggers themselves. loggerlist
                // keeps each name to a single entry.
                for (var logger = (log4net.Repository.Hierarchy.Logger) currentLogger; logger != null; logger = logger.Parent)
                {
                    string loggerName = logger.Name;
                    if (loggerlist.IndexOf(loggerName) < 0)
                    {
                        // Ancestors with no appenders and no level of their own are not listed.
                        if (logger.Appenders.Count > 0 || logger.Level != null)
                        {
                            var loggerAppenderInfos = new List<LoggerAppenderInfo>();
                            foreach (AppenderInfo loggerAppender in loggerAppenders)
                                loggerAppenderInfos.Add(new LoggerAppenderInfo(loggerAppender));

                            // ParentName is set only for additive loggers. ApplyLog4Net and
                            // ProfileSave turn ParentName != null back into Additivity.
                            string parentName = logger.Additivity && logger.Parent != null ? logger.Parent.Name : null;
                            var loggerInfo = new LoggerInfo(loggerName, parentName,
                                                            Logger.Levels.FindBelow(
                                                                (logger.Level ?? logger.EffectiveLevel ?? log4net.Core.Level.All).Value),
                                                            loggerAppenderInfos.ToArray());
                            // The trace appender is marked as inherited from this logger itself.
                            // Because Apply and ProfileSave keep only entries whose Inherited is
                            // null, it shows as enabled but is never attached or saved.
                            if (loggerName == typeof(Logger).FullName && traceAppender != null)
                                loggerInfo.AddAppender(loggerInfo, traceAppender);

                            foreach (AppenderSkeleton ownAppender in logger.Appenders)
                                loggerInfo.AddAppender(ownAppender.Name);

                            // Climbs only while each step is additive, as log4net does. An
                            // ancestor with Additivity false still contributes its appenders, but
                            // the climb stops above it.
                            for (var parent = logger.Additivity ? logger.Parent : null;
                                 parent != null;
                                 parent = parent.Additivity ? parent.Parent : null)
                            {
                                foreach (AppenderSkeleton parentAppender in parent.Appenders)
                                    loggerInfo.AddAppender(parent.Name, parentAppender.Name);
                            }

                            loggers.Add(loggerInfo);
                            loggerlist.Add(loggerName);
                        }
                    }
                }
            }

            // Sorts only when the list is a List<T>, as the public constructor creates it. "root"
            // compares as the empty string so it comes first, and the rest use culture-sensitive
            // string.Compare. For example, "App.Data", "root" and "App" sort to root, App,
            // App.Data.
            var sortableLoggers = loggers as List<LoggerInfo>;
            if (sortableLoggers != null)
            {
                sortableLoggers.Sort((l1, l2) =>
                {
                    string name1 = l1.Name == RootAppenderName ? string.Empty : l1.Name;
                    string name2 = l2.Name == RootAppenderName ? string.Empty : l2.Name;
                    return string.Compare(name1, name2);
                });
            }
        }

        /// <summary>
        /// Maps a LogLevelInfo to the repository level with the same numeric Value. A null level,
        /// or one with no match, yields Level.All, which lets every event through.
        /// </summary>
        private static log4net.Core.Level FindLevel(ILoggerRepository repository, LogLevelInfo level)
        {
            if (level != null)
            {
                foreach (log4net.Core.Level repositoryLevel in repository.LevelMap.AllLevels)
                {
                    if (repositoryLevel.Value == level.Level)
                        return repositoryLevel;
                }
            }
            return log4net.Core.Level.All;
        }

        /// <summary>
        /// Applies a profile section directly to the live hierarchy without touching any manager's
        /// lists. Appender names not found in the repository are skipped silently. GetLogger
        /// creates a non-root logger if it does not exist yet.
        /// </summary>
        private static void ProfileLoadLog4Net(LogProfileSection profile)
        {
            var hierarchy = Logger.Repository as Hierarchy;
            if (hierarchy == null || profile == null)
                return;

            log4net.Appender.IAppender[] repositoryAppenders = hierarchy.GetAppenders();
            foreach (ConfigurationElement element in profile.Elements)
            {
                // Each element is matched by type against the three element kinds. An element of
                // any other type is ignored.
                var appenderElement = element as LogProfileElementCollection.LogProfileAppenderElement;
                var rootElement = element as LogProfileElementCollection.LogProfileRootElement;
                var loggerElement = element as LogProfileElementCollection.LogProfileLoggerElement;

                if (appenderElement != null)
                {
                    var appender = repositoryAppenders.FirstOrDefault(a => a.Name == appenderElement.Name) as AppenderSkeleton;
                    if (appender != null)
                    {
                        appender.Threshold = FindLevel(hierarchy, appenderElement.Threshold);
                        var layout = appender.Layout as PatternLayout;
                        if (layout != null)
                            layout.ConversionPattern = appenderElement.LayoutPattern;
                    }
                }
                else if (rootElement != null)
                {
                    log4net.Repository.Hierarchy.Logger root = hierarchy.Root;
                    if (root != null)
                    {
                        root.Level = FindLevel(hierarchy, rootElement.Level);
                        // Appenders are replaced, not merged: all are removed first, then only
                        // names present in the repository are added back.
                        root.RemoveAllAppenders();
                        foreach (string appenderName in rootElement.Appenders)
                        {
                            var appender = repositoryAppenders.FirstOrDefault(a => a.Name == appenderName) as AppenderSkeleton;
                            if (appender != null)
                                root.AddAppender(appender);
                        }
                    }
                }
                else if (loggerElement != null)
                {
                    var logger = hierarchy.GetLogger(loggerElement.Name) as log4net.Repository.Hierarchy.Logger;
                    if (logger != null)
                    {
                        logger.Level = FindLevel(hierarchy, loggerElement.Level);
                        logger.Additivity = loggerElement.Additivity;
                        logger.RemoveAllAppenders();
                        foreach (string appenderName in loggerElement.Appenders)
                        {
                            var appender = repositoryAppenders.FirstOrDefault(a => a.Name == appenderName) as AppenderSkeleton;
                            if (appender != null)
                                logger.AddAppender(appender);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the section from this manager's lists. It clears the section, then adds one
        /// appender element per entry in appenders and one logger element per logger.
        /// </summary>
        private void ProfileSaveLog4Net(LogProfileSection profile)
        {
            if (!(Logger.Repository is ILoggerRepository) || profile == null)
                return;

            LogProfileElementCollection elements = profile.Elements;
            elements.Clear();
            foreach (AppenderInfo appender in appenders)
            {
                LogProfileElementCollection.LogProfileAppenderElement element =
                    LogProfileElementCollection.Create(appender.Name, appender.Threshold, appender.LayoutPattern);
                elements.Add(element);
            }
            foreach (LoggerInfo logger in loggers)
            {
                // Only enabled, non-inherited appenders are saved, matching what ApplyLog4Net
                // attaches. Additivity is saved as ParentName != null.
                string[] loggerAppenderNames = logger.Appenders.Where(a => a.Enabled && a.Inherited == null)
                                                               .Select(a => a.Appender.Name)
                                                               .ToArray();
                LogProfileElementCollection.LogProfileLoggerBaseElement element =
                    LogProfileElementCollection.Create(logger.Name, logger.ParentName != null, logger.Level, loggerAppenderNames);
                elements.Add(element);
            }
        }

        /// <summary>
        /// Pushes this manager's settings onto the live hierarchy. Each listed appender gets its
        /// threshold and layout pattern, then each logger gets its level, additivity and attached
        /// appenders. Items are matched by name, and names absent from the repository are skipped.
        /// </summary>
        private void ApplyLog4Net()
        {
            var hierarchy = Logger.Repository as Hierarchy;
            if (hierarchy == null || appenders == null || loggers == null)
                return;

            log4net.Appender.IAppender[] repositoryAppenders = hierarchy.GetAppenders();
            foreach (AppenderInfo appenderInfo in appenders)
            {
                var appender = repositoryAppenders.FirstOrDefault(a => a.Name == appenderInfo.Name) as AppenderSkeleton;
                if (appender != null)
                {
                    appender.Threshold = FindLevel(hierarchy, appenderInfo.Threshold);
                    var layout = appender.Layout as PatternLayout;
                    if (layout != null)
                        layout.ConversionPattern = appenderInfo.LayoutPattern;
                }
            }

            foreach (LoggerInfo loggerInfo in loggers)
            {
                log4net.Repository.Hierarchy.Logger logger = null;
                // The root entry maps to hierarchy.Root, and its Additivity is left unchanged.
                if (loggerInfo.Name == RootAppenderName)
                    logger = hierarchy.Root;
                else
                {
                    logger = hierarchy.GetLogger(loggerInfo.Name) as log4net.Repository.Hierarchy.Logger;
                    if (logger != null)
                        logger.Additivity = loggerInfo.ParentName != null;
                }

                if (logger != null)
                {
                    logger.Level = FindLevel(hierarchy, loggerInfo.Level);
                    // Existing appenders are removed first, so a logger ends up with exactly its
                    // enabled, non-inherited entries that exist in the repository. Inherited
                    // entries are not attached to it.
                    logger.RemoveAllAppenders();
                    foreach (LoggerAppenderInfo logapp in loggerInfo.Appenders)
                    {
                        if (logapp.Enabled && logapp.Inherited == null)
                        {
                            var appender = repositoryAppenders.FirstOrDefault(a => a.Name == logapp.Appender.Name) as AppenderSkeleton;
                            if (appender != null)
                                logger.AddAppender(appender);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears appenders and loggers but not loggerAppenders. It is called only from the public
        /// constructor, where all three lists are new and empty.
        /// </summary>
        private void Load()
        {
            appenders.Clear();
            loggers.Clear();
            if (Logger.Configured)
                LoadLog4Net();
        }

        private static LogProfileSection LoadProfileSection(string filename, string configpath, bool throwIfLost)
        {
            // The Configuration is discarded, since this overload's caller, ProfileLoad, only
            // reads the section.
            Configuration config;
            return LoadProfileSection(filename, configpath, out config, throwIfLost);
        }

        /// <summary>
        /// A relative filename is combined with both the local and the roaming application-data
        /// folders, giving the user-level files layered over configpath. For example, "log.config"
        /// becomes that name under each folder. A rooted filename is used for both as it is.
        /// </summary>
        private static LogProfileSection LoadProfileSection(string filename, string configpath,
                                                            out Configuration config, bool throwIfLost)
        {
            bool rooted = Path.IsPathRooted(filename);
            string localFile = filename;
            string roamingFile = filename;
            if (!rooted)
            {
                localFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), filename);
                roamingFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), filename);
            }

            var fileMap = new ExeConfigurationFileMap();
            fileMap.LocalUserConfigFilename = localFile;
            fileMap.RoamingUserConfigFilename = roamingFile;
            fileMap.ExeConfigFilename = configpath;
            config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.PerUserRoamingAndLocal);
            // GetSection yields null when the section is not declared or is not a
            // LogProfileSection. With throwIfLost, that becomes an ArgumentException.
            var section = config.GetSection("LogProfile") as LogProfileSection;
            if (section == null && throwIfLost)
                throw new ArgumentException("LogProfile section not declared.");
            return section;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns true only when a non-empty profile was applied to the hierarchy. An empty
        /// section is filled from the default snapshot and saved, and then false is returned. Any
        /// exception is logged through LogLogger and turned into false.
        /// </summary>
        public static bool ProfileLoad(string filename, string configpath)
        {
            if (string.IsNullOrEmpty(filename) || !Logger.Configured)
                return false;

            try
            {
                // On first use, the default snapshot is taken before this call changes the
                // hierarchy, and it is what gets saved when the profile is empty.
                if (def == null)
                    def = new LogSettingsManager();

                LogProfileSection profile = LoadProfileSection(filename, configpath, true);
                if (profile == null)
                    return false;

                if (profile.Elements.Count > 0)
                {
                    ProfileLoadLog4Net(profile);
                    return true;
                }

                def.ProfileSave(filename, configpath);
                LogLogger.Info(Messages.LoggerProfileNotFound);
                return false;
            }
            catch (Exception ex)
            {
                LogLogger.Error(Messages.ErrLoggerProfileLoad, ex);
                return false;
            }
        }

        public void Apply()
        {
            if (Logger.Configured)
                ApplyLog4Net();
        }

        /// <summary>
        /// Throws when the LogProfile section is missing, since nothing here catches it. Saving in
        /// Modified mode writes only what has changed.
        /// </summary>
        public void ProfileSave(string filename, string configpath)
        {
            if (string.IsNullOrEmpty(filename) || !Logger.Configured)
                return;

            Configuration config;
            LogProfileSection profile = LoadProfileSection(filename, configpath, out config, true);
            ProfileSaveLog4Net(profile);
            config.Save(ConfigurationSaveMode.Modified);
        }

        public static bool LevelEnabled(LogLevelInfo level)
        {
            return level <= Logger.MaxLevel;
        }

        /// <summary>
        /// Uses == on AppenderInfo. Returns true if appender is in the list or, recursively, inside
        /// any factory in it. If appender is itself a factory, it is also true when any of its
        /// nested appenders is found. For example, factory F holding A, checked against a list
        /// holding only A, returns true through the second loop.
        /// </summary>
        public static bool AppenderExist(AppenderInfo appender, IEnumerable<AppenderInfo> appenders)
        {
            if (appenders == null || appender == null)
                return false;

            AppenderFactoryInfo factory;
            foreach (AppenderInfo item in appenders)
            {
                if (item == appender)
                    return true;
                factory = item as AppenderFactoryInfo;
                if (factory != null && AppenderExist(appender, factory.Appenders))
                    return true;
            }

            factory = appender as AppenderFactoryInfo;
            if (factory != null)
            {
                foreach (AppenderInfo nested in factory.Appenders)
                {
                    if (AppenderExist(nested, appenders))
                        return true;
                }
            }
            return false;
        }

        public LogSettingsManager Clone()
        {
            // The casts need each list to be a List<T>, which the public constructor provides.
            return new LogSettingsManager(((List<AppenderInfo>) appenders).CloneItems(),
                                          ((List<AppenderInfo>) loggerAppenders).CloneItems(),
                                          ((List<LoggerInfo>) loggers).CloneItems());
        }

        /// <summary>
        /// Uses the provider's ICustomFormatter when there is one, otherwise IFormattable.ToString.
        /// Unlike LogFormatter.ToString, a null result from the custom formatter is returned as it
        /// is.
        /// </summary>
        internal static string CustomFormat(string format, IFormattable value, IFormatProvider provider)
        {
            ICustomFormatter fmt = provider == null ? null : provider.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;
            if (fmt == null)
                return value != null ? value.ToString(format, provider) : null;
            return fmt.Format(format, value, provider);
        }

        #endregion

        #region ICloneable

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
