using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, сообщающее, что компания выбрана для отправки писем
    /// </summary>
    public class CompanyForLetterSelectedEvent : CompositePresentationEvent<ICompany>
    {
    }
}
