/*
 * WCF service behavior that logs service errors and traces messages through log4net.
 * ApplyDispatchBehavior registers this attribute as error handler on every channel dispatcher and
 * attaches a pair of message inspectors to each endpoint whose contract namespace passes the
 * prefix test. It also switches its logger to one named after the service type and looks for a
 * static fault callback on that type. HandleError then either hands fault exceptions to that
 * callback or writes the error to the log with the source name attached. The inspectors trace each
 * request on arrival and each reply before it is sent, under a logger named by the source name or,
 * failing that, the service type's full name.
 */
using System;
using System.Reflection;
using System.Collections.ObjectModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;

using LANBEREL.Utility.Log.Log4Net.Exceptions;
using LANBEREL.Utility.Log.Log4Net.Primitives;
using LANBEREL.Utility.Log4net.Primitives;

namespace LANBEREL.Utility.Log.Log4Net.Attributes
{
    public sealed class LogBehaviorAttribute : Attribute, IServiceBehavior, IErrorHandler
    {
        /// <summary>
        /// Null when the parameterless constructor is used; the service type's full name then names
        /// the message logger.
        /// </summary>
        private string sourceName;

        /// <summary>
        /// Set by ApplyDispatchBehavior, and stays null when the service type has no qualifying
        /// method.
        /// </summary>
        private MethodInfo miOnFault = null;

        public LogBehaviorAttribute() : this(null) { }
        private ILog log = Logger.GetLog(typeof(LogBehaviorAttribute));
        public LogBehaviorAttribute(string sourceName)
        {
            this.sourceName = sourceName;
        }

        public string SourceName { get { return sourceName; } }

        #region IServiceBehavior Members

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, System.ServiceModel.Channels.BindingParameterCollection bindingParameters) { }

        /// <summary>
        /// Endpoints whose contract namespace starts with the tested prefix get no inspectors, but
        /// errors on their channel still reach this error handler.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher cd in serviceHostBase.ChannelDispatchers)
            {
                cd.ErrorHandlers.Add(this);
                foreach (EndpointDispatcher ep in cd.Endpoints)
                {
                    if (!ep.ContractNamespace.StartsWith("http://schemas.microsoft.com"))
                    {
                        ep.DispatchRuntime.MessageInspectors.Add(new OutgoMessageLogger(this, ep, (sourceName ?? serviceDescription.ServiceType.FullName)));
                    }
                }
            }

            Type serviceType = serviceDescription.ServiceType;
            // Replaces the logger created at construction, so from here on errors are logged under
            // the service type.
            log = Logger.GetLog(serviceType);
            // A public static method qualifies if it carries this attribute and takes exactly one
            // parameter of type FaultException or a subclass. If several qualify, the last one
            // returned by GetMethods wins.
            MethodInfo[] mis = serviceType.GetMethods(BindingFlags.Static | BindingFlags.Public);
            foreach (MethodInfo mi in mis)
            {
                object[] atts = mi.GetCustomAttributes(typeof(LogBehaviorAttribute), true);
                if ((atts != null) && (atts.Length > 0))
                {
                    ParameterInfo[] pis = mi.GetParameters();
                    if ((pis != null) && (pis.Length == 1) && (typeof(FaultException).IsAssignableFrom(pis[0].ParameterType)))
                    {
                        miOnFault = mi;
                    }
                }
            }
        }
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase) { }
        #endregion

        #region IErrorHandler Members
        /// <summary>
        /// Errors of type NotLoggedFaultException are skipped. A FaultException goes to the
        /// callback when one was found, and a callback that throws is reported to log4net's
        /// internal log instead of propagating. Any other error, or any fault when no callback
        /// exists, is logged with a SourceName entry. Returning false in every case leaves WCF's
        /// own handling of the error in place.
        /// </summary>
        public bool HandleError(Exception error)
        {
            if (error is NotLoggedFaultException)
            {
                return false;
            }
            if ((miOnFault != null) && (error is FaultException))
            {
                try
                {
                    miOnFault.Invoke(null, new object[] { error });
                }
                catch (Exception ex)
                {
                    LogLogger.Error(Messages.ErrLogBehaviorFaultLog, ex);
                }
            }
            else
            {
                log.ErrorParams(Messages.ErrLogBehavior, error, new System.Collections.DictionaryEntry("SourceName", sourceName));
            }

            return false;
        }

        /// <summary>
        /// Empty, so the fault message that WCF builds is left unchanged.
        /// </summary>
        void IErrorHandler.ProvideFault(Exception error, MessageVersion version, ref System.ServiceModel.Channels.Message fault) { }
        #endregion

        #region MessageLoggers
        /// <summary>
        /// Created only by OutgoMessageLogger, and shares that logger's log.
        /// </summary>
        private class IncomeMessageLogger : IDispatchMessageInspector
        {
            private LogBehaviorAttribute behavior = null;
            private ILog log;

            public IncomeMessageLogger(LogBehaviorAttribute behavior, ILog log)
            {
                this.behavior = behavior;
                this.log = log;
            }

            #region IDispatchMessageInspector Members
            public object AfterReceiveRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                try
                {
                    // Any exception thrown while logging is swallowed, so it does not reach
                    // request processing.
                    log.TraceFormat(Messages.LogBehaviorAfterReceiveRequest, request);
                
                }
                catch { }
                // No correlation state is returned because neither inspector's reply side reads
                // it.
                return null;
            }
            public void BeforeSendReply(ref System.ServiceModel.Channels.Message reply, object correlationState) { }
            #endregion
        }

        private class OutgoMessageLogger : IDispatchMessageInspector
        {
            private LogBehaviorAttribute behavior = null;
            private ILog log;
            /// <summary>
            /// Adds an IncomeMessageLogger to the same inspector collection during construction, so
            /// it sits just before this instance, which the caller adds right afterwards.
            /// </summary>
            public OutgoMessageLogger(LogBehaviorAttribute behavior, EndpointDispatcher ep, string service)
            {
                var mis = ep.DispatchRuntime.MessageInspectors;
                this.behavior = behavior;
                log = Logger.GetLog(service);
                mis.Add(new IncomeMessageLogger(behavior, log));
            }

            #region IDispatchMessageInspector Members
            public object AfterReceiveRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                return null;
            }

            public void BeforeSendReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
            {
                try
                {
                    // Exceptions are swallowed here, as on the request side.
                    log.TraceFormat(Messages.LogBehaviorBeforeSendReply, reply);
                }
                catch { }
            }
            #endregion
        }
        #endregion
    }
}
