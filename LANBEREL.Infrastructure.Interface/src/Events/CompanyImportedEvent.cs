using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Ивент, вызывается при добавлении новой компании
    /// </summary>
    public class CompanyImportedEvent : CompositePresentationEvent<ICompany>
    {
    }
}
