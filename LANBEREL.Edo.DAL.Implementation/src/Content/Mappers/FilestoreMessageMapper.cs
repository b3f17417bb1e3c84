/*
 * Keeps message MIME and zip content as files on disk while the database row holds the rest of the
 * message. Each file path comes from the injected path builder, fed with the company identifier of
 * the message's connection, the message identifier, its direction and its creation date, so these
 * values must be the same on read as on write for the file to be found. Files are written only for
 * content flagged as changed, and the byte getters back the proxy callbacks set up by the base
 * mapper.
 */
using System;
using System.IO;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    class FilestoreMessageMapper :  AbstractMessageMapper
    {
        private IFilePathBuilder _pathBuilder;

        public FilestoreMessageMapper(IFilePathBuilder pathBuilder, IRepositoryMapper<IConnection, Connection> connectionMapper, Func<EdoDataContext> context)
            : base(connectionMapper, context)
        {
            _pathBuilder = pathBuilder;
        }


        protected override void MapMessageContentToStorage(IMessage bEntity, Message sEntity)
        {
            // The base mapper assigns Connection before calling this hook, which this line depends
            // on.
            var cmpanyidentifier = sEntity.Connection.Company.Identifier;
            if (bEntity.IsMimeContentChanged)
            {
                // File.Create replaces any existing file at the path, so rewritten content
                // overwrites the old file.
                using (var file = File.Create(_pathBuilder.GetPathForMime(cmpanyidentifier, sEntity.Identifier, (MessageDirection)sEntity.Direction, sEntity.CreateDate)))
                {
                    // Rewinding the source copies the whole content even if it was read before.
                    bEntity.MimeContent.Position = 0;
                    bEntity.MimeContent.StreamCopyTo(file);
                }
            }
            if (bEntity.IsZipContentChanged)
            {

                using (var file = File.Create(_pathBuilder.GetPathForZip(cmpanyidentifier, sEntity.Identifier, (MessageDirection)sEntity.Direction, sEntity.CreateDate)))
                {
                    bEntity.ZipContent.Position = 0;
                    bEntity.ZipContent.StreamCopyTo(file);
                }
            }
        }

        protected override void MapMessageContentFromStore(Message sEntity, IMessage bEntity)
        {
            var cmpanyidentifier = sEntity.Connection.Company.Identifier;

            // Unlike the byte getters below, this throws when the MIME file is missing; a missing zip file is skipped.
            using (var file = File.OpenRead(_pathBuilder.GetPathForMime(cmpanyidentifier, sEntity.Identifier, (MessageDirection)sEntity.Direction, sEntity.CreateDate)))
            {
                // Both streams are rewound before copying, and the target is rewound again
                // afterwards so callers read from the start.
                bEntity.MimeContent.Position = 0;
                file.Position = 0;
                file.StreamCopyTo(bEntity.MimeContent);
                bEntity.MimeContent.Position = 0;
            }

            var zipPath = _pathBuilder.GetPathForZip(cmpanyidentifier, sEntity.Identifier, (MessageDirection)sEntity.Direction, sEntity.CreateDate);
            if (File.Exists(zipPath))
            {
                using (var file = File.OpenRead(zipPath))
                {
                    bEntity.ZipContent.Position = 0;
                    file.Position = 0;
                    file.StreamCopyTo(bEntity.ZipContent);
                    bEntity.ZipContent.Position = 0;
                }
            }
        }

        

        protected override byte[] GetMessageMimeFromStore(Message sEntity)
        {
            var cmpanyidentifier = sEntity.Connection.Company.Identifier;
            var filePath = _pathBuilder.GetPathForMime(cmpanyidentifier, sEntity.Identifier, (MessageDirection)sEntity.Direction, sEntity.CreateDate);
            // A missing file yields an empty array instead of an exception, so a message whose
            // content was never written maps with empty content.
            if (!File.Exists(filePath))
            {
                return new byte[0];
            }
            using (var file = File.OpenRead(filePath))
            {
                return file.ReadAllBytes();
            }            
        }

        protected override byte[] GetMessageZipFromStore(Message sEntity)
        {
            var cmpanyidentifier = sEntity.Connection.Company.Identifier;
            var filePath = _pathBuilder.GetPathForZip(cmpanyidentifier, sEntity.Identifier, (MessageDirection)sEntity.Direction, sEntity.CreateDate);
            if (!File.Exists(filePath))
            {
                return new byte[0];
            }

            using (var file = File.OpenRead(filePath))
            {
                return file.ReadAllBytes();
            }
        }
    }
}
