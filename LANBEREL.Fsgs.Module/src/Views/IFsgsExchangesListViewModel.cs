/*
 * Contract for the exchanges list view model: a set of exchange adapters with one selection, the
 * navigation tree node it shows, paging values and the navigation path.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsExchangesListViewModel : IExchangesListViewModel, IWithCommandsViewModel, INavigationAware
    {
        CanCloseUserDialogRequestt DialogRequest { get; }

        IEnumerable<IExchangeAdapter> Exchanges { get; set; }

        IExchangeAdapter SelectedExchange { get; set; }

        bool IsBusy { get; }

        NavigationTreeNodes State { get; }

        /// <summary>
        /// All three paging values are settable, so a bound pager can write back the page number
        /// and page size as well as read them.
        /// </summary>
        int CurrentPageNumber { get; set; }
        int TotalItemsCount { get; set; }
        int ItemsPerPage { get; set; }
        NavigationPathInfo NavigationPathInfo { get; }
        bool IsShowRoute { get; set; }
        bool IsShowSettings { get; set; }
    }
}
