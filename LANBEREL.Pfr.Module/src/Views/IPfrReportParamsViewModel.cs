/*
 * Contract for a Prism region view model that collects report creation parameters: the reporting
 * year, a period or a month, the form, and the connection to use. The view binds the selections,
 * and the collections supply the choices. Through IConfirmNavigationRequest, Prism asks the
 * implementation before the user navigates away. Error and worker-dictionary dialogs are raised
 * through the interaction request properties.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.Module.Views.PfrReportCreationParamsViewAdapters;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrReportParamsViewModel : IWithCommandsViewModel,
                                                 IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        #region publics

        /// <summary>
        /// Indicates whether the chosen form is reported by month, which decides whether
        /// ReportingMonths or ReportingPeriods applies.
        /// </summary>
        bool IsMonthlyReport { get; }

        bool IsHasPeriodOrMonth { get; }

        /// <summary>
        /// Nullable, so the year can be left unset.
        /// </summary>
        int? ReportingYear { get; set; }

        IEnumerable<CustomPeriod> ReportingPeriods { get; }
        
        CustomPeriod SelectedReportingPeriod { get; set; }

        /// <summary>
        /// MonthAdapter is a value type here, so the nullable form lets the selection be empty.
        /// </summary>
        MonthAdapter? SelectedReportingMonth { get; set; }

        IEnumerable<MonthAdapter> ReportingMonths { get; }

        IEnumerable<IPfrReportingInfo> FormsCollection { get; }

        IPfrReportingInfo SelectedForm { get; set; }

        UserDialogRequest ErrorRequest { get; }

        #endregion

        #region работник-срез

        /// <summary>
        /// Dialog request for the worker dictionary, gated by CanShowWorkersDictionary.
        /// </summary>
        CanCloseUserDialogRequestt WorkerDialogRequest { get; }

        bool CanShowWorkersDictionary { get; }

        #endregion

        #region Внешние контроллы

        IEnumerable<IConnection> Connections { get; } 

        IConnection SelectedConnection { get; set; }

        #endregion
    }
}
