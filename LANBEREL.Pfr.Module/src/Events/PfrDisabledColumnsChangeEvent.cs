/*
 * Prism event whose payload type is the event class itself; the published instance carries a
 * PfrColumns value.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.Module.Events
{
    internal class PfrDisabledColumnsChangeEvent: CompositePresentationEvent<PfrDisabledColumnsChangeEvent>
    {
        public PfrColumns PfrColumns
        {
            get;
            set;
        }
    }
}
