using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Compoosite presentation event core functionality class
    /// DirtyDocumentsListFilterChangedEvent (fired from infrastcructure to trees view model)
    /// </summary>
    public class DirtyDocumentsListFilterChangedEvent : CompositePresentationEvent<ReportingInformationQueryParam>
    {
    }
}
