using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Utility.Log.Log4Net.Primitives
{
    /// <summary>
    /// A log level: its log4net value (Level) and name (Code). Levels compare by value.
    /// </summary>
    public sealed class LogLevelInfo : IFormattable, IComparable<LogLevelInfo>
    {
        public LogLevelInfo(int level, string code)
        {
            Level = level;
            Code = code;
        }

        public int Level { get; private set; }

        public string Code { get; private set; }

        public int CompareTo(LogLevelInfo other)
        {
            return other == null ? 1 : Level.CompareTo(other.Level);
        }

        public static bool operator <(LogLevelInfo a, LogLevelInfo b)
        {
            return Compare(a, b) < 0;
        }

        public static bool operator >(LogLevelInfo a, LogLevelInfo b)
        {
            return Compare(a, b) > 0;
        }

        public static bool operator <=(LogLevelInfo a, LogLevelInfo b)
        {
            return Compare(a, b) <= 0;
        }

        public static bool operator >=(LogLevelInfo a, LogLevelInfo b)
        {
            return Compare(a, b) >= 0;
        }

        private static int Compare(LogLevelInfo a, LogLevelInfo b)
        {
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null) ? 0 : -1;
            return a.CompareTo(b);
        }

        public override string ToString()
        {
            return Code;
        }

        /// <summary>
        /// "V" or "Value" gives the number, any other format the name.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (format == "V" || format == "Value")
                return Level.ToString(formatProvider);
            return Code;
        }
    }

    /// <summary>
    /// The levels of a log4net repository, in ascending order of value.
    /// </summary>
    public sealed class LogLevelCollection
    {
        private readonly List<LogLevelInfo> _levels;

        public LogLevelCollection(log4net.Core.LevelCollection levels)
        {
            _levels = levels.Cast<log4net.Core.Level>()
                .Select(l => new LogLevelInfo(l.Value, l.Name))
                .OrderBy(l => l.Level)
                .ToList();
        }

        /// <summary>
        /// The level with the greatest value not above <paramref name="value"/>; the lowest level
        /// when all are above it.
        /// </summary>
        public LogLevelInfo FindBelow(int value)
        {
            return _levels.LastOrDefault(l => l.Level <= value) ?? _levels.FirstOrDefault();
        }
    }
}
