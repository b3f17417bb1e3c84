/*
 * Contract for the view model of the paged tax documents list. It exposes the shown documents as
 * exchange adapters with one selected item, a busy flag, the navigation tree state and path,
 * settable paging values, column visibility switches and per-column sort direction flags.
 */
using Microsoft.Practices.Prism.Interactivity;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxDocumentsListViewModel : IExchangesListViewModel, IWithCommandsViewModel, IViewModel, INotifyPropertyChanged
    {
		IEnumerable<IExchangeAdapter> Documents { get; set; }
        IExchangeAdapter SelectedDocument { get; set; }
        bool IsBusy { get; }
        NavigationTreeNodes State { get; }

        /// <summary>
        /// All three paging values are settable, so the view and the implementation can both change
        /// the page, total and page size.
        /// </summary>
        int CurrentPageNumber { get; set; }
        int TotalItemsCount { get; set; }
        int ItemsPerPage { get; set; }
        
        NavigationPathInfo NavigationPathInfo { get; }


        bool IsShowSettings { get; set; }
        bool IsShowRoute { get; set; }
        bool IsShowCompany { get; set; }

        /// <summary>
        /// One flag per sortable column, named for ascending order.
        /// </summary>
        bool IsDepartmentSortAsc { get; set; }
        bool IsRegionSortAsc { get; set; }
        bool IsPeriodSortAsc { get; set; }
        bool IsYearSortAsc { get; set; }
    }
}
