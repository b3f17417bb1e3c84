/*
 * Prism event with a bool payload about showing the main report list.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Module.Events
{
    class ShowMainReportListEvent : CompositePresentationEvent<bool>
    {
    }
}
