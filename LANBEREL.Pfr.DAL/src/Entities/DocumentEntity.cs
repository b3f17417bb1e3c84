/*
 * In-memory document created in code rather than read from storage. It starts with an empty
 * signature list and a no-op content fill action. It reports its content, signatures and
 * connection as changed on every read.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.DAL.Entities
{
    internal class DocumentEntity : AbstractDocument
    {
        /// <summary>
        /// The empty list keeps GetSignatures from ever returning null, so AddSignature works right
        /// away.
        /// </summary>
        public DocumentEntity():base(a=>{})
        {
            _signatures = new List<ISignature>();
        }

        #region AbstractDocument impl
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
                // Reading before a value is assigned throws InvalidOperationException from
                // Nullable.Value.
                return _connectionIdentifier.Value;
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

        public override Guid? RelatedTransactionIdentifier
        {
            get
            {
                return _transactionIdentifier;
            }
            set
            {
                _transactionIdentifier = value;
            }
        }

        protected override List<ISignature> GetSignatures()
        {
            return _signatures;
        }
        #endregion       
    }
}
