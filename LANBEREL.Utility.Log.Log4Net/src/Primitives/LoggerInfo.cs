/*
 * Describes one logger for editing: its name, the name of its additive parent (null when not
 * additive), its level, and one LoggerAppenderInfo per appender a logger may use. Each of those
 * entries can be marked enabled, and optionally marked as inherited from a named logger. The
 * AddAppender overloads set those marks, matching by AppenderInfo reference or by appender name,
 * and ignore appenders not found in the array. Formatting yields the name or the level, and a
 * "Level:" or "L:" prefix passes the rest of the format on to the level.
 */
using System;
using System.Diagnostics;
using System.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Utility.Log.Log4Net.Primitives
{
    [DebuggerDisplay("Name = {Name}, Parent = {ParentName}, Level = {Level.Code}, Appenders = {AppenderNames}")]
    public sealed class LoggerInfo : ICloneable, IFormattable
    {
        public string Name { get; private set; }
        public string ParentName { get; private set; }
        public LogLevelInfo Level { get; set; }
        public LoggerAppenderInfo[] Appenders { get; private set; }

        /// <summary>
        /// Used by the debugger display. It lists enabled inherited names in brackets, then enabled
        /// own names, for example "[Console] File".
        /// </summary>
        private string AppenderNames
        {
            get
            {
                string inhe = string.Join(" ", Appenders.Where(a => a.Inherited != null && a.Enabled)
                                                        .Select(a => a.Appender.Name)
                                                        .ToArray());
                if (!inhe.IsNullEmpty())
                    inhe = "[" + inhe + "] ";
                return inhe + string.Join(" ", Appenders.Where(a => a.Inherited == null && a.Enabled)
                                                        .Select(a => a.Appender.Name)
                                                        .ToArray());
            }
        }

        internal void AddAppender(AppenderInfo appender)
        {
            LoggerAppenderInfo logger = Appenders.FirstOrDefault(a => a.Appender == appender);
            if (logger != null)
                logger.Enabled = true;
        }

        /// <summary>
        /// Only the Name of inherited is read, and it is recorded as the source of the entry.
        /// </summary>
        internal void AddAppender(LoggerInfo inherited, AppenderInfo appender)
        {
            LoggerAppenderInfo logger = Appenders.FirstOrDefault(a => a.Appender == appender);
            if (logger != null)
            {
                logger.Inherited = inherited.Name;
                logger.Enabled = true;
            }
        }

        internal void AddAppender(string appender)
        {
            LoggerAppenderInfo logger = Appenders.FirstOrDefault(a => a.Appender.Name == appender);
            if (logger != null)
                logger.Enabled = true;
        }

        internal void AddAppender(string inherited, string appender)
        {
            LoggerAppenderInfo logger = Appenders.FirstOrDefault(a => a.Appender.Name == appender);
            if (logger != null)
            {
                logger.Inherited = inherited;
                logger.Enabled = true;
            }
        }

        internal LoggerInfo(string name, string parent, LogLevelInfo level, LoggerAppenderInfo[] appenders)
        {
            Name = name;
            ParentName = parent;
            Level = level;
            Appenders = appenders;
        }

        public LoggerInfo Clone()
        {
            // Only Appenders goes through CloneItems, while Level is passed to the new instance as
            // it is.
            return new LoggerInfo(Name, ParentName, Level, Appenders.CloneItems());
        }

        #region ICloneable

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        #region Formattable

        public override string ToString()
        {
            return ToString("G", null);
        }

        public string ToString(string format)
        {
            return ToString(format, null);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            // A null format means "G", which yields Name.
            if (format == null)
                format = "G";

            // "L:D" formats Level with "D" through LogSettingsManager.CustomFormat. "Level:" with
            // nothing after it passes an empty format.
            if (format.StartsWith("Level:") || format.StartsWith("L:"))
            {
                return LogSettingsManager.CustomFormat(format.Substring(format.IndexOf(':') + 1),
                                                       Level, formatProvider);
            }
            switch (format)
            {
                case "G": case "N": case "Name":
                    return Name;
                case "L": case "Level":
                    // A null Level throws here.
                    return Level.ToString(null, formatProvider);
                // Any unrecognised format yields Name, the same as "G" and "N".
                default:
                    return Name;
            }
        }

        #endregion
    }
}
