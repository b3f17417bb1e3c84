/*
 * Prism event whose payload is a single document exchange (IDocumentExchange).
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.Module.Events
{
    public class PribevioDocumentExchangeSelectedEvent : CompositePresentationEvent<IDocumentExchange>
    {
    }
}
