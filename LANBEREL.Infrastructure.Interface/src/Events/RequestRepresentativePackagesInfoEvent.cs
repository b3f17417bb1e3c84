using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Query for presentation event class - get packages info from the representative mail manager 
    /// </summary>
    public class RequestRepresentativePackagesInfoEvent : CompositePresentationEvent<RequestRepresentativePackagesInfoArg>
    {
    }
}
