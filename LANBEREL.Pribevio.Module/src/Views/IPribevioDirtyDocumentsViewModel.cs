/*
 * Paged, navigation-aware list view model for documents wrapped as IDirtyAdapter. Documents holds
 * the observable adapters, while PageDocuments, CurrentPageNumber, ItemsPerPage and
 * TotalItemsCount describe paging and are all settable. It also exposes busy state, a navigation
 * path and dialog requests for closing and choosing a selection mode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioDirtyDocumentsViewModel : IWithCommandsViewModel, INavigationAware
    {
        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest SelectionModeDialog { get; }
        ObservableCollection<IDirtyAdapter> Documents { get; }
        IEnumerable PageDocuments { get; set; }
        bool IsBusy { get; }
        int CurrentPageNumber { get; set; }
        int TotalItemsCount { get; set; }
        int ItemsPerPage { get; set; }
        NavigationPathInfo NavigationPathInfo { get; }
    }
}
