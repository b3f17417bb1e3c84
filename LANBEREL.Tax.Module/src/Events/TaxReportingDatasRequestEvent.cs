using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Requests the documents of a form for a reporting period.
    /// </summary>
    public class TaxReportingDatasRequestEvent : CompositePresentationEvent<TaxReportingDatasRequestEventArgs>
    {
    }
}
