/*
 * Base class for the child appenders that AppenderFactory drives. A subclass can override an
 * AppendEvent overload to take raw log4net events and return true. If it keeps the defaults, which
 * return false, the factory passes rendered text to the non-virtual AppendEvent instead. That
 * overload maps the level, gathers numbered properties and calls the abstract Append.
 */
using System;
using System.Collections;

using log4net.Core;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Log.Log4Net.Primitives;

namespace LANBEREL.Utility.Log.Log4Net.Appenders
{
    public abstract class IAppender
    {
        protected readonly ILog log;
        private AppenderFactory _owner;

        protected enum LogLevel { Error, Warning, Info, Debug, Trace }

        protected IAppender()
        {
            // The logger is named after the concrete subclass, not this base type.
            log = Logger.GetLog(this.GetType());
        }

        /// <summary>
        /// Buckets levels by threshold from the highest down. A level between Info and Warn, such
        /// as Notice, maps to Info, and anything below Debug maps to Trace.
        /// </summary>
        private LogLevel Level2LogLevel(Level level)
        {
            if (level >= Level.Error)
            {
                return LogLevel.Error;
            }
            if (level >= Level.Warn)
            {
                return LogLevel.Warning;
            }
            if (level >= Level.Info)
            {
                return LogLevel.Info;
            }
            if (level >= Level.Debug)
            {
                return LogLevel.Debug;
            }
            return LogLevel.Trace;
        }

        protected internal virtual void Init() { }

        public abstract string Name { get; set; }

        /// <summary>
        /// Returning false makes the factory skip this child for the current event.
        /// </summary>
        protected internal virtual bool PreAppendCheck()
        {
            return true;
        }

        // Реализация закрытия аппендера по умолчанию ничего не делает. Переопределяйте при необходимости.
        public virtual void Close() { }

        protected abstract void Append(LogLevel level, string message, Exception exception, object[] data);

        protected object GetData(object[] data, int index)
        {
            return data.GetParam(index);
        }

        /// <summary>
        /// Collects properties keyed "0", "1" and so on in order, and stops at the first missing
        /// key, so keys 0, 1 and 3 yield two data items. Always returns true.
        /// </summary>
        public bool AppendEvent(LoggingEvent loggingEvent, string message)
        {
            int i = 0;
            string index;
            ArrayList list = new ArrayList();
            IDictionary properties = loggingEvent.Properties;

            while (properties.Contains(index = i++.ToString(log as IFormatProvider)))
            {
                list.Add(properties[index]);
            }

            this.Append(Level2LogLevel(loggingEvent.Level), message, loggingEvent.ExceptionObject, list.ToArray());
            return true;
        }

        /// <summary>
        /// False tells the factory to fall back to the rendered-text overload; the batch overload
        /// below works the same way.
        /// </summary>
        public virtual bool AppendEvent(LoggingEvent loggingEvent)
        {
            return false;
        }

        public virtual bool AppendEvent(LoggingEvent[] loggingEvents)
        {
            return false;
        }

        public AppenderFactory Owner { 
            get { return _owner;} 
            set { _owner = value;}
        }
    }
}
