/*
 * Prism event asking for tree counters to be recalculated for a company.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
namespace LANBEREL.Fsrar.Module.Events
{
    class RecalcTreeCounters: CompositePresentationEvent<ICompany>
    {
    }
}
