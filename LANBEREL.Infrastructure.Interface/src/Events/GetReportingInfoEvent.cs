/*
 * Prism composite event that carries a GetReportingInfoEventArg payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class GetReportingInfoEvent : CompositePresentationEvent<GetReportingInfoEventArg>
    {
    }
}
