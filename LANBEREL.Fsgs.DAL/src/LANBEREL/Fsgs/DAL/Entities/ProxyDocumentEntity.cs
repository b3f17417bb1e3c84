/*
 * Represents a document whose parts arrive lazily through callbacks. Content comes through the
 * base filler, while signatures, attachments and the connection identifier are loaded on first
 * read. Each loaded result is cached in the base field, so its loader is not called again while
 * the cache is set. The change flags report true only once a part has been loaded or assigned.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;
using System.Linq;
using System.IO;

using LANBEREL.Fsgs.Repository;

using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Entities
{
    internal class ProxyDocumentEntity : AbstractDocument
    {
        /// <summary>
        /// Loader callbacks are kept so that each part is fetched only when first needed.
        /// </summary>
        private Func<IEnumerable<ISignature>> _loadSignatures;
        private Func<Guid> _fillConnection;
        private Func<IEnumerable<IDocument>> _loadAttachments;

        public ProxyDocumentEntity(Action<Stream> fillContent
            , Func<IEnumerable<ISignature>> loadSignatures
            , Func<Guid> fillConnection
            , Func<IEnumerable<IDocument>> loadAttachments
            , bool isExternalMigrated) : base(isExternalMigrated, fillContent)
        {
            _loadSignatures = loadSignatures;
            _fillConnection = fillConnection;
            _loadAttachments = loadAttachments;
        }

        public override bool IsSignaturesChanged
        {
            get
            {
                return _signatures.IsNotNull();
            }
        }

        /// <summary>
        /// The first read calls the loader and copies the result. A loader returning null makes
        /// ToList throw ArgumentNullException.
        /// </summary>
        public override IEnumerable<IDocument> Attachments
        {
            get
            {
                if (_attacments.IsNull())
                {
                    _attacments = _loadAttachments().ToList();
                }
                return _attacments;
            }
            set
            {
                _attacments = value.ToList();
            }
        }

        /// <summary>
        /// Becomes true after any read of Attachments as well as after assignment, since both fill
        /// the cache.
        /// </summary>
        public override bool IsAttachmentsChanged
        {
            get
            {
                return _attacments.IsNotNull();
            }
        }

        public override Guid RelatedConnectionIdentifier
        {
            get
            {
                if (!_connectionIdentifier.HasValue)
                {
                    _connectionIdentifier = _fillConnection();
                }

                return _connectionIdentifier.Value;
            }
            set
            {
                _connectionIdentifier = value;
            }
        }

        /// <summary>
        /// Reading RelatedConnectionIdentifier also sets this, because the getter caches the loaded
        /// value.
        /// </summary>
        public override bool IsConnectionChanged
        {
            get
            {
                return _connectionIdentifier.HasValue;
            }
        }

        protected override List<ISignature> GetSignatures()
        {
            if (_signatures.IsNull())
            {
                _signatures = _loadSignatures().ToList();
            }
            return _signatures;
        }
    }
}
