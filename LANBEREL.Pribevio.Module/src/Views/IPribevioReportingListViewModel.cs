using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    ///     Allows work with view of reporting info
    /// </summary>
    public interface IPribevioReportingListViewModel : IExchangesListViewModel, IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        ///     Gets reports
        /// </summary>
        IEnumerable<IPribevioReportingListAdapter> Reports { get; }

        /// <summary>
        ///     Gets request to close the view
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        ///     Gets or sets <see cref="IPribevioReportingListAdapter.Description" /> sorting order
        /// </summary>
        bool IsDescriptionSortAsc { get; set; }

        /// <summary>
        ///     Gets or sets <see cref="IPribevioReportingListAdapter.CreationDate" /> sorting order
        /// </summary>
        bool IsCreatedSortAsc { get; set; }

        /// <summary>
        ///     Gets or sets <see cref="IPribevioReportingListAdapter.Status" /> sorting order
        /// </summary>
        bool IsStatusSortAsc { get; set; }

        /// <summary>
        ///     Gets or sets <see cref="IPribevioReportingListAdapter.PeriodDescription" /> sorting order
        /// </summary>
        bool IsPeriodSortAsc { get; set; }

        /// <summary>
        ///     Gets or sets <see cref="IPribevioReportingListAdapter.ReportingYear" /> sorting order
        /// </summary>
        bool IsYearSortAsc { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating the current page number
        /// </summary>
        int CurrentPageNumber { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating total items count
        /// </summary>
        int TotalItemsCount { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating items per page
        /// </summary>
        int ItemsPerPage { get; set; }

        /// <summary>
        ///     Gets navigation path info
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }

        /// <summary>
        ///     Gets a value indicating whether is view busy
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        ///     Gets or sets a value indicating whether view is showing settings
        /// </summary>
        bool IsShowSettings { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether need to show routes
        /// </summary>
        bool IsShowRoute { get; set; }
    }

    /// <summary>
    ///     Allows work with adapter of reporting info
    /// </summary>
    public interface IPribevioReportingListAdapter
    {
        /// <summary>
        ///     Gets or sets a value indicating whether item is selected
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        ///     Gets Description for report
        /// </summary>
        string Description { get; }

        /// <summary>
        ///     Gets reg. No. from route
        /// </summary>
        string RouteRegNumber { get; }

        /// <summary>
        ///     Gets period of report
        /// </summary>
        string PeriodDescription { get; }

        /// <summary>
        ///     Gets year of report
        /// </summary>
        int? ReportingYear { get; }

        /// <summary>
        ///     Gets creation date of report
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        ///     Gets company on business process stage
        /// </summary>
        StatementStatus Status { get; }

        /// <summary>
        ///     Gets or sets a value indicating whether data of report was locked
        /// </summary>
        bool Viewed { get; set; }

        /// <summary>
        ///     Gets user department login
        /// </summary>
        string UserLogin { get; }

        /// <summary>
        ///     Gets a value indicating whether the document has the form
        /// </summary>
        bool IsDocumentHasTheForm { get; }

        /// <summary>
        ///     Gets  adapted info
        /// </summary>
        IReportingInformation AdaptedItem { get; }

        /// <summary>
        ///     Gets  file name
        /// </summary>
        string FileName { get; }
    }
}
