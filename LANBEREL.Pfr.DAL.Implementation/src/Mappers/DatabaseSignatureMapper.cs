/*
 * Saves a signature's content into the binary data of the signature's `Store` record and reads it
 * back. It works like the document mapper, but it uses the signature's own `Store` navigation
 * property rather than a lookup helper.
 */
using System;
using System.Data.Linq;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.DAL.Implementation.Mappers
{
    internal class DatabaseSignatureMapper : AbstractSignatureMapper
    {
        public DatabaseSignatureMapper(
                Func<PfrDataContext> context) : base(context)
        {
        }

        protected override void MapSignContentToStorage(ISignature bEntity, Signature sEntity)
        {
            // ensure the content stream has a known position
            bEntity.Content.Position = 0;

            // The whole stream, copied from position zero, replaces any binary data already
            // stored.
            sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
        }

        protected override void MapSignContentFromStore(Signature sEntity, ISignature bEntity)
        {
            // When there is no store or no data, the signature's content stream keeps what it had.
            if (sEntity.Store?.BinaryData != null)
            {
                var data = sEntity.Store.BinaryData.ToArray();
                bEntity.Content.Write(data, 0, data.Length);
                // The stream is rewound so consumers read the signature from its first byte.
                bEntity.Content.Position = 0;
            }
        }
    }
}
