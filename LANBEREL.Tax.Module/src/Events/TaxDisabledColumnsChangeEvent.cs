using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The event type is its own payload, carrying the column shown or hidden.
    /// </summary>
    public class TaxDisabledColumnsChangeEvent : CompositePresentationEvent<TaxDisabledColumnsChangeEvent>
    {
        public TaxColumns TaxColumns { get; set; }
    }
}
