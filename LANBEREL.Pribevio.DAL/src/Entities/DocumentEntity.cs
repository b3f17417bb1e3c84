/*
 * A concrete document that creates its signature, attachment and employee-link lists at
 * construction and always reports content, signatures and connection as changed.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using System;
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.DAL.Entities
{
    public class DocumentEntity : AbstractDocument
    {
        public DocumentEntity(bool isExternalMigrated) : base(isExternalMigrated, (a) => { })
        {
            _signatures = new List<ISignature>();
            _attachments = new List<IAttachment>();
            _emploeeDocuments = new List<IEmploeeDocument>();
        }

        /// <summary>
        /// These flags are constant true, so any code that checks them always sees this document as
        /// changed.
        /// </summary>
        public override bool IsContentChanged
        {
            get { return true; }
        }

        public override bool IsSignaturesChanged
        {
            get { return true; }
        }

        public override Guid RelatedConnectionIdentifier
        {
            get
            {
                // This casts the nullable field, so reading it before any value is assigned throws
                // InvalidOperationException.
                return (Guid)_connectionIdentifier;
            }
            set
            {
                _connectionIdentifier = value;
            }
        }

        public override bool IsConnectionChanged
        {
            get { return true; }
        }

        /// <summary>
        /// This returns the live list, so signatures added by AddSignature become part of this
        /// document.
        /// </summary>
        protected override List<ISignature> GetSignatures()
        {
            return _signatures;
        }
    }
}
