using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Pfr.LogicLayer.Entities;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Paged, sortable document list; each IsXxxSortAsc flag sets the direction of sorting on its
    /// column.
    /// </summary>
    public interface IPfrDocumentsListViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, IExchangesListViewModel
    {
        IEnumerable<IDocumentAdapter> Documents { get; set; }

        IDocumentAdapter SelectedDocument { get; set; }
        
        /// <summary>
        /// Находится ли в состоянии обработки запроса
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// имя вкладки, из которой открывается представление
        /// </summary>
        NavigationTreeNodes State { get; }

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
        /// Shows where the list sits in the navigation tree.
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }

        /// <summary>
        /// Видимость фильтра 
        /// </summary>
        bool IsShowSettings { get; set; }

        /// <summary>
        /// Видимость маршрутов 
        /// </summary>
        bool IsShowRoute { get; set; }

        /// <summary>
        /// Сортровка по полю подразделение
        /// </summary>
        bool IsDepartmentSortAsc { get; set; }
        /// <summary>
        /// Сортровка по региону
        /// </summary>
        bool IsRegionSortAsc { get; set; }
        /// <summary>
        /// Сортровка по периоду
        /// </summary>
        bool IsPeriodSortAsc { get; set; }
        /// <summary>
        /// Сортровка по году
        /// </summary>
        bool IsYearSortAsc { get; set; }
       
    }

}
