using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие обновления состояния организации (архивная)
    /// </summary>
    public class CompanyArchiveStateChangedEvent : CompositePresentationEvent<ICompany>
    {

    }
}
