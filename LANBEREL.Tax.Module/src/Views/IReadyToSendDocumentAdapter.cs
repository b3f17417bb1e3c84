using System.ComponentModel;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Row adapter for one ready-to-send document. It raises PropertyChanged so selection and check
    /// state show up in the list. Title and CreationDate are read-only text, so UpdateInfo must be
    /// called after the document changes.
    /// </summary>
    public interface IReadyToSendDocumentAdapter : INotifyPropertyChanged
    {
        /// <summary>
        /// Получить документ для печати
        /// </summary>
        IDocument Document { get; set; }

        /// <summary>
        /// Получить заголовок документа
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Состояние проверки документа
        /// </summary>
        CheckDocumentState CheckState { get; set; }

        /// <summary>
        /// Выбран документ или нет
        /// </summary>
        bool IsChecked { get; set; }

        /// <summary>
        /// Обновить поля с данными документа
        /// </summary>
        void UpdateInfo();

        /// <summary>
        /// Время создания документа
        /// </summary>
        string CreationDate { get; }
    }
}
