using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие изменения состояния документа (просмотрен/не просмотрен)
    /// </summary>
    public class DocumentViewStateChangedEvent : CompositePresentationEvent<DocumentViewStateChangedEvent>
    {
        public string DocumentIdentifier { get; set; }

        public bool IsViewed { get; set; }

        /// <summary>
        /// Тип модуля 
        /// </summary>
        public ModuleType modulType { get; set; }

        public bool? NeedClose { get; set; }
    }
}
