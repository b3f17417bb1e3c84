/*
 * Fans each log4net event out to a list of child appenders derived from the abstract IAppender
 * class in this namespace. For each child, Append first calls PreAppendCheck and then offers the
 * raw event. Only when the child declines the raw event does the layout render the text, at most
 * once per call, and the child then gets the event together with that text. ActivateOptions and
 * OnClose pass Init and Close on to the children listed at that moment, so a child added after
 * activation gets no Init from here.
 */
using System;
using System.Collections.Generic;

using log4net.Core;
using log4net.Appender;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Log.Log4Net.Primitives;
using LANBEREL.Utility.Log4net.Primitives;

namespace LANBEREL.Utility.Log.Log4Net.Appenders
{
    public sealed class AppenderFactory : AppenderSkeleton, IBulkAppender
    {
        /// <summary>
        /// Children in insertion order, which is also the order in which they receive events.
        /// </summary>
        private List<IAppender> appenderList = new List<IAppender>();

        /// <summary>
        /// A null appender is ignored. An appender already in the list is not added twice, but its
        /// Owner is still set to this factory.
        /// </summary>
        public void AddAppender(IAppender appender)
        {
            if (appender != null)
            {
                if (appenderList.IndexOf(appender) < 0)
                {
                    appenderList.Add(appender);
                }
                appender.Owner = this;
            }
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the internal list through this property.
        /// </summary>
        public IAppender[] Appenders { get { return appenderList.ToArray(); } }

        public AppenderFactory(IAppender appender)
        {
            AddAppender(appender);
        }

        public AppenderFactory() { }

        static readonly ILog log = Logger.GetLog(typeof(AppenderFactory));

        /// <summary>
        /// The rendered text is cached in message, so the layout runs at most once even if several
        /// children decline the raw event. An exception from one child goes to log4net's internal
        /// log, and the loop moves on to the next child.
        /// </summary>
        protected override void Append(LoggingEvent loggingEvent)
        {
            string message = string.Empty;
            bool messageRendered = false;

            foreach (IAppender appender in appenderList)
            {
                try
                {
                    if (appender.PreAppendCheck())
                    {
                        if (!appender.AppendEvent(loggingEvent))
                        {
                            if (!messageRendered)
                            {
                                message = base.RenderLoggingEvent(loggingEvent);
                                messageRendered = true;
                            }

                            appender.AppendEvent(loggingEvent, message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogLogger.Error(Messages.ErrLog, ex);
                }
            }
        }

        /// <summary>
        /// Batch form of the same flow. With three children where two decline the array, every
        /// event is rendered once for the first child that declines. The cached strings are reused
        /// for the second, and each child that declines then gets the events one at a time.
        /// </summary>
        protected override void Append(LoggingEvent[] loggingEvents)
        {
            string[] messages = new string[loggingEvents.Length];
            bool messagesRendered = false;

            foreach (IAppender appender in appenderList)
            {
                try
                {
                    if (appender.PreAppendCheck())
                    {
                        if (!appender.AppendEvent(loggingEvents))
                        {
                            if (!messagesRendered)
                            {
                                for (int i = 0; i < loggingEvents.Length; i++)
                                {
                                    messages[i] = base.RenderLoggingEvent(loggingEvents[i]);
                                }
                                messagesRendered = true;
                            }

                            for (int i = 0; i < loggingEvents.Length; i++)
                            {
                                appender.AppendEvent(loggingEvents[i], messages[i]);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogLogger.Error(Messages.ErrLog, ex);
                }
            }
        }

        /// <summary>
        /// Base activation runs first, then each child's Init in list order.
        /// </summary>
        public override void ActivateOptions()
        {
            base.ActivateOptions();

            foreach (IAppender appender in appenderList)
            {
                appender.Init();
            }
        }

        /// <summary>
        /// Returning true makes log4net require a layout, which RenderLoggingEvent uses to build
        /// the text passed to children.
        /// </summary>
        protected override bool RequiresLayout
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Children are closed before the base close runs.
        /// </summary>
        protected override void OnClose()
        {
            foreach (IAppender appender in appenderList)
            {
                appender.Close();
            }
            base.OnClose();
        }
    }
}
