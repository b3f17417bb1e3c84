/*
 * View-model contract for paged received INN records, with navigation confirmation and region
 * lifetime.
 */
using System.Collections.Generic;
using LANBEREL.Services.Module.Views.ReceivedINN.Adapters;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Services.Module.Views
{
    public interface IReceivedINNViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// A plain List without a setter, so changing its contents raises no collection
        /// notification of its own.
        /// </summary>
        List<IReceivedInnAdapter> CurrentPageItems { get; }
        /// <summary>
        /// Get-only here, unlike the settable totals in the other list view models.
        /// </summary>
        int TotalItemsCount { get; }
        int ItemsPerPage { get; set; }
        int CurrentPageNumber { get; set; }
        bool IsBusy { get; }
    }
}
