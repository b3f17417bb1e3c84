using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, запрашивающее коллекцию предыдущих и следующих отчетных документов 
    /// </summary>
    public class RequestNextReportsEvent : CompositePresentationEvent<RequestNextReportsArg>
    {
    }
}
