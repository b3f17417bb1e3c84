/*
 * Prism composite event that carries a RequestReportParamsEventArg payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestReportParamsEvent : CompositePresentationEvent<RequestReportParamsEventArg>
    {
    }
}
