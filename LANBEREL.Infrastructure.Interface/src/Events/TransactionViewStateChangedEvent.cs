using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие изменения состояния письма (просмотрен/не просмотрен)
    /// </summary>
    public class TransactionViewStateChangedEvent : CompositePresentationEvent<TransactionViewStateChangedEvent>
    {
        /// <summary>
        /// Document identifier of the letter whose viewed state changed.
        /// </summary>
        public string MainDocumentIdentifier { get; set; }

        public bool IsViewed { get; set; }

        /// <summary>
        /// Тип модуля 
        /// </summary>
        public ModuleType modulType { get; set; }
    }
}
