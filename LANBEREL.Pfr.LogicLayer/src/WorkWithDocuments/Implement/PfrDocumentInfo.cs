/*
 * Presents a stored document exchange as a document-list entry for the Pfr module. Most properties
 * read the wrapped exchange on each access, while status, company, period and the open action are
 * fixed when the object is built.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;


namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments.Implement
{
    public class PfrDocumentInfo : IDocumentInfo
    {
        private IDocumentExchange _doc;
        private StatementStatus _status;
        private ICompany _company;
        private readonly string _description;

        public PfrDocumentInfo(IDocumentExchange doc, StatementStatus status, ICompany company, OpenDocumentInfoDelegate openAction, IReportingPeriod period)
        {
            _doc = doc;
            _status = status;
            _company = company;
            Open = openAction;
            Period = period;
        }

        /// <summary>
        /// When description is null, or when the shorter constructor is used, Description falls
        /// back to the friendly name of the exchange's type, which is the same text that
        /// DocumentType returns.
        /// </summary>
        public PfrDocumentInfo(IDocumentExchange doc, StatementStatus status, ICompany company, OpenDocumentInfoDelegate openAction, string description, IReportingPeriod period)
            : this(doc, status, company, openAction, period)
        {
            _description = description;
        }

        public string DocumentIdentifier => _doc.Identifier.ToString();

        public ModuleType ModuleType => ModuleType.Pfr;

        public StatementStatus Status => _status;

        public DateTime CreationDate => _doc.CreateDateLocal;

        public string Description => _description ?? _doc.Type.FriendlyName();

        public ICompany RelatedCompany => _company;

        public DateTime SendDate => _doc.StartDate.Value;

        public bool Viewed => _doc.Viewed;

        public string DocumentType => _doc.Type.FriendlyName();

        /// <summary>
        /// Always null, so these entries report no parent document.
        /// </summary>
        public string TopDocumentIdentifier => null;

        public IReportingPeriod Period { get; }
        public OpenDocumentInfoDelegate Open { get; private set; }
        /// <summary>
        /// This is the only property with a public setter, and it stays null until it is assigned
        /// from outside.
        /// </summary>
        public Action NavigateToDocument { get; set; }
    }
}
