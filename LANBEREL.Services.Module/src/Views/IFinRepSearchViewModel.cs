/*
 * View-model contract for searching and requesting financial reports. It exposes the search
 * fields, a format choice, paged query results, and error and certificate dialogs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    public interface IFinRepSearchViewModel : IWithCommandsViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        UserDialogRequest ErrorDialog { get; }
        CanCloseUserDialogRequestt CertDialogRequest { get; }
        ObservableCollection<FinReportSearchQueryAdapter> SearchQueries { get; }
        IEnumerable<ReportFormatType> FormatTypes { get; }
        /// <summary>
        /// Nullable, unlike FormatType in IFinRequestParametersViewModel, so no format may be
        /// chosen yet.
        /// </summary>
        ReportFormatType? SelectedFormatType { get; set; }
        int CurrentPageNumber { get; set; }
        int TotalItemsCount { get; set; }
        int ItemsPerPage { get; set; }
        /// <summary>
        /// Inn, Okpo and Year are strings, so validation is left to implementers.
        /// </summary>
        string Inn { get; set; }
        string Okpo { get; set; }
        string Year { get; set; }
        /// <summary>
        /// Get-only; implementers derive it from the entered fields.
        /// </summary>
        bool CanSearch { get; }
    }
}
