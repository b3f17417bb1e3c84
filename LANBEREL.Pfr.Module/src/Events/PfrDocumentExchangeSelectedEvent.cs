/*
 * Prism event whose payload is the selected IDocumentExchange itself, with no wrapper argument.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
    class PfrDocumentExchangeSelectedEvent: CompositePresentationEvent<IDocumentExchange>
    {
    }
}
