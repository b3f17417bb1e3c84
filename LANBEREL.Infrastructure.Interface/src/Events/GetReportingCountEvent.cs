/*
 * Prism composite event that carries a GetReportingCountEventArg payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class GetReportingCountEvent : CompositePresentationEvent<GetReportingCountEventArg>
    {
    }
}
