/*
 * Stores each message as two files, a MIME file and a zip archive. Their paths come from
 * IFilePathBuilder and are built from the company identifier of the message's connection, the
 * message identifier string, direction and date. The eager hooks copy between files and the
 * business entity's streams according to its change flags. The two Get methods feed the proxy
 * entity's deferred callbacks and quietly do nothing when a file is missing.
 */
using System.IO;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using DC = LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    class FilestoreMessageMapper : AbstractMessageMapper
    {
        private IFilePathBuilder _pathBuilder;

        public FilestoreMessageMapper(IFilePathBuilder pathBuilder, IRepositoryMapper<IConnection, DC.Connection> connectionMapper, TaxDataContext context)
            : base(connectionMapper, context)
        {            
            _pathBuilder = pathBuilder;
        }

        /// <summary>
        /// Uses sEntity values already filled by the base mapper (Identifier, Direction, Date,
        /// Connection). Both files are rewritten together whenever the content changed.
        /// </summary>
        protected override void MapMessageContentToStorage(IMessage bEntity, Message sEntity)
        {
            if (bEntity.IsContentChanged)
            {
                var ci = sEntity.Connection.Company.Identifier;
                using (var fs = File.Create(_pathBuilder.GetPathForMime(
                    ci, sEntity.Identifier, (Direction)sEntity.Direction, sEntity.Date)))
                {
                    bEntity.Content.Position = 0;
                    bEntity.Content.StreamCopyTo(fs);
                }

                // The zip file is written from ArchivedContent under the same change flag as the
                // MIME file, so the two are always replaced as a pair.
                using (var fs = File.Create(_pathBuilder.GetPathForZip(
                    ci, sEntity.Identifier, (Direction)sEntity.Direction, sEntity.Date)))
                {
                    bEntity.ArchivedContent.Position = 0;
                    bEntity.ArchivedContent.StreamCopyTo(fs);
                }
            }
        }

        protected override void MapMessageContentFromStore(Message sEntity, IMessage bEntity)
        {
            string ci = sEntity.Connection.Company.Identifier;
            // Each file is loaded only when the business entity's matching flag is set.
            // File.OpenRead throws if that file is absent.
            if (bEntity.IsContentChanged)
            {
                using (var fs = File.OpenRead(_pathBuilder.GetPathForMime(
                    ci, sEntity.Identifier, (Direction)sEntity.Direction, sEntity.Date)))
                {
                    // The target is rewound before the copy and again after it, so the caller
                    // reads from the beginning.
                    bEntity.Content.Position = 0;
                    fs.Position = 0;
                    fs.StreamCopyTo(bEntity.Content);
                    bEntity.Content.Position = 0;
                }
            }

            if (bEntity.IsArchiveContentChanged)
            {
                using (var fs = File.OpenRead(_pathBuilder.GetPathForZip(
                    ci, sEntity.Identifier, (Direction)sEntity.Direction, sEntity.Date)))
                {
                    bEntity.ArchivedContent.Position = 0;
                    fs.Position = 0;
                    fs.StreamCopyTo(bEntity.ArchivedContent);
                    bEntity.ArchivedContent.Position = 0;
                }
            }
        }

        /// <summary>
        /// Serves as the MIME callback of ProxyMessageEntity. A missing file leaves targetStream
        /// untouched instead of throwing.
        /// </summary>
        protected override void GetMessageMimeFromStore(Message sEntity, Stream targetStream)
        {
            var ci = sEntity.Connection.Company.Identifier;
            string path = _pathBuilder.GetPathForMime(
                    ci, sEntity.Identifier, (Direction)sEntity.Direction, sEntity.Date);

            if (!File.Exists(path))
                return;

            using (var fs = File.OpenRead(path))
                targetStream.WriteData(fs);
        }

        /// <summary>
        /// Serves as the zip callback of ProxyMessageEntity. It builds the same path the write hook
        /// uses, and a missing file leaves the target untouched.
        /// </summary>
        protected override void GetMessageZipFromStore(Message sEntity, Stream targetStream)
        {
            var ci = sEntity.Connection.Company.Identifier;
            string path = _pathBuilder.GetPathForZip(
                    ci, sEntity.Identifier, (Direction)sEntity.Direction, sEntity.Date);

            if (!File.Exists(path))
                return;
            using (var fs = File.OpenRead(path))
                targetStream.WriteData(fs);
        }
    }
}
