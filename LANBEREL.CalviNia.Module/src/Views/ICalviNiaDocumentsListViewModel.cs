/*
 * Contract for the documents list view model. The view binds to Documents together with the
 * settable paging values CurrentPageNumber, TotalItemsCount and ItemsPerPage. It also binds to the
 * navigation path, the selection and dirty-mode flags, dialog requests, and the delayed busy state
 * inherited from IDelayBusyViewModel.
 */
using System.Collections.Generic;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.CalviNia.DAL.Entities;

namespace LANBEREL.CalviNia.Module.Views
{
    interface ICalviNiaDocumentsListViewModel : IDelayBusyViewModel, IWithCommandsViewModel, IRegionMemberLifetime
    {
        IEnumerable<IDocumentAdapter> Documents { get; }

        int CurrentPageNumber { get; set; }

        int TotalItemsCount { get; set; }

        int ItemsPerPage { get; set; }

        NavigationPathInfo NavigationPathInfo { get; }

        Boolean StateSelection { get; }

        Boolean IsDirtyMode { get; }

        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ErrorDialog { get; }

        UserDialogRequest InfoDialog { get; }

        UserDialogRequest ConfirmDialog { get; }
    }
}
