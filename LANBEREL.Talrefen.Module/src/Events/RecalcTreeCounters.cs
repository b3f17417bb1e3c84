/*
 * Declares a Prism event whose payload is a company, as an ICompany instance.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Talrefen.Module.Events
{
    class RecalcTreeCounters : CompositePresentationEvent<ICompany>
    {
    }
}
