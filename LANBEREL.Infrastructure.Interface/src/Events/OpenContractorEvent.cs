using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Prism event carrying OpenContractorEventArg as its payload: a contractor card is opened.
    /// </summary>
    public class OpenContractorEvent : CompositePresentationEvent<OpenContractorEventArg>
    {
    }
}
