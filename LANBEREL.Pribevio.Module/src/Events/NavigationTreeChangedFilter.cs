/*
 * Prism event whose payload is a CompoundSpecificationFilterArg describing an exchanges filter
 * change.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pribevio.Module.Events
{
    public class NavigationTreeChangedFilter : CompositePresentationEvent<CompoundSpecificationFilterArg>
    {
    }
}
