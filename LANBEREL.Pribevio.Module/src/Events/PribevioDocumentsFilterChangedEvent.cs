using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Raised by the exchanges list filter with the filter to apply.
    /// </summary>
    public class PribevioDocumentsFilterChangedEvent : CompositePresentationEvent<CompoundSpecificationFilterArg>
    {
    }
}
