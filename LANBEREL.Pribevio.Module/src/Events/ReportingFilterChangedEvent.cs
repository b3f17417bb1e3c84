using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Raised by the reporting filter with the query to apply to the reporting list.
    /// </summary>
    public class ReportingFilterChangedEvent : CompositePresentationEvent<ReportingInformationQueryParam>
    {
    }
}
