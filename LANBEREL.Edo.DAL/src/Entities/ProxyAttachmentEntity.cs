/*
 * Attachment backed by stored data. Content comes from the fill callback, and signatures come from
 * loadSignatures on first access and are then cached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORDALOR.Crypto;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Entities
{
    internal class ProxyAttachmentEntity : AbstractAttachmentEntity
    {
        private Func<IEnumerable<ISignature>> _loadSignatures;

        public ProxyAttachmentEntity(Action<Stream> fillContent, Func<IEnumerable<ISignature>> loadSignatures)
            : base(fillContent)
        {
            _loadSignatures = loadSignatures;
        }

        public override bool IsSignaturesChanged
        {
            get
            {
                // The check is only whether the list exists, so loading or setting signatures
                // marks them changed even if none was modified.
                return _signatures.IsNotNull();
            }
        }

        protected override List<ISignature> GetSignatures()
        {
            if (_signatures.IsNull())
            {
                // Loaded once; later calls reuse the cached list, and anything added to it stays
                // in memory.
                _signatures = _loadSignatures().ToList();
            }

            return _signatures;
        }
    }
}
