/*
 * Shared base for PFR document entities. It keeps the document's metadata in protected fields and
 * leaves it to subclasses to decide how signatures, the related connection and the transaction are
 * obtained. Every signature path, meaning the Signatures getter and both AddSignature overloads,
 * goes through GetSignatures. A subclass therefore decides whether the list already exists or must
 * be loaded first. Content and its fill action belong to BaseContentEntity; this class only
 * rewinds and truncates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;

using LANBEREL.Repository.DAL;

namespace LANBEREL.Pfr.DAL.Entities
{
    internal abstract class AbstractDocument : BaseContentEntity, IDocument
    {
        #region private fields
        protected Guid? _connectionIdentifier;
        protected Guid? _transactionIdentifier;
        protected DateTime _creationDate;
        protected PFRDocumentType _documentType;
        protected decimal _documentVersion;        
        protected string _fileName;
        protected DocumentType _exchangeDocType;
        /// <summary>
        /// Backing list for signatures. The Signatures setter replaces it with a copy, and
        /// subclasses decide when it is first created.
        /// </summary>
        protected List<ISignature> _signatures;
        #endregion

        #region abstract props
        public abstract bool IsSignaturesChanged { get; }
        public abstract Guid RelatedConnectionIdentifier { get; set; }
        public abstract bool IsConnectionChanged { get; }
        public abstract Guid? RelatedTransactionIdentifier { get; set; }
        #endregion

        #region abstract methods
        /// <summary>
        /// Must return the live list that AddSignature appends to, not a copy, or the added
        /// signatures would be lost.
        /// </summary>
        protected abstract List<ISignature> GetSignatures();
        #endregion

        #region ctor
        /// <summary>
        /// The fill action is only handed on to BaseContentEntity.
        /// </summary>
        public AbstractDocument(Action<Stream> fillContentAction)
            : base(fillContentAction)
        {
        }
        #endregion

        #region IDocument Members

        public ContentType ContentType
        {
            get;
            set;
        }

        public PFRDocumentType DocumentType
        {
            get
            {
                return _documentType;
            }
            set
            {
                _documentType = value;
            }
        }

        public Decimal Version
        {
            get
            {
                return _documentVersion;
            }
            set
            {
                _documentVersion = value;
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

        public DocumentType ExchangeDocType
        {
            get
            {
                return _exchangeDocType;
            }
            set
            {
                _exchangeDocType = value;
            }
        }

        public string Theme { get; set; }

        public string InPackageID { get; set; }

        public bool Viewed { get; set; }

        /// <summary>
        /// Rewinds before truncating, so the stream is left empty and the next write starts at
        /// offset zero.
        /// </summary>
        public void ClearContent()
        {
            Content.Position = 0;
            Content.SetLength(0);
        }
        #endregion

        #region ISignable Members

        public IEnumerable<ISignature> Signatures
        {
            get
            {
                return GetSignatures();
            }
            set
            {
                // A null value makes ToList throw ArgumentNullException. Otherwise the sequence is
                // copied into a new list, so later changes to the caller's source do not reach the
                // document.
                _signatures = value.ToList();
            }
        }

        /// <summary>
        /// Wraps the signed bytes in a new SignatureEntity with a fresh Guid identifier and appends
        /// it to the document's list; Type is left at its default.
        /// </summary>
        public ISignature AddSignature(Stream signedContent, string certificateThumbprint, string signatureName)
        {
            var entity = new SignatureEntity()
                             {
                                 Name = signatureName,
                                 Identifier = Guid.NewGuid(),                                 
                                 CertThumbprint = certificateThumbprint,                                 
                             };
            // Rewinding makes the copy start from the beginning even if the caller has already
            // read or written the stream, so the stream must be seekable.
            signedContent.Position = 0;
            signedContent.StreamCopyTo(entity.Content);

            // For lazily loaded documents this first pulls the stored signatures, so the new one
            // is appended to them rather than replacing them.
            var signatures = GetSignatures();

            signatures.Add(entity);
            return entity;
        }

        /// <summary>
        /// Appends an already built signature as is; duplicates are not checked.
        /// </summary>
        public void AddSignature(ISignature signature)
        {
            var signatures = GetSignatures();
            signatures.Add(signature);                
        }

        #endregion
    }
}
