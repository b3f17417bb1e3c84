/*
 * Document contract: a content entity with metadata, a link to its connection by Guid, and report
 * info that is read-only and set through SetReportInfo.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.CalviNia.DAL.Enums;


namespace LANBEREL.CalviNia.DAL.Entities
{
    /// <summary>
    /// Документ/отчет
    /// </summary>
    public interface IDocument : IContentEntity
    {
        DateTime CreationDate { get; set; }

        string FileName { get; set; }

        Guid ConnectionIdentifier { get; set; }

        DocumentState State { get; set; }

        bool Viewed { get; set; }

        string UserLogin { get; set; }

        IReportInfo ReportInfo { get; }

        /// <summary>
        /// Sets all five report fields together.
        /// </summary>
        void SetReportInfo(string formName, int year, PeriodType period, string formCode, string version);
    }
}
