using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Paged list of exchange documents; the view binds its paging and busy state.
    /// </summary>
    public interface IPfrDirtyDocumentsViewModel : IViewModel, INotifyPropertyChanged
        , IWithCommandsViewModel
    {
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Диалоговое окно с предупреждением, что необходимо включить ПОПД
        /// </summary>
        UserDialogRequest DisabledPOPDErrorDialog { get; }

        /// <summary>
        /// Окно выбора режима отправки
        /// </summary>
        UserDialogRequest SelectionModeDialog { get; }

        /// <summary>
        /// Items shown on the current page, each with a check flag for group actions.
        /// </summary>
        ObservableCollection<IDirtyAdapter> Exchanges { get; }

        /// <summary>
        /// Находится ли в состоянии обработки запроса
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Номер текущей страницы
        /// </summary>
        int CurrentPageNumber { get; set; }
        /// <summary>
        /// Всего элементов
        /// </summary>
        int TotalItemsCount { get; set; }
        /// <summary>
        /// Элементов на странице
        /// </summary>
        int ItemsPerPage { get; set; }

        /// <summary>
        /// Path displayed for the current navigation position.
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }
    }

}
