using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, возвращающее коллекцию запрошенных предыдущих и следующих отчетных документов
    /// </summary>
    public class ResponseNextReportsEvent : CompositePresentationEvent<IEnumerable<INextReportingInfo>>
    {
    }
}
