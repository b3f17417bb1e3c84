/*
 * Prism event with a ViewTransactionEvenArgs payload; it declares no members.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
   internal class PfrShowRelatedDocumentEvent: CompositePresentationEvent<ViewTransactionEvenArgs>
    {
    }
}
