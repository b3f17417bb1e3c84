/*
 * Prism event whose payload is a CalviNiaOpenDocumentEventArg; it adds no members.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.CalviNia.Module.Events
{
    internal class CalviNiaOpenDocumentEvent : CompositePresentationEvent<CalviNiaOpenDocumentEventArg>
    {
    }
}
