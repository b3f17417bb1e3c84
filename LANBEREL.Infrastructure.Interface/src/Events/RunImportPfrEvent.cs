/*
 * Prism composite event whose payload is its own type, carrying RegionName.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RunImportPfrEvent : CompositePresentationEvent<RunImportPfrEvent>
    {
        public string RegionName { get; set; }
    }
}
