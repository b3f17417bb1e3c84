using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Edo.Module.Events
{
    /// <summary>
    /// Событие открытия сообщения; тип события служит и своими данными.
    /// </summary>
    public class ViewMessageEvent : CompositePresentationEvent<ViewMessageEvent>
    {
        /// <summary>
        /// Режим открытия
        /// </summary>
        public ViewMode ViewMode { get; set; }

        /// <summary>
        /// Главный документ сообщения
        /// </summary>
        public IDocument Document { get; set; }

        /// <summary>
        /// Выбранный документ сообщения
        /// </summary>
        public IDocument SelectedDocument { get; set; }

        /// <summary>
        /// Выбранное вложение
        /// </summary>
        public IAttachment SelectedAttachment { get; set; }

        /// <summary>
        /// Идентификатор группы обменов; пустая строка, когда группы нет
        /// </summary>
        public string GroupIdentifire { get; set; } = string.Empty;
    }
}
