/*
 * CompositeEventWithWaitSubscribers event that carries a RequestDisabledReportingEventArg payload
 * to subscribers.
 */
using LANBEREL.Utility.Prism;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestDisabledReportingEvent : CompositeEventWithWaitSubscribers<RequestDisabledReportingEventArg>
    {
    }
}
