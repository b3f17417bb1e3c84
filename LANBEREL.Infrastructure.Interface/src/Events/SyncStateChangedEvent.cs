using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// событие, сигнализирующее, что учетная запись отчетной компании изменила свое состояние на сервере
    /// </summary>
    public class SyncStateChangedEvent : CompositePresentationEvent<ICompany>
    {
    }
}
