/*
 * Row contract for the documents list: it wraps an IReportingInformation and exposes its display
 * fields, with Viewed and IsSelected as the only settable state.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Адаптер для предствления в списке представления "Документы".
    /// </summary>
    public interface IFsgsReportingInfoAdapter
    {
        IReportingInformation AdaptedItem { get; }
        string Description { get; }
        bool Viewed { get; set; }
        DateTime CreationDate { get; }
        StatementStatus Status { get; }
        string DepartmentCode { get; }
        string RegionName { get; }
        /// <summary>
        /// ReportingYear is nullable, so a document may have no year.
        /// </summary>
        int? ReportingYear { get; }
        string ReportingPeriodName { get; }
        bool IsSelected { get; set; }
        string RouteRegNumber { get; }
        string UserLogin { get; }
        bool IsDocumentHasTheForm { get; }
        string FileName { get; }
    }
}
