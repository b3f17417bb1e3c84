using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    ///     Provides interactions with view of PRIBEVIO exchanges
    /// </summary>
    public interface IPribevioExchangesListViewModel : IExchangesListViewModel, IWithCommandsViewModel, INavigationAware
    {
        /// <summary>
        ///     Gets or sets a value indicating whether need to show routes
        /// </summary>
        bool IsShowRoute { get; set; }

        /// <summary>
        ///     Gets request to close the view
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        ///     Gets or sets exchanges
        /// </summary>
        IEnumerable<IExchangeAdapter> Exchanges { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating selected exchanges
        /// </summary>
        IExchangeAdapter SelectedExchange { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating the current page number
        /// </summary>
        int CurrentPageNumber { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating total items count
        /// </summary>
        int TotalItemsCount { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating items per page
        /// </summary>
        int ItemsPerPage { get; set; }

        /// <summary>
        ///     Gets a value indicating whether is view busy
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        ///     Gets a value indicating view text
        /// </summary>
        NavigationTreeNodes State { get; }

        /// <summary>
        ///     Gets navigation path info
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }

        /// <summary>
        ///     Gets or sets a value indicating whether view is showing settings
        /// </summary>
        bool IsShowSettings { get; set; }
    }
}
