/*
 * View-model contract for a paged, sortable list of accepted financial statements, with
 * user-request and error dialogs.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    public interface IFinRepListCollectionViewModel : IWithCommandsViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Each sort flag is bool?, so besides the two directions it can also be null.
        /// </summary>
        bool? IsDateSortAsc { get; set; }
        bool? IsInnSortAsc { get; set; }
        bool? IsReportingTypeSortAsc { get; set; }
        UserDialogRequest UserRequest { get; }
        UserDialogRequest ErrorDialog { get; }
            
        /// <summary>
        /// Paging state: page number, total count and page size, all settable.
        /// </summary>
        int CurrentPageNumber { get; set; }
        int TotalItemsCount { get; set; }
        int ItemsPerPage { get; set; }
        /// <summary>
        /// IsBusy is read-only here; only the implementer changes it.
        /// </summary>
        bool IsBusy { get; }

        ObservableCollection<IFinancialStatement> FinancialReportings { get; }
    }
}
