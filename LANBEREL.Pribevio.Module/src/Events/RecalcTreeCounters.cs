using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Asks the navigation tree to recount its counters for the company.
    /// </summary>
    public class RecalcTreeCounters : CompositePresentationEvent<ICompany>
    {
    }
}
