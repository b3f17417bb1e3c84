/*
 * Prism composite event that carries an ExternalCreateDocumentArg payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class ExternalCreateDocument : CompositePresentationEvent<ExternalCreateDocumentArg>
    {
    }
}
