using System.Collections.ObjectModel;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// List of ordered statements, with sorting per column and paging.
    /// </summary>
    public interface IOrderedStatementsViewModel : IWithCommandsViewModel, INavigationAware
    {
        /// <summary>
        /// Направление сортировки массива данных по дате
        /// </summary>
        bool IsDateSortAsc { get; set;}
        /// <summary>
        /// Направление сортировки массива данных по инн
        /// </summary>
        bool IsInnSortAsc { get; set; }
        /// <summary>
        /// Направление сортировки массива данных по Огрн
        /// </summary>
        bool IsOgrnSortAsc { get; set;}
        
        /// <summary>
        /// Направление сортировки массива данных по наименованию компании
        /// </summary>
        bool IsCompanyNameSortAsc { get; set;}

        /// <summary>
        /// Заказанные выписки.
        /// </summary>
        ObservableCollection<IOrderedStatement> OrderedStatements { get; set; }
        
        /// <summary>
        /// Диалог пользовательский запроса
        /// </summary>
        UserDialogRequest UserRequest { get; }

        /// <summary>
        /// Диалог отображения ошибки
        /// </summary>
        UserDialogRequest ErrorDialog { get; }


        /// <summary>
        /// True while a page is loading.
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Paging state; the current page together with ItemsPerPage sets which statements are
        /// shown.
        /// </summary>
        int CurrentPageNumber { get; set; }

        int TotalItemsCount { get; set; }

        int ItemsPerPage { get; set; }
    }
}
