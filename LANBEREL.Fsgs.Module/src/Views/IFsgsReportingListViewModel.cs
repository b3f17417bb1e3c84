/*
 * Contract for the documents list view model: reporting adapters with one selection, per-column
 * sort flags, paging values and a navigation path, hosted in a Prism region that can confirm
 * leaving it.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsReportingListViewModel :  IExchangesListViewModel, IWithCommandsViewModel, INavigationAware, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        IEnumerable<IFsgsReportingInfoAdapter> Reports { get; }
        IFsgsReportingInfoAdapter SelectedReporting { get; set; }

        CanCloseUserDialogRequestt DialogRequest { get; }
        /// <summary>
        /// Each sort flag is a plain settable bool, so a column's direction is either ascending or
        /// descending, with no separate unsorted state in the flag itself.
        /// </summary>
        bool IsDescriptionSortAsc { get; set; }
        bool IsCreatedSortAsc { get; set; }
        bool IsStatusSortAsc { get; set; }
        bool IsDepartmentSortAsc { get; set; }
        bool IsRegionSortAsc { get; set; }
        bool IsPeriodSortAsc { get; set; }
        bool IsYearSortAsc { get; set; }

        int CurrentPageNumber { get; set; }
        int TotalItemsCount { get; set; }
        int ItemsPerPage { get; set; }

        NavigationPathInfo NavigationPathInfo { get; }
        bool IsBusy { get; }
        bool IsShowRoute { get; set; }
    }
}
