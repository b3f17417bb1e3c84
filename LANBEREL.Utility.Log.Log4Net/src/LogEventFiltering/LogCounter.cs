/*
 * A log4net filter that counts events per level under one configured counter name through
 * LogCounterManager. It never changes filtering, always answering Neutral.
 */
using System;
using LANBEREL.Utility.Log.Log4Net.Primitives;
using log4net.Core;
using log4net.Filter;

namespace LANBEREL.Utility.Log.Log4Net.LogEventFiltering
{
    public class LogCounter : FilterSkeleton
    {
        private string name;

        public string CounterName
        {
            get
            {
                return name;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException("value");
                // The name can be set only once, so a second assignment throws and AddName runs at
                // most once per instance.
                if (name != null)
                    throw new ArgumentException("Counter has already been initialized.");
                name = value;
                LogCounterManager.AddName(name);
            }
        }

        #region Methods
        public override FilterDecision Decide(LoggingEvent loggingEvent)
        {
            // Events are not counted until CounterName is set, nor when the event or its Level is
            // null.
            if (name != null && loggingEvent != null && loggingEvent.Level != null)
                LogCounterManager.IncCount(name, loggingEvent.Level.Value);
            return FilterDecision.Neutral;
        }
        #endregion Methods
    }
}
