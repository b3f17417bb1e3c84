/*
 * Prism composite event that carries a RequestTaxationSystemArg payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestTaxationSystemEvent : CompositePresentationEvent<RequestTaxationSystemArg>
    {
    }
}
