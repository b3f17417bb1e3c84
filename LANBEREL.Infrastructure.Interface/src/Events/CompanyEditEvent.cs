/*
 * Prism event whose payload is a CompositCompanyAndModulEventArgs instance.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class CompanyEditEvent : CompositePresentationEvent<CompositCompanyAndModulEventArgs>
    {
    }
}
