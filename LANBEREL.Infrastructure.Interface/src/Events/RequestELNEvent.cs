/*
 * Prism composite event that carries an untyped object payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestELNEvent : CompositePresentationEvent<object>
    {

    }
}
