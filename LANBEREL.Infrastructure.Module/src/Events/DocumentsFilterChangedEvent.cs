using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Infrastructure.Module.Events
{
    /// <summary>
    /// Событие измениния фильтра документов модуля учёта
    /// </summary>
    class DocumentsFilterChangedEvent : CompositePresentationEvent<ReportingInformationQueryParam>
    {
    }
}
