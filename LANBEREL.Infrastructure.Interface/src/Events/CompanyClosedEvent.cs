using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Акваривание отчетной компании завершено
    /// </summary>
    public class CompanyClosedEvent : CompositePresentationEvent<ICompany>
    {
    }
}
