/*
 * Base for document entities that keeps document metadata as plain settable properties and builds
 * on a content base class that receives an action for filling the content stream. How signatures,
 * attachments and the related connection are loaded and change-tracked is left to subclasses.
 * Signatures are always read through the abstract GetSignatures, and both AddSignature overloads
 * append to the list it returns. The Signatures setter only replaces the protected backing list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security;
using LANBEREL.Repository.DAL.Entities;

using LANBEREL.Fsgs.Repository;
using LANBEREL.Fsgs.Repository.Enums;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.DAL.Entities
{    
    internal abstract class AbstractDocument : BaseContentEntity, IDocument
    {
        protected Guid? _connectionIdentifier;

        public Guid? RelatedTransactionIdentifier { get; set; }

        public DocumentType Type { get; set; }

        public ContentType ContentType { get; set; }

        public string InDocFlowId { get; set; }

        public DateTime CreateDate { get; set; }

        public string FileName { get; set; }

        public string Description { get; set; }

        public LANBEREL.Repository.Enums.CheckDocumentState CheckState { get; set; }

        public bool IsSignaturesOk { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsDirty { get; set; }

        protected bool _isViewed;
        /// <summary>
        /// Backed by a protected field, so subclasses can read or change the flag directly without
        /// going through this property.
        /// </summary>
        public bool Viewed
        {
            get { return _isViewed; }
            set { _isViewed = value; }
        }

        public string Theme { get; set; }
        
        public int Year { get; set; }
        
        public string PeriodCode { get; set; }

        /// <summary>
        /// Set once from the constructor argument. Only this class and its subclasses can change it
        /// afterwards.
        /// </summary>
        public bool IsExternalMigrated 
		{ 
			get;
			protected set;
		}

        public string Version { get; set; }

        public string UserLogin { get; set; }

        public string SessionIdentifier { get; set; }

        /// <summary>
        /// Computed on every read from the enum's FriendlyName, so it always follows the current
        /// Type; ContentTypeUI does the same for ContentType.
        /// </summary>
        public string TypeUI { get { return Type.FriendlyName(); } }

        public string ContentTypeUI { get { return ContentType.FriendlyName(); } }

        /// <summary>
        /// Empties the existing stream in place rather than replacing it: the position goes back to
        /// 0, then the length is cut to 0, so the next write starts at the beginning of the same
        /// stream object.
        /// </summary>
        public void ClearContent()
        {
            this.Content.Position = 0;
            this.Content.SetLength(0);
        }

        #region Signatures
        /// <summary>
        /// Filled by the Signatures setter. The getter does not read this field; it calls
        /// GetSignatures, so which list callers see is decided by the subclass.
        /// </summary>
        protected List<ISignature> _signatures;
        protected abstract List<ISignature> GetSignatures();
        public abstract bool IsSignaturesChanged { get; }


        public IEnumerable<ISignature> Signatures
        {
            get { return this.GetSignatures(); }
            // ToList makes a separate list, so later changes to the assigned sequence are not seen
            // here; a null value makes ToList throw.
            set { _signatures = value.ToList(); }
        }

        /// <summary>
        /// Creates a new signature entity carrying the thumbprint, copies signedContent into that
        /// entity's own content stream, and appends it to the list GetSignatures returns. It is
        /// visible through Signatures only if the subclass hands back that same list on the next
        /// call.
        /// </summary>
        public ISignature AddSignature(Stream signedContent, string certificateThumbprint)
        {
            SignatureEntity signature = new SignatureEntity
            {
                CertificateThumbprint = certificateThumbprint,
            };

            signedContent.StreamCopyTo(signature.Content);
            this.GetSignatures().Add(signature);
            return signature;
        }
        public void AddSignature(ISignature signature)
        {
            this.GetSignatures().Add(signature);
        }
        #endregion Signatures

        #region Attachments
        /// <summary>
        /// Protected backing list for the subclasses' Attachments implementation.
        /// </summary>
        protected List<IDocument> _attacments;
        public abstract IEnumerable<IDocument> Attachments { get; set; }
        public abstract bool IsAttachmentsChanged { get; }
        #endregion Attachments

        #region Related Connection
        public abstract Guid RelatedConnectionIdentifier { get; set; }
        public abstract bool IsConnectionChanged { get; }
        #endregion Related Connection

        /// <summary>
        /// Constructor
        /// </summary>
        public AbstractDocument(bool isExternalMigrated, 
            Action<Stream> fillContentAction) : base(fillContentAction)
        {
            // Allowed here because the setter is protected.
            IsExternalMigrated = isExternalMigrated;
        }
    }
}
