/*
 * Prism event whose payload is its own type, carrying the Columns value that changed.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.Module.Events
{
    class DisabledColumnsChangeEvent : CompositePresentationEvent<DisabledColumnsChangeEvent>
    {
        public Columns Columns { get; set; }
    }
}
