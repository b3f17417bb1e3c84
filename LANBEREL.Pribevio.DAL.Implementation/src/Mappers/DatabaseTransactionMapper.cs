/*
 * Keeps a transaction's MIME and zip content as binary blobs in two Store rows referenced by the
 * transaction, one for each kind of content. Saving creates any missing Store bound to the
 * exchange's connection and replaces its bytes only when the business entity flags that content as
 * changed. Loading copies each blob into the entity's streams, and the getters return the bytes
 * directly, giving an empty array when no store exists.
 */
using System.Data.Linq;
using System.Linq;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    /// <summary>
    /// Database-backed variant of the transaction mapper.
    /// </summary>
    internal class DatabaseTransactionMapper : AbstractTransactionMapper
    {
        public DatabaseTransactionMapper(IRepositoryMapper<IDocument, Document> documentMapper, PribevioDataContext context)
            : base(documentMapper, context)
        {
        }

        protected override void MapTransactionContentToStorage(ITransaction bEntity, Transaction sEntity)
        {
            // Store rows are created even when content is unchanged, so after a save both
            // MimeStore and PackageStore exist; creating them needs sEntity.DocumentExchange and
            // its Connection.
            if (sEntity.MimeStore.IsNull())
            {
                sEntity.MimeStore = new Store { Connection = sEntity.DocumentExchange.Connection };
            }

            if (bEntity.IsMimeContentChanged)
            {
                // Rewinds first so the whole stream is stored even if it was read or written
                // earlier.
                bEntity.MimeContent.Position = 0;
                // A new Binary replaces the whole blob; unchanged content keeps its stored bytes.
                sEntity.MimeStore.BinaryData = new Binary(bEntity.MimeContent.ReadAllBytes());
            }

            if (sEntity.PackageStore.IsNull())
            {
                sEntity.PackageStore = new Store { Connection = sEntity.DocumentExchange.Connection };
            }

            if (bEntity.ISPackageContentChanged)
            {
                bEntity.PackageContent.Position = 0;
                sEntity.PackageStore.BinaryData = new Binary(bEntity.PackageContent.ReadAllBytes());
            }
        }

        protected override void MapTransactionContentFromStore(Transaction sEntity, ITransaction bEntity)
        {
            if (sEntity.MimeStore.IsNotNull())
            {
                // The bytes are written at the stream's current position, and the stream is then
                // rewound so readers start at the first byte.
                var blob = sEntity.MimeStore.BinaryData.ToArray();
                bEntity.MimeContent.Write(blob, 0, blob.Length);
                bEntity.MimeContent.Position = 0;
            }

            if (sEntity.PackageStore.IsNotNull())
            {
                var blob = sEntity.PackageStore.BinaryData.ToArray();
                bEntity.PackageContent.Write(blob, 0, blob.Length);
                bEntity.PackageContent.Position = 0;
            }
        }

        protected override byte[] GetTransactionMimeFromStore(Transaction sEntity)
        {
            // An empty array stands for absent content, so callers never get null from this
            // getter.
            return sEntity.MimeStore.IsNull() ? new byte[] { } : sEntity.MimeStore.BinaryData.ToArray();
        }

        protected override byte[] GetTransactionZipFromStore(Transaction sEntity)
        {
            return sEntity.PackageStore.IsNull() ? new byte[] { } : sEntity.PackageStore.BinaryData.ToArray();
        }
    }
}
