/*
 * Document read from storage whose signatures, connection and transaction identifier are fetched
 * through constructor delegates, each on first access, and then cached. The changed flags report
 * whether a value has been loaded or assigned, so parts never touched are not treated as changed.
 * Assigning a value before its first read means its delegate is never called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography.X509Certificates;

using LANBEREL.Utility.Extensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
    internal class ProxyDocumentEntity : AbstractDocument
    {
        #region private fields
        private Func<IEnumerable<ISignature>> _loadSignatures;
        private Func<Guid> _fillConnection;
        private bool _isTransactionLoaded;
        private Func<Guid?> _fillTransactionIdentifier;
        #endregion

        #region ctor
        public ProxyDocumentEntity(Action<Stream> fillContent, Func<IEnumerable<ISignature>> loadSignatures, Func<Guid> fillConnection, Func<System.Nullable<System.Guid>> fillTransactionIdentifier)
            :base(fillContent)
        {
            _loadSignatures = loadSignatures;
            _fillConnection = fillConnection;
            _isTransactionLoaded = false;
            _fillTransactionIdentifier = fillTransactionIdentifier;
        }
        #endregion

        #region AbstractDocument impl
        public override bool IsSignaturesChanged
        {
            // True once signatures have been loaded through GetSignatures or replaced through the
            // Signatures setter, even if the list content is unchanged.
            get { return (_signatures).IsNotNull(); }
        }

        protected override List<ISignature> GetSignatures()
        {
            // Loads once and keeps the list, so adding a signature extends the stored ones instead
            // of replacing them.
            if ((_signatures).IsNull())
            {
                _signatures = _loadSignatures().ToList();
            }
            return _signatures;
        }

        public override Guid RelatedConnectionIdentifier
        {
            get
            {
                // For example, reading this property once calls _fillConnection and makes
                // IsConnectionChanged true, even with no assignment.
                if ((!_connectionIdentifier.HasValue))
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

        public override bool IsConnectionChanged
        {
            get { return _connectionIdentifier.HasValue; }
        }

        public override Guid? RelatedTransactionIdentifier
        {
            get
            {
                // A separate flag is needed because null is a valid loaded result. Testing
                // HasValue instead would call the delegate again on every read whenever it returns
                // null.
                if ((!_isTransactionLoaded))
                {
                    _transactionIdentifier = _fillTransactionIdentifier();
                    _isTransactionLoaded = true;
                }

                return _transactionIdentifier;
            }
            set
            {
                _transactionIdentifier = value;
                // Marks the value as loaded, so a later read does not overwrite it from
                // _fillTransactionIdentifier.
                _isTransactionLoaded = true;
            }
        }
        #endregion
    }
}
