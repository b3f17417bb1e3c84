/*
 * Prism event whose payload is the ICompany instance itself, with no wrapper argument.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class SelectedCompanyChangedEvent : CompositePresentationEvent<ICompany>
    {
    }
}
