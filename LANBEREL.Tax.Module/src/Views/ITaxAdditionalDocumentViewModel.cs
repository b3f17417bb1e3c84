using System;
using System.Windows;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Требования к модели просмотра дополнительного окна отображения сопроводительного файла
    /// </summary>
    public interface ITaxAdditionalDocumentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Визуальный вид сопроводительного файла
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        /// Запрос для диалога об ожидании результата компоновки
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Запрос для диалога о просмотре результата
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Запрос для диалога об ошибках при сопроводительного файла
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Запрос для диалога об закрытии диалога компоновки
        /// </summary>
        UserDialogRequest ConfirmCloseDialog { get; }

        /// <summary>
        /// Запрос для диалога об экспорте сопроводительного файла
        /// </summary>
        UserDialogRequest ConfirmExportDialog { get; }

        /// <summary>
        /// Получить или установить значения состояния модели просмотра - отображение
        /// синхронизации налоговой структуры
        /// </summary>
        bool IsShowingStructure { get; }

        /// <summary>
        /// Получить название компании
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// Получить наименование документа
        /// </summary>
        string DocumentName { get; }

        /// <summary>
        /// Получить время создания документа
        /// </summary>
        DateTime CreationDate { get; }
    }
}
