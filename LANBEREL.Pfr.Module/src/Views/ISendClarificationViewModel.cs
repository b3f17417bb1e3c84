/*
 * Contract for a Prism region view model that picks a reporting year, a period or a month, and a
 * form, then lists matching documents with sort toggles. IsBusy and ErrorDialog report progress
 * and failures, and navigation away must be confirmed.
 */
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.Module.Views.PfrReportCreationParamsViewAdapters;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Pfr.Module.Views
{
    public interface ISendClarificationViewModel : IWithCommandsViewModel,
                                                 IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        IEnumerable<IPfrReportingPeriod> ReportingPeriods { get; }
        IPfrReportingPeriod SelectedReportingPeriod { get; set; }
        int? ReportingYear { get; set; }
        IEnumerable<IPfrReportingInfo> FormsCollection { get; }
        IPfrReportingInfo SelectedForm { get; set; }
        /// <summary>
        /// Read-only; the view can bind it to block input while the work runs.
        /// </summary>
        bool IsBusy { get; }
        IEnumerable<IDocumentAdapter> Documents { get; }
        UserDialogRequest ErrorDialog { get; }
        bool IsMonthlyReport { get; }
        /// <summary>
        /// Nullable value, so no month need be selected; it applies when IsMonthlyReport holds.
        /// </summary>
        MonthAdapter? SelectedReportingMonth { get; set; }
        IEnumerable<MonthAdapter> ReportingMonths { get; }
        /// <summary>
        /// Each sort flag is settable, so column headers can toggle ascending or descending order.
        /// </summary>
        bool IsDescriptionSortAsc { set; get; }
        bool IsCreatedSortAsc { set; get; }
        bool IsStatusSortAsc { set; get; }
    }
}
