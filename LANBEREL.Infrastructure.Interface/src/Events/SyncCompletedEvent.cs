using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Синхронизация завершена
    /// </summary>
    public class SyncCompletedEvent : CompositePresentationEvent<ICompany>
    {
    }
}
