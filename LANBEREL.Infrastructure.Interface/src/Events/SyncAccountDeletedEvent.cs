using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, сигнализирующее, что учетная запись отчетной компании удалена на сервере
    /// </summary>
    public class SyncAccountDeletedEvent : CompositePresentationEvent<ICompany>
    {
    }
}
