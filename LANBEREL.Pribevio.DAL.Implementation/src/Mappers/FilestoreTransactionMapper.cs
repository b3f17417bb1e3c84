/*
 * Keeps a transaction's MIME and zip content in files rather than in the database, with paths
 * built by IFilePathBuilder from the company identifier, a name, the direction and the creation
 * date. The name is the first non-null of Subject, PackageName and the identifier; for example, a
 * transaction with no subject and PackageName "a.zip" uses "a.zip". Saving writes a file only for
 * content flagged as changed. Reading skips a missing file, which leaves that content empty, and
 * in the getters returns an empty array. The base mapper copies the fields before calling in, so
 * the stored and business values used for the path agree on save.
 */
using System.IO;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Pribevio.DAL.Implementation.Utility;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    /// <summary>
    /// File-backed variant of the transaction mapper.
    /// </summary>
    internal class FilestoreTransactionMapper : AbstractTransactionMapper
    {
        /// <summary>
        /// Shared by all four methods; reads and writes must resolve the same path for the content
        /// to be found again.
        /// </summary>
        private IFilePathBuilder _pathBuilder;

        public FilestoreTransactionMapper(IFilePathBuilder pathBuilder, IRepositoryMapper<IDocument, Document> documentMapper, PribevioDataContext context)
            : base(documentMapper, context)
        {
            _pathBuilder = pathBuilder;
        }

        protected override void MapTransactionContentToStorage(ITransaction bEntity, Transaction sEntity)
        {
            // Requires the transaction to be linked to an exchange, its connection and a company.
            var cmpIdent = sEntity.DocumentExchange.Connection.Company.Identifier;

            if (bEntity.IsMimeContentChanged)
            {
                // Direction and CreateDate come from sEntity, which the base mapper has just set
                // from bEntity; File.Create overwrites any existing file at that path.
                using (var fs = File.Create(_pathBuilder.GetPathForMime(cmpIdent, bEntity.Subject ?? bEntity.PackageName ?? bEntity.Identifier.ToString(), (TransactionDirection)sEntity.Direction, sEntity.CreateDate)))
                {
                    bEntity.MimeContent.Position = 0;
                    bEntity.MimeContent.StreamCopyTo(fs);
                }
            }

            // Unchanged package content writes nothing, so a file from an earlier save stays in
            // place.
            if (bEntity.ISPackageContentChanged)
            {
                using (var fs = File.Create(_pathBuilder.GetPathForZip(cmpIdent, bEntity.Subject ?? bEntity.PackageName ?? bEntity.Identifier.ToString(), (TransactionDirection)sEntity.Direction, sEntity.CreateDate)))
                {
                    bEntity.PackageContent.Position = 0;
                    bEntity.PackageContent.StreamCopyTo(fs);
                }
            }
        }

        protected override void MapTransactionContentFromStore(Transaction sEntity, ITransaction bEntity)
        {
            var cmpIdent = sEntity.DocumentExchange.Connection.Company.Identifier;

            // Like the lazy getters below, a missing MIME or zip file leaves that content empty.
            var mimePath = _pathBuilder.GetPathForMime(cmpIdent, sEntity.Subject ?? sEntity.PackageName ?? bEntity.Identifier.ToString(), (TransactionDirection)sEntity.Direction, sEntity.CreateDate);
            if (File.Exists(mimePath))
            {
                using (var fs = File.OpenRead(mimePath))
                {
                    bEntity.MimeContent.Position = 0;
                    fs.Position = 0;
                    // Copies into MimeContent from its start, then rewinds so callers read from
                    // the first byte.
                    fs.StreamCopyTo(bEntity.MimeContent);
                    bEntity.MimeContent.Position = 0;
                }
            }

            var zipPath = _pathBuilder.GetPathForZip(cmpIdent, sEntity.Subject ?? sEntity.PackageName ?? bEntity.Identifier.ToString(), (TransactionDirection)sEntity.Direction, sEntity.CreateDate);
            if (File.Exists(zipPath))
            {
                using (var fs = File.OpenRead(zipPath))
                {
                    bEntity.PackageContent.Position = 0;
                    fs.Position = 0;
                    fs.StreamCopyTo(bEntity.PackageContent);
                    bEntity.PackageContent.Position = 0;
                }
            }
        }

        protected override byte[] GetTransactionMimeFromStore(Transaction sEntity)
        {
            var cmpIdent = sEntity.DocumentExchange.Connection.Company.Identifier;

            // sEntity.Identifier is already the Guid string that the base mapper stored, so it
            // serves directly as the last name fallback.
            var pth = _pathBuilder.GetPathForMime(cmpIdent, sEntity.Subject ?? sEntity.PackageName ?? sEntity.Identifier, (TransactionDirection)sEntity.Direction, sEntity.CreateDate);
            if (!File.Exists(pth))
            {
                return new byte[0];
            }

            using (var fs = File.OpenRead(pth))
            {
                // The whole file is read into memory; for a proxy entity this happens only when
                // its callback runs.
                return fs.ReadAllBytes();
            }
        }

        protected override byte[] GetTransactionZipFromStore(Transaction sEntity)
        {
            var cmpIdent = sEntity.DocumentExchange.Connection.Company.Identifier;

            var pth = _pathBuilder.GetPathForZip(cmpIdent, sEntity.Subject ?? sEntity.PackageName ?? sEntity.Identifier, (TransactionDirection)sEntity.Direction, sEntity.CreateDate);
            if (!File.Exists(pth))
            {
                return new byte[0];
            }

            using (var fs = File.OpenRead(pth))
            {
                return fs.ReadAllBytes();
            }
        }
    }
}
