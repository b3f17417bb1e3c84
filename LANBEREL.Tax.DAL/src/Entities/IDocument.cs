/*
 * Describes a tax document entity with stored content and everything hung on it: declaration data,
 * route, related mail message, signatures, attachments, history, reporting data and a parameter
 * dictionary. Many reference and collection members are paired with a read-only Is...Changed flag.
 * Content parts are cleared through dedicated Clear methods, and child records are created through
 * Add methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Сущность "Документ"
    /// </summary>
    public interface IDocument : IContentEntity
    {
        string Name { get; set; }

        string OriginalName { get; set; }

        string Description { get; set; }

        string Theme { get; set; }

        string Knd { get; set; }
       
        int RelayTaxDepartmentCode { get; set; }
        
        int TaxDepartmentCode { get; set; }
        
        int TaxCode { get; }
     
        bool Viewed { get; set; }

        bool IsDirty { get; }
       
        bool IsSigned { get; }
       
        bool IsError { get; set; }

        bool IsReceived { get; set; }

        bool IsWaiting { get; set; }

        bool IsRequiresUserAccept { get;  }

        bool IsComplaint { get; }

        bool IsSynchronized { get; set; }

        bool IsAnswered { get; set; }

        decimal Version { get; set; }

        DocumentAcceptState AcceptState { get; set; }
      
        Direction Direction { get; set; }
       
        CheckDocumentState CheckState { get; set; }
      
        DocumentContentType ContentType { get; set; }

        /// <summary>
        /// Named in full because LANBEREL.Tax.Repository.Enums is not imported here; it is a
        /// different enum from DocumentContentType above.
        /// </summary>
        LANBEREL.Tax.Repository.Enums.ContentType Order693ContentType { get; set; }

        bool IsExternalMigrated { get; }

        ITax Tax { get;  set; }
       
        bool IsTaxChanged { get; }

        /// <summary>
        /// Starts a fluent ITaxBuilder chain that ends in Build, which yields an ITax of the kind
        /// held in Tax.
        /// </summary>
        ITaxBuilder CreateTax();

        /// <summary>
        /// The classification flags from here down to IsDistribution have no setters, so they
        /// cannot be assigned through this interface.
        /// </summary>
        bool IsDocument { get; }
      
        bool IsTax { get; }
      
        bool IsInfoRequest { get; }
      
        bool IsXmlQuery { get; }
      
        bool IsStatement { get; }

        bool IsBankToGniNote { get; }
       
        bool IsInventoryOfDocs { get; }
      
        bool IsInfSoob { get; }
       
        bool IsNonformal { get; }
       
        bool IsLetterOrDistribution { get; }
       
        bool IsDeclaration { get; }

        bool Is2Ndfl { get; }
        
        bool IsDistribution { get; }

        DateTime? SentReceiveDate { get; set; }

        DateTime? TaxDepartmentConfirmDate { get; set; }
      
        DateTime CreationDate { get; set; }

        DateTime? SignatureDate { get; set; }
      
        DateTime? CryptDate { get; set; }

        DateTime? PostServerConfirmDate { get; set; }

        /// <summary>
        /// TopDocument has the same type, so documents can be linked to a parent document through
        /// it.
        /// </summary>
        IDocument TopDocument { get; set; }

        string InitialDocumentIdentifier { get; set;}

        ITaxRoute RelatedRoute { get; set; }
      
        bool IsRelatedRouteChanged { get; }

        IMessage RelatedMessage { get; set; }
       
        bool IsRelatedMessageChanged { get; }
       
        void ClearContent();
     
        IEnumerable<ISignature> Signatures { get; set; }
       
        bool IsSignaturesChanged { get; }
       
        ISignature AddSignature(Stream signedContent, string certificateThumbprint);
      
        IEnumerable<IAttachment> Attachments { get; set; }
       
        bool IsAttachmentsChanged { get; }
       
        /// <summary>
        /// Creates an attachment from a name and type and returns the IAttachment, so further
        /// properties can be set on it.
        /// </summary>
        IAttachment AddAttachments(string name, AttachmentType type);
       
        IEnumerable<IDocument> RelatedDocuments { get; set; }
       
        bool IsProcurationChanged { get; }
      
        bool HasProcuration { get; }
      
        Stream ProcurationContent { get; }
       
        void ClearProcurationConetnt();
      
        IEnumerable<IHistoryRecord> HistoryRecords { get; set; }
       
        bool IsHistoryRecordsChanged { get; }

        /// <summary>
        /// Adds one history entry from an action, a timestamp and free-text details, the three
        /// values IHistoryRecord exposes.
        /// </summary>
        void AddHistoryRecord(DocumentHistoryAction action, DateTime date, string details);

        IEnumerable<IReportingData> ReportingDatas { get; set; }
       
        bool IsReportingDatasChanged { get; }
        
        void ClearReportingDatas();
       
        /// <summary>
        /// IReportingData has no setters for SourceID or GroupIdentifier, so through these
        /// interfaces those values are supplied only here.
        /// </summary>
        void AddReportingData(short sourceID, string value, string groupIdentifier);

        /// <summary>
        /// Keyed by AttachmentParam, so synonym members such as AttachKnd and KNDCode reach the
        /// same entry.
        /// </summary>
        IDictionary<AttachmentParam, object> AsAttachProperties { get; set; }

        bool IsAttachPropertiessChanged { get; }

        string UserLogin { get; set; }

        string SessionIdentifier { get; set; }

    }
}
