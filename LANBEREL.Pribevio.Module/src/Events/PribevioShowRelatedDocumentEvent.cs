using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Asks the exchange document view to show the main document of the transaction.
    /// </summary>
    public class PribevioShowRelatedDocumentEvent : CompositePresentationEvent<ITransaction>
    {
    }
}
