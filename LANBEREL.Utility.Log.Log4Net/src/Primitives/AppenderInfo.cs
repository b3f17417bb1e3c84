using System;
using System.Linq;

namespace LANBEREL.Utility.Log.Log4Net.Primitives
{
    /// <summary>
    /// An appender of the log4net setup: its name, threshold and layout pattern (null when the
    /// layout is no pattern layout). Appenders are told apart by reference.
    /// </summary>
    public class AppenderInfo : ICloneable
    {
        public AppenderInfo(string name, LogLevelInfo threshold, string layoutPattern)
        {
            Name = name;
            Threshold = threshold;
            LayoutPattern = layoutPattern;
        }

        public string Name { get; private set; }

        public LogLevelInfo Threshold { get; set; }

        public string LayoutPattern { get; set; }

        public virtual object Clone()
        {
            return new AppenderInfo(Name, Threshold, LayoutPattern);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// An appender factory together with the appenders nested in it.
    /// </summary>
    public class AppenderFactoryInfo : AppenderInfo
    {
        public AppenderFactoryInfo(string name, LogLevelInfo threshold, string layoutPattern, AppenderInfo[] appenders)
            : base(name, threshold, layoutPattern)
        {
            Appenders = appenders ?? new AppenderInfo[0];
        }

        public AppenderInfo[] Appenders { get; private set; }

        public override object Clone()
        {
            return new AppenderFactoryInfo(Name, Threshold, LayoutPattern, Appenders.Select(a => (AppenderInfo)a.Clone()).ToArray());
        }
    }

    /// <summary>
    /// The slot of one appender in a logger: whether it is attached (Enabled) and, for an appender
    /// that comes from a parent logger, that logger's name (Inherited; null for the logger's own).
    /// </summary>
    public class LoggerAppenderInfo : ICloneable
    {
        public LoggerAppenderInfo(AppenderInfo appender)
        {
            Appender = appender;
        }

        public AppenderInfo Appender { get; private set; }

        public bool Enabled { get; set; }

        public string Inherited { get; set; }

        /// <summary>
        /// A copy of the slot that refers to the same appender.
        /// </summary>
        public object Clone()
        {
            return new LoggerAppenderInfo(Appender) { Enabled = Enabled, Inherited = Inherited };
        }
    }
}
