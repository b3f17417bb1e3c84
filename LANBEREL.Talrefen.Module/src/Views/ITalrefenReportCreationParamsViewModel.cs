namespace LANBEREL.Talrefen.Module.Views
{
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.Regions;

    using LANBEREL.Repository.Entities;
    using LANBEREL.Talrefen.DAL.Enums;

    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Represents methods for Talrefen report generation view model
    /// </summary>
    internal interface ITalrefenReportCreationParamsViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        /// <summary>
        /// Gets available periods
        /// </summary>
        IEnumerable<PeriodType> Periods { get; }

        /// <summary>
        /// Gets or sets selected period
        /// </summary>
        PeriodType? SelectedPeriod { get; set; }

        /// <summary>
        /// Gets or sets selected year
        /// </summary>
        int? SelectedYear { get; set; }

        /// <summary>
        /// Gets available forms
        /// </summary>
        IEnumerable<IBaseReportingInfo> Forms { get; }

        /// <summary>
        /// Gets or sets selected form
        /// </summary>
        IBaseReportingInfo SelectedForm { get; set; }

        /// <summary>
        /// Gets a dialog request for error message
        /// </summary>
        UserDialogRequest ErrorRequest { get; }

        /// <summary>
        /// Gets a dialog request for switching to another view
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }
    }
}
