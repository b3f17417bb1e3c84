/*
 * Contract for a stored document whose content comes from IContentEntity. It holds a creation
 * date, file name, viewed flag, owning connection by Guid, and processing and check states.
 * Signatures and ReportInfo have no setters, so AddSignature and SetReportInfo are the only ways
 * to change them.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsrar.DAL.Entities
{
    public interface IDocument : IContentEntity
    {
        # region Свойства

        DateTime CreationDate { get; set; }

        String FileName { get; set; }

        Boolean Viewed { get; set; }

        Guid ConnectionIdentifier { get; set; }

        DocumentState State { get; set; }

        CheckDocumentState CheckState { get; set; }

        IEnumerable<ISignature> Signatures { get; }

        void AddSignature(String certThumbprint, System.IO.Stream signedContent);

        Boolean IsSignaturesChanged { get; }

        IReportInfo ReportInfo { get; }

        void SetReportInfo(String formName, int year, PeriodType period, String formCode, String version);

        #endregion
    }
}
