/*
 * Represents a document built in memory rather than loaded. Content filling is a no-op, and
 * signature and attachment lists start empty. Every change flag returns true, so each part is
 * treated as changed. The lazy-loading counterpart reports changes only for parts it has touched.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;
using System.Linq;

namespace LANBEREL.Fsgs.DAL.Entities
{
    internal class DocumentEntity : AbstractDocument
    {
        public override bool IsContentChanged
        {
            get
            {
                return true;
            }
        }

        public override bool IsSignaturesChanged
        {
            get
            {
                return true;
            }
        }
        
        public override IEnumerable<IDocument> Attachments
        {
            get
            {
                return _attacments;
            }
            set
            {
                _attacments = value.ToList();
            }
        }

        public override bool IsAttachmentsChanged
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The getter unwraps the nullable base field, so reading it before a value has been
        /// assigned throws InvalidOperationException.
        /// </summary>
        public override Guid RelatedConnectionIdentifier
        {
            get
            {
                return _connectionIdentifier.Value;
            }
            set
            {
                _connectionIdentifier = value;
            }
        }

        public override bool IsConnectionChanged
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The no-op passed to the base constructor is the content filler, because there is no
        /// stored content to load.
        /// </summary>
        public DocumentEntity(bool isExternalMigrated) : base(isExternalMigrated,
                _ => { })
        {
            _signatures = new List<ISignature>();
            _attacments = new List<IDocument>();
        }

        protected override List<ISignature> GetSignatures()
        {
            return _signatures;
        }
    }
}
