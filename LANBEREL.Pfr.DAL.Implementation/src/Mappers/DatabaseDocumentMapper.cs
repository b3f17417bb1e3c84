/*
 * Saves a document's content as binary data on a store record and reads it back. Saving rewinds
 * the document's content stream and copies all of its bytes into a `Binary` on the record that
 * `GetDocumentStore` returns for the storage document. Loading writes the stored bytes into the
 * document's stream, or returns them as a new array.
 */
using System;
using System.Data.Linq;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Implementation.Mappers
{
    internal class DatabaseDocumentMapper : AbstractDocumentMapper
    {
        public DatabaseDocumentMapper(
                IRepositoryMapper<ISignature, Signature> signatureMapper,
                Func<PfrDataContext> context) : base(signatureMapper, context)
        {
            this._signatureMapper = signatureMapper;
        }

        /// <summary>
        /// Rewinding first makes `ReadAllBytes` copy the whole stream from the start, even if an
        /// earlier reader left the position at the end.
        /// </summary>
        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            // ensure the content stream has a known position
            bEntity.Content.Position = 0;

            var store = GetDocumentStore(sEntity);
            store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
        }

        protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
        {
            var store = GetDocumentStore(sEntity);
            // If there is no store record or no binary data, the business stream is left unchanged
            // and is not rewound.
            if (store?.BinaryData != null)
            {
                var data = store.BinaryData.ToArray();
                bEntity.Content.Write(data, 0, data.Length);
                // The stream is rewound after the write so the next reader starts at the first
                // byte and not past the end.
                bEntity.Content.Position = 0;
            }
        }

        protected override byte[] GetDocContentFromStore(Document sEntity)
        {
            var store = GetDocumentStore(sEntity);
            // A missing store record is handled the same way as missing data.
            if (store?.BinaryData == null)
            {
                // If there is no content, return an empty 0-byte array.
                return new byte[0];
            }
            return store.BinaryData.ToArray();
        }
    }
}
