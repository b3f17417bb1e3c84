using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Repository.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    ///     Provides interactions with viewmodel of report parameters
    /// </summary>
    public interface IPribevioReportParamsViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        ///     Gets list of reporting periods
        /// </summary>
        IEnumerable<IPribevioReportingPeriod> ReportingPeriods { get; }

        /// <summary>
        ///     Gets or sets selected reporting period
        /// </summary>
        IPribevioReportingPeriod SelectedReportingPeriod { get; set; }

        /// <summary>
        ///     Gets or sets reporting year
        /// </summary>
        int? ReportingYear { get; set; }

        /// <summary>
        ///     Gets list of reporting form info
        /// </summary>
        IEnumerable<IReportingInfo> FormsCollection { get; }

        /// <summary>
        ///     Gets or sets selected form
        /// </summary>
        IReportingInfo SelectedForm { get; set; }

        /// <summary>
        ///     Gets request on error
        /// </summary>
        UserDialogRequest ErrorRequest { get; }

        /// <summary>
        ///     Gets list of connections
        /// </summary>
        IEnumerable<IConnection> Connections { get; }

        /// <summary>
        ///     Gets or sets selected connection
        /// </summary>
        IConnection SelectedConnection { get; set; }
    }
}
