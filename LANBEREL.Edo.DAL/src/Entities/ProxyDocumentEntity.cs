/*
 * Document backed by stored data. Content comes from the fill callback, and signatures come from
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
    internal class ProxyDocumentEntity : AbstractDocument
    {
        private Func<IEnumerable<ISignature>> _loadSignatures;

        public ProxyDocumentEntity(Action<Stream> fillContent, Func<IEnumerable<ISignature>> loadSignatures)
            : base(fillContent)
        {
            _loadSignatures = loadSignatures;
        }

        public override bool IsSignaturesChanged
        {
            get
            {
                // True as soon as the signature list exists, so merely reading DocumentSignatures,
                // which loads it, makes this report a change.
                return _signatures.IsNotNull();
            }
        }

        protected override List<ISignature> GetSignatures()
        {
            if (_signatures.IsNull())
            {
                // Loaded only once; later calls return the same list.
                _signatures = _loadSignatures().ToList();
            }

            return _signatures;
        }
    }

}
