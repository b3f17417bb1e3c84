/*
 * Prism event published with a HeaderNavigationEventArg payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class HeaderNavigationEvent : CompositePresentationEvent<Interface.Events.HeaderNavigationEventArg>
    {
    }
}
