/*
 * Prism composite event that carries a RequestPeriodsEventArg payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestPeriodsEvent: CompositePresentationEvent<RequestPeriodsEventArg>
    {
    }
}
