/*
 * Prism event with a ViewExchangeEventArgs payload; several other view events in this namespace
 * use the same argument type.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    internal class ViewDetailsEvent : CompositePresentationEvent<ViewExchangeEventArgs>
    {

    }
}
