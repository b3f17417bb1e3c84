/*
 * Presents a tax document to other modules as an IDocumentInfo. Identifier, dates, viewed flag,
 * KND and top document are read live from the wrapped document. Description, status, company,
 * period and the open delegate are fixed when the object is built.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// What the other modules see of a tax document: its name (the tax record name, else the form
    /// label), status, dates, company and period, and how it is opened.
    /// </summary>
    internal class TaxDocumentInfo : IDocumentInfo
    {
        private readonly IDocument _document;

        public TaxDocumentInfo(IDocument document, IFormInfo formInfo, ICompany company, StatementStatus status,
            IReportingPeriod period, OpenDocumentInfoDelegate open = null)
        {
            _document = document;
            // Description fallback: the tax record name, else the form label, else the document's
            // own name. A null formInfo only skips the middle step.
            Description = document.Tax?.Name ?? formInfo?.Label ?? document.Name;
            RelatedCompany = company;
            Status = status;
            Period = period;
            Open = open;
        }

        public OpenDocumentInfoDelegate Open { get; private set; }

        /// <summary>
        /// The only member settable from outside; nothing here sets it.
        /// </summary>
        public Action NavigateToDocument { get; set; }

        public string DocumentIdentifier
        {
            // Reads the identifier from the wrapped document on every call, as text.
            get { return _document.Identifier.ToString(); }
        }

        public ModuleType ModuleType
        {
            get { return ModuleType.Tax; }
        }

        public StatementStatus Status { get; private set; }

        public DateTime CreationDate
        {
            get { return _document.CreationDate; }
        }

        public string Description { get; private set; }

        public ICompany RelatedCompany { get; private set; }

        public DateTime SendDate
        {
            // A document never sent or received reports its creation date as its send date.
            get { return _document.SentReceiveDate ?? _document.CreationDate; }
        }

        public bool Viewed
        {
            get { return _document.Viewed; }
        }

        public string DocumentType
        {
            get { return _document.Knd; }
        }

        public string TopDocumentIdentifier
        {
            // Null when the document has no top document.
            get { return _document.TopDocument?.Identifier.ToString(); }
        }

        public IReportingPeriod Period { get; private set; }
    }
}
