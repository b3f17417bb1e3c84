using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Asks the transaction panels to show the transaction.
    /// </summary>
    public class PribevioShowTransactionEvent : CompositePresentationEvent<ITransaction>
    {
    }
}
