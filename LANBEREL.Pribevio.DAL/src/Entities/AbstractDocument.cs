/*
 * Holds the state and behaviour that every document entity shares: reporting-period values, file
 * and type metadata, viewed and dirty flags, and child lists of signatures, attachments and
 * employee links, with the document body kept in the Content stream inherited from
 * BaseContentEntity. Subclasses choose which list backs the signatures through GetSignatures, and
 * they supply the change flags and the related connection identifier. The Add methods build a
 * child entity, copy the given stream or identifier into it, and append it to the matching list.
 * AddSignature and AddAttachment append to the list as it stands, so a subclass must create those
 * lists. AddEmploeeDocument creates its own list on first use.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Validators;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LANBEREL.Pribevio.DAL.Entities
{
    public abstract class AbstractDocument : BaseContentEntity, IDocument
    {
        /// <summary>
        /// Subclasses read and write this through RelatedConnectionIdentifier, and it stays null
        /// until that setter runs.
        /// </summary>
        protected Guid? _connectionIdentifier;
        protected DateTime _creationDate;
        protected List<ISignature> _signatures;
        protected List<IAttachment> _attachments;
        protected List<IEmploeeDocument> _emploeeDocuments;
        protected DocumentType _type;
        protected string _version;
        protected bool _isViewed;
        private string _fileName;
        private bool _isDirty;
        protected CheckDocumentState _checkState;
        private PribevioReportingPeriodType? _quart;
        private int? _year;
        private int? _сorrectionNumber;

        /// <summary>
        /// fillContentAction is passed to BaseContentEntity unchanged, and Version starts as an
        /// empty string rather than null.
        /// </summary>
        public AbstractDocument(bool isExternalMigrated, Action<Stream> fillContentAction)
            : base(fillContentAction)
        {
            _version = "";
            IsExternalMigrated = isExternalMigrated;
        }

        #region IReportingPeriod Members

        /// <summary>
        /// The reporting period is three independent nullable values, and nothing here requires
        /// them to be set together.
        /// </summary>
        public PribevioReportingPeriodType? Quart
        {
            get
            {
                return _quart;
            }
            set
            {
                _quart = value;
            }
        }

        public int? Year
        {
            get
            {
                return _year;
            }
            set
            {
                _year = value;
            }
        }

        public int? CorrectionNumber
        {
            get
            {
                return _сorrectionNumber;
            }
            set
            {
                _сorrectionNumber = value;
            }
        }
        #endregion IReportingPeriod Members

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        public DocumentType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return _creationDate;
            }
            set
            {
                _creationDate = value;
            }
        }

        public bool Viewed
        {
            get
            {
                return _isViewed;
            }
            set
            {
                _isViewed = value;
            }
        }

        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
            set
            {
                _isDirty = value;
            }
        }

        /// <summary>
        /// This is fixed at construction, because only the constructor or a subclass can assign it.
        /// </summary>
        public bool IsExternalMigrated { get; protected set; }

        /// <summary>
        /// Форма документа для отчетов 21 и 44
        /// </summary>
        public FormType? FormType { get; set; }

        /// <summary>
        /// With FormType set, the form's ToStringValue is returned and Type is ignored; with
        /// FormType null, the FriendlyName of the document type is used instead.
        /// </summary>
        public string Title
        {
            get 
            {
                if (!FormType.HasValue)
                    return Type.FriendlyName();

                return FormType.Value.ToStringValue();
            }
        }

        public string UserLogin { get; set; }

        public string SessionIdentifier { get; set; }

        /// <summary>
        /// The position is reset before the length is cut to zero, so the next write starts at
        /// offset 0 of the same, now empty, stream.
        /// </summary>
        public void ClearContent()
        {
            Content.Position = 0;
            Content.SetLength(0);
        }

        #region IDocumentRelationConnection Members
        public abstract bool IsSignaturesChanged { get; }

        /// <summary>
        /// Reads go through GetSignatures, so the subclass decides which list is exposed. Writes
        /// copy the sequence into _signatures with ToList, so a null value throws
        /// ArgumentNullException.
        /// </summary>
        public IEnumerable<ISignature> Signatures
        {
            get
            {
                return GetSignatures();
            }
            set
            {
                _signatures = value.ToList();
            }
        }

        protected abstract List<ISignature> GetSignatures();

        /// <summary>
        /// Добавляет новую подпись
        /// </summary>
        /// <param name="signedContent">Подписанный контент</param>
        /// <param name="certificateThumbprint">Отпечаток сертификата</param>
        public ISignature AddSignature(Stream signedContent, string certificateThumbprint)
        {
            // A new signature gets a fresh Guid and the given thumbprint, and signedContent is
            // then copied into its Content with StreamCopyTo.
            var signature = new SignatureEntity() { Identifier = Guid.NewGuid(), CertThumbprint = certificateThumbprint };
            signedContent.StreamCopyTo(signature.Content);
            // The signature is appended to whatever list GetSignatures returns, so it stays on the
            // document only if that is the live backing list, as it is in DocumentEntity.
            GetSignatures().Add(signature);
            return signature;
        }
        #endregion

        #region IDocumentChildConnection Members
        public abstract Guid RelatedConnectionIdentifier { get; set; }
        public abstract bool IsConnectionChanged { get; }
        #endregion

        #region IDocumentEmploeeLinkChildConnection Members
        /// <summary>
        /// The setter copies the sequence with ToList, so later changes to the caller's collection
        /// do not reach the document.
        /// </summary>
        public virtual IEnumerable<IEmploeeDocument> EmploeeDocuments
        {
            get
            {
                return _emploeeDocuments;
            }
            set
            {
                _emploeeDocuments = value.ToList();
            }
        }

        /// <summary>
        /// This always reports true here, so any code that checks it treats employee links as
        /// changed unless a subclass overrides it.
        /// </summary>
        public virtual bool IsEmploeeDocumentChanged
        {
            get { return true; }
        }

        public void AddEmploeeDocument(string workerIdentifier)
        {
            var ed = new EmploeeDocumentEntity() { WorkerIdentifier = workerIdentifier };
            // The list is created on first use, so this works even when a subclass left it null;
            // each link carries only the worker identifier.
            if (_emploeeDocuments == null)
                _emploeeDocuments = new List<IEmploeeDocument>();
            _emploeeDocuments.Add(ed);
        }
        #endregion

        #region IDocumentAttachmentChildConnection Members
        public IEnumerable<IAttachment> Attachments
        {
            get
            {
                return _attachments;
            }
            set
            {
                _attachments = value.ToList();
            }
        }

        public IAttachment AddAttachment(Stream attachContent, string fileName)
        {
            // The fill action does nothing, because the content is copied in directly from
            // attachContent on the next line.
            var attachment = new AttachmentEntity((a) => { });
            attachContent.StreamCopyTo(attachment.Content);
            attachment.Name = fileName;
            // This appends to _attachments as it stands, which DocumentEntity's constructor
            // creates.
            _attachments.Add(attachment);
            return attachment;
        }
        #endregion IDocumentAttachmentChildConnection Members

        #region IDocumentCheckback Members

        public CheckDocumentState CheckState
        {
            get
            {
                return _checkState;
            }
            set
            {
                _checkState = value;
            }
        }
        #endregion IDocumentCheckback Members
    }
}
