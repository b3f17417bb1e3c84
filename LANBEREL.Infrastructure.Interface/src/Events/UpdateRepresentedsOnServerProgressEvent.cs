/*
 * Prism event that delivers UpdateRepresentedsOnServerProgressArgs, a company plus a progress
 * message, to its subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class UpdateRepresentedsOnServerProgressEvent : CompositePresentationEvent<UpdateRepresentedsOnServerProgressArgs>
    {
    }
}
