/*
 * Contract for sending a clarification: documents listed with sort flags, plus a chosen form, a
 * reporting period and a nullable year; it can veto navigation away.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.LogicLayer.ReportingPeriod;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface ISendClarificationViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        IEnumerable<IDocumentAdapter> Documents { get; }
        bool IsBusy { get; }
        CanCloseUserDialogRequestt DialogRequest { get; }

        IEnumerable<IMetaFormSummary> FormsCollection { get; }
        /// <summary>
        /// SelectedForm is write-only, so bindings can set it but never read it back.
        /// </summary>
        IMetaFormSummary SelectedForm { set; }

        IEnumerable<IFsgsReportingPeriod> ReportingPeriods { get; }
        IFsgsReportingPeriod SelectedReportingPeriod { get; set; }
        int? ReportingYear { get; set; }
        bool IsDescriptionSortAsc { get; set; }
        bool IsCreatedSortAsc { get; set; }
        bool IsStatusSortAsc { get; set; }
    }
}
