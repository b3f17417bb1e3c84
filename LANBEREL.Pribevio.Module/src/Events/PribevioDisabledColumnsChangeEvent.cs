using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// The event type is its own payload, carrying the columns to disable.
    /// </summary>
    public class PribevioDisabledColumnsChangeEvent : CompositePresentationEvent<PribevioDisabledColumnsChangeEvent>
    {
        public PribevioColumns PribevioColumns { get; set; }
    }
}
