using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The tree counters of the connection must be counted again.
    /// </summary>
    public class RecalcTreeCounters : CompositePresentationEvent<IConnection>
    {
    }
}
