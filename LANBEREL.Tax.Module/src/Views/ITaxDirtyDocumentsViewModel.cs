using System.Collections.ObjectModel;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Windows.Forms;
using System.Windows;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели просмотра черновиков документов.
    /// </summary>
    public interface ITaxDirtyDocumentsViewModel : IWithCommandsViewModel
    {
        /// <summary>
        /// Запрос на получение информации о текущих действиях
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Возвращает или задает коллекцию отображаемых документов.
        /// </summary>
        ObservableCollection<IDirtyAdapter> Documents { get; }

        /// <summary>
        /// Возвращает или задает значение, указывающее, занята ли модель просмотра.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Возвращает или задает номер текущей страницы.
        /// </summary>
        int CurrentPageNumber { get; set; }

        /// <summary>
        /// Возвращает или задает общее количество элементов по всем страницам.
        /// </summary>
        int TotalItemsCount { get; set; }

        /// <summary>
        /// Возвращает или задает количество элементов, приходящихся на одну страницу.
        /// </summary>
        int ItemsPerPage { get; set; }

        #region INavigationPathContainer Members

        /// <summary>
        /// Получить значения навигационного пути
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }

        #endregion

        /// <summary>
        /// Запрос на отправку отчета.
        /// </summary>
        UserDialogRequest ConfirmSendDialog { get; }

        /// <summary>
        /// Запрос на выполнение действия с выбором "да" или "нет".
        /// </summary>
        UserDialogRequest ConfirmYesNoDialog { get; }

        /// <summary>
        /// Запрос на выбор типа выгрузки.
        /// </summary>
        UserDialogRequest SelectionModeDialog { get; }
    }
}
