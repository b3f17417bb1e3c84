namespace LANBEREL.Talrefen.Module.Views
{
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Paged document list; the page count follows from TotalItemsCount and ItemsPerPage, e.g. 61
    /// items at 20 per page gives 4 pages.
    /// </summary>
    internal interface ITalrefenDocumentsListViewModel : IDelayBusyViewModel, IWithCommandsViewModel, IRegionMemberLifetime
    {
        int CurrentPageNumber { get; set; }

        int TotalItemsCount { get; set; }

        int ItemsPerPage { get; set; }

        /// <summary>
        /// Navigation path info
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }
        
        /// <summary>
        /// Documents list for navigation section
        /// </summary>
        IEnumerable<IDocumentAdapter> Documents { get; }

        /// <summary>
        /// True when the list is filtered by a navigation tree state rather than showing all
        /// documents.
        /// </summary>
        bool StateSelection { get; }
        
        /// <summary>
        /// Dirty documents mode is selected
        /// </summary>
        bool IsDirtyMode { get; }

        /// <summary>
        /// Dialog request for closing
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Error dialog
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Info dialog
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Confirm dialog
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }
    }
}
