/*
 * Contract for a paged list of document adapters that takes part in Prism navigation through
 * INavigationAware. It exposes the full observable collection, an untyped sequence for the current
 * page, and the page number, total count and page size. It also has a busy flag, close and
 * selection-mode dialog requests, and navigation path information.
 */
using System.Collections;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsDirtyDocumentsViewModel : IWithCommandsViewModel, INavigationAware
    {
        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest SelectionModeDialog { get; }

        ObservableCollection<IDirtyAdapter> Documents { get; }
      
        IEnumerable PageDocuments { get; set; }
     
        bool IsBusy{ get; }

        /// <summary>
        /// Текущая страница
        /// </summary>
        int CurrentPageNumber { get; set; }

        int TotalItemsCount { get; set; }

        int ItemsPerPage { get; set; }

        NavigationPathInfo NavigationPathInfo { get; }
    }

}
