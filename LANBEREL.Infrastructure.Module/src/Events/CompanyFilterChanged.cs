/*
 * Prism event whose payload is a CompanyFilterChangedArgs describing the company filter.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Module.Events
{
    public class CompanyFilterChanged : CompositePresentationEvent<CompanyFilterChangedArgs>
    {
    }
}
