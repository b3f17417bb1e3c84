using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Base;

namespace LANBEREL.Infrastructure.Module.Events
{
    /// <summary>
    /// Carries the changed set of disabled columns in Columns.
    /// </summary>
    class DisabledColumnsChangeEvent : CompositePresentationEvent<DisabledColumnsChangeEvent>
    {
        public Columns Columns { get; set; }
    }
}
