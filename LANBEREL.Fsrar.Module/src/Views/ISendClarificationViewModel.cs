/*
 * Defines a view model with commands and Prism navigation hooks. It lists documents, offers
 * reporting-period and year choices, and lets one form be picked from a collection. It also
 * exposes a busy flag and three sort-direction flags.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Repository.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Through IConfirmNavigationRequest, the view model can allow or cancel a navigation request.
    /// </summary>
    interface ISendClarificationViewModel : IWithCommandsViewModel, INavigationAware, IConfirmNavigationRequest
    {
        IEnumerable<IDocumentAdapter> Documents { get; }

        IEnumerable<PeriodType> ReportingPeriods { get; }
        /// <summary>
        /// Both the period and the year are nullable, so either one can be left unset.
        /// </summary>
        Nullable<PeriodType> SelectedReportingPeriod { get; set; }
        Nullable<int> ReportingYear { get; set; }
 
        IEnumerable<IBaseReportingInfo> FormsCollection { get; }
        IBaseReportingInfo SelectedForm { get; set; }
 
        /// <summary>
        /// There is no setter here, so consumers can only read the busy state.
        /// </summary>
        Boolean IsBusy { get; }
 
        Boolean IsDescriptionSortAsc { get; set; }
        Boolean IsCreatedSortAsc { get; set; }
        Boolean IsStatusSortAsc { get; set; }
    }
}
