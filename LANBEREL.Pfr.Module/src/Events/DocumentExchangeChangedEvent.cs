/*
 * Prism event whose payload type is the event class itself. The published argument is an instance
 * of this class that carries Exchange and ViewMode.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
    class DocumentExchangeChangedEvent : CompositePresentationEvent<DocumentExchangeChangedEvent>
    {
        public IDocumentExchange Exchange
        {
            get; 
            set;
        }

        public ViewMode ViewMode
        {
            get;
            set;
        }
    }
}
