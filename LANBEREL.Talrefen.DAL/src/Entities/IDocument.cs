/*
 * Content entity contract for documents, which refer to their connection by Guid rather than by
 * object reference. Report metadata is exposed read-only and can be set only through
 * SetReportInfo, with all five values at once.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Talrefen.DAL.Entities
{
    public interface IDocument : IContentEntity
    {
        DateTime CreationDate { get; set; }
        string FileName { get; set; }
        Guid ConnectionIdentifier { get; set; }
        DocumentState State { get; set; }
        bool Viewed { get; set; }

        string UserLogin { get; set; }

        IEnumerable<IAttachment> Attachments { get; set; }

        IReportInfo ReportInfo { get; }

        void SetReportInfo(string formName, int year, PeriodType period, string formCode, string version);
    }
}
