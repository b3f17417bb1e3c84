using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    ///     Provides interacrion with sent claifications view
    /// </summary>
    public interface ISendClarificationViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        ///     Gets list of exchanges
        /// </summary>
        IEnumerable<IExchangeAdapter> Exchanges { get; }

        /// <summary>
        ///     Gets a value indicating whether view is busy
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        ///     Gets request to close the view
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        ///     Gets or sets <see cref="IExchangeAdapter.Subject" /> sorting order
        /// </summary>
        bool IsDescriptionSortAsc { get; set; }

        /// <summary>
        ///     Gets or sets <see cref="IExchangeAdapter.MessageDate" /> sorting order
        /// </summary>
        bool IsCreatedSortAsc { get; set; }

        /// <summary>
        ///     Gets or sets <see cref="IExchangeAdapter.State" /> sorting order
        /// </summary>
        bool IsStatusSortAsc { get; set; }

        /// <summary>
        ///     Gets reporting periods
        /// </summary>
        IEnumerable<LogicLayer.ReportingPeriod.IPribevioReportingPeriod> ReportingPeriods { get; }

        /// <summary>
        ///     Gets or sets selected reporting period
        /// </summary>
        LogicLayer.ReportingPeriod.IPribevioReportingPeriod SelectedReportingPeriod { get; set; }

        /// <summary>
        ///     Gets or sets reporting year
        /// </summary>
        int? ReportingYear { get; set; }

        /// <summary>
        ///     Gets forms collection
        /// </summary>
        IEnumerable<IReportingInfo> FormsCollection { get; }

        /// <summary>
        ///     Gets or sets selected form
        /// </summary>
        IReportingInfo SelectedForm { get; set; }
    }
}
