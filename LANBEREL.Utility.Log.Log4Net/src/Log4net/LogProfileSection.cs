/*
 * Reads and writes a configuration section whose children sit directly under the section tag as
 * appender, root and logger elements. The collection picks the element class from the tag name. It
 * keys each element by its class name plus its name. Levels are kept as integer strings and turned
 * back into LogLevelInfo through Logger.Levels. The static Create overloads build ready-filled
 * elements, which Add puts into the collection.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using LANBEREL.Utility.Log.Log4Net;
using LANBEREL.Utility.Log.Log4Net.Primitives;

namespace LANBEREL.Utility.Log4net.Primitives
{
    /// <summary>
    /// The "LogProfile" configuration section: the user's thresholds, layouts and logger setup,
    /// kept as &lt;appender&gt;, &lt;root&gt; and &lt;logger&gt; elements.
    /// </summary>
    public class LogProfileSection : ConfigurationSection
    {
        /// <summary>
        /// The empty property name together with IsDefaultCollection makes the collection's items
        /// the section's direct children.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public LogProfileElementCollection Elements
        {
            get { return (LogProfileElementCollection)base[""]; }
        }
    }

    public class LogProfileElementCollection : ConfigurationElementCollection
    {
        private const string AppenderName = "appender";
        private const string RootName = "root";
        private const string LoggerName = "logger";

        public override ConfigurationElementCollectionType CollectionType
        {
            // BasicMap lets items be written under their own tag names instead of add/remove/clear
            // entries; IsElementName says which names count.
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override bool IsElementName(string elementName)
        {
            return elementName == AppenderName || elementName == RootName || elementName == LoggerName;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            // The overload without a tag name falls back to an appender element.
            return new LogProfileAppenderElement();
        }

        protected override ConfigurationElement CreateNewElement(string elementName)
        {
            switch (elementName)
            {
                case RootName:
                    return new LogProfileRootElement();
                case LoggerName:
                    return new LogProfileLoggerElement();
                // "appender" and any other accepted name end up here.
                default:
                    return new LogProfileAppenderElement();
            }
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            var named = (LogProfileNamedElement)element;
            // An appender named "Db" gets the key "LogProfileAppenderElement:Db", and a logger
            // named "Db" gets "LogProfileLoggerElement:Db", so elements of different kinds may
            // share a name.
            return named.GetType().Name + ":" + named.Name;
        }

        public void Add(ConfigurationElement element)
        {
            BaseAdd(element);
        }

        public void Clear()
        {
            BaseClear();
        }

        /// <summary>
        /// An appender element.
        /// </summary>
        public static LogProfileAppenderElement Create(string name, LogLevelInfo threshold, string layoutPattern)
        {
            var element = new LogProfileAppenderElement { Name = name, LayoutPattern = layoutPattern };
            // Set through the property, so the level is stored as its number string.
            element.Threshold = threshold;
            return element;
        }

        /// <summary>
        /// The root element for the name "root", a logger element for any other.
        /// </summary>
        public static LogProfileLoggerBaseElement Create(string name, bool additivity, LogLevelInfo level, string[] appenders)
        {
            LogProfileLoggerBaseElement element;
            // Only the exact name "root" gives the root element; additivity is ignored for it.
            if (name == RootName)
                element = new LogProfileRootElement();
            else
                element = new LogProfileLoggerElement { Additivity = additivity };
            element.Name = name;
            element.Level = level;
            element.Appenders = appenders;
            return element;
        }

        public abstract class LogProfileNamedElement : ConfigurationElement
        {
            [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
            public string Name
            {
                get { return (string)base["name"]; }
                set { base["name"] = value; }
            }

            /// <summary>
            /// A level kept by its number, read back as the repository's level of that number (or below).
            /// </summary>
            protected LogLevelInfo GetLevel(string property)
            {
                int value;
                // A missing or non-integer value yields null. Parsing uses the invariant culture,
                // so the result does not depend on the machine's locale.
                return int.TryParse((string)base[property], NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                    ? Logger.Levels.FindBelow(value)
                    : null;
            }

            protected void SetLevel(string property, LogLevelInfo level)
            {
                // A null level clears the attribute. The number is written with the invariant
                // culture so that GetLevel can parse it back.
                base[property] = level == null ? null : level.Level.ToString(CultureInfo.InvariantCulture);
            }
        }

        public class LogProfileAppenderElement : LogProfileNamedElement
        {
            /// <summary>
            /// Declares the "threshold" attribute to the configuration system; Threshold reads and
            /// writes the same key through GetLevel and SetLevel.
            /// </summary>
            [ConfigurationProperty("threshold")]
            private string ThresholdValue
            {
                get { return (string)base["threshold"]; }
            }

            public LogLevelInfo Threshold
            {
                get { return GetLevel("threshold"); }
                set { SetLevel("threshold", value); }
            }

            [ConfigurationProperty("layoutPattern")]
            public string LayoutPattern
            {
                get { return (string)base["layoutPattern"]; }
                set { base["layoutPattern"] = value; }
            }
        }

        public abstract class LogProfileLoggerBaseElement : LogProfileNamedElement
        {
            [ConfigurationProperty("level")]
            protected string LevelValue
            {
                get { return (string)base["level"]; }
            }

            public LogLevelInfo Level
            {
                get { return GetLevel("level"); }
                set { SetLevel("level", value); }
            }

            /// <summary>
            /// Names of the appenders attached to the logger, kept comma separated.
            /// </summary>
            [ConfigurationProperty("appenders", DefaultValue = "")]
            protected string AppenderNames
            {
                get { return (string)base["appenders"]; }
                set { base["appenders"] = value; }
            }

            public string[] Appenders
            {
                get
                {
                    // The value " a, b,,c " gives ["a", "b", "c"]: empty entries are dropped and
                    // each name is trimmed.
                    return (AppenderNames ?? string.Empty)
                        .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(a => a.Trim())
                        .ToArray();
                }
                // A null array is stored as an empty string; names are joined with commas and no
                // spaces.
                set { AppenderNames = value == null ? string.Empty : string.Join(",", value); }
            }
        }

        public class LogProfileRootElement : LogProfileLoggerBaseElement
        {
        }

        public class LogProfileLoggerElement : LogProfileLoggerBaseElement
        {
            /// <summary>
            /// An element without the attribute reads as true.
            /// </summary>
            [ConfigurationProperty("additivity", DefaultValue = true)]
            public bool Additivity
            {
                get { return (bool)base["additivity"]; }
                set { base["additivity"] = value; }
            }
        }
    }
}
