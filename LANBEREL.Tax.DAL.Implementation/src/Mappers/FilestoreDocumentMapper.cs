/*
 * Keeps document content and procuration content in files rather than in the database. Paths come
 * from IFilePathBuilder and are built from the company identifier (reached through the route's
 * connection), the document identifier, direction and creation date. Writes overwrite the file
 * through File.Create. Reads either copy into the business entity's stream or return the data
 * directly. The Get methods treat a missing file as empty content, while the Map…FromStore methods
 * open the file outright.
 */
using System;
using System.IO;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.DAL.Entities;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    class FilestoreDocumentMapper : AbstractDocumentMapper
    {
        /// <summary>
        /// Turns the same four key values into a path both on write and on read, so a document is
        /// found again only if those values are unchanged.
        /// </summary>
        private IFilePathBuilder _pathBuilder;
        
        public FilestoreDocumentMapper(IFilePathBuilder pathBuilder,
            IRepositoryMapper<IMessage, Message> messageMapper,
            IRepositoryMapper<IAttachment, Document> attachMapper,
            IRepositoryMapper<ITaxRoute, TaxRoute> routeMapper,
            IRepositoryMapper<ISignature, Signature> signatureMapper,
            IRepositoryMapper<ITax, Content.DataContext.Tax> taxMapper,
            Func<TaxDataContext> context, ILoggerFacade logger)
            : base(messageMapper, attachMapper, routeMapper, signatureMapper, taxMapper, context, logger)
        {
            _pathBuilder = pathBuilder;
        }

        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            // Nothing is written while the document is waiting or when its content is unchanged,
            // so any existing file is kept.
            if (bEntity.IsContentChanged && bEntity.IsWaiting.Not())
            {
                using (var fs = File.Create(_pathBuilder.GetPathForDocument(
                    sEntity.Route.Connection.Company.Identifier, bEntity.Identifier.ToString(),
                                                    bEntity.Direction, bEntity.CreationDate)))
                {
                    bEntity.Content.Position = 0;
                    bEntity.Content.StreamCopyTo(fs);
                }
            }
        }

        protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
        {
            // File.OpenRead throws if the file is absent. Unlike GetDocContentFromStore, this path
            // has no existence check.
            using (var fs = File.OpenRead(_pathBuilder.GetPathForDocument(
                sEntity.Route.Connection.Company.Identifier, sEntity.Identifier,
                (Direction)sEntity.Direction, sEntity.CreationDate)))
            {
                // The target is truncated first, so a longer previous content leaves no trailing
                // bytes.
                bEntity.Content.Position = 0;
                bEntity.Content.SetLength(0);
                fs.Position = 0;
                fs.StreamCopyTo(bEntity.Content);
                bEntity.Content.Position = 0;
            }
        }
        
        protected override Stream GetDocContentFromStore(Document sEntity)
        {
            string path = _pathBuilder.GetPathForDocument(
                sEntity.Route.Connection.Company.Identifier, sEntity.Identifier,
                (Direction)sEntity.Direction, sEntity.CreationDate);

            // When the file exists, the caller receives an open FileStream and must dispose it. A
            // missing file gives an empty MemoryStream.
            return File.Exists(path) ? (Stream)File.OpenRead(path) : new MemoryStream();
        }

        protected override void MapProcurationContentToStorage(IDocument bEntity, Document sEntity)
        {
            // When the document no longer has a procuration, an empty file is written instead of
            // deleting the old one, so later reads return zero bytes.
            if (bEntity.IsProcurationChanged)
            {
                string path = _pathBuilder.GetPathForDocumentProcuration(
                    sEntity.Route.Connection.Company.Identifier, bEntity.Identifier.ToString(),
                    bEntity.Direction, bEntity.CreationDate);
                
                if (bEntity.HasProcuration)
                    UpdateProcuration(bEntity.ProcurationContent, path);
                else
                    UpdateProcuration(new MemoryStream(), path);
            }
        }

        /// <summary>
        /// Overwrites or creates the file and copies the source from its beginning. The source
        /// stream is not disposed here.
        /// </summary>
        private void UpdateProcuration(Stream procStream, string path)
        {
            using (var fs = File.Create(path))
            {
                procStream.Position = 0;
                procStream.StreamCopyTo(fs);
            }
        }

        protected override void MapProcurationContentFromStore(Document sEntity, IDocument bEntity)
        {
            using (var fs = File.OpenRead(_pathBuilder.GetPathForDocumentProcuration(
                sEntity.Route.Connection.Company.Identifier, sEntity.Identifier,
                (Direction)sEntity.Direction, sEntity.CreationDate)))
            {
                // The target is emptied before copying, so earlier, longer procuration data does
                // not survive, and then rewound for the caller.
                bEntity.ProcurationContent.Position = 0;
                bEntity.ProcurationContent.SetLength(0);
                fs.Position = 0;

                fs.StreamCopyTo(bEntity.ProcurationContent);
                bEntity.ProcurationContent.Position = 0;
            }
        }

        protected override byte[] GetProcurationContentFromStore(Document sEntity)
        {
            string path = _pathBuilder.GetPathForDocumentProcuration(
                sEntity.Route.Connection.Company.Identifier, sEntity.Identifier,
                (Direction)sEntity.Direction, sEntity.CreationDate);

            // A missing procuration file is reported as an empty array rather than an error.
            if (!File.Exists(path))
                return new byte[0];

            using (var fs = File.OpenRead(path))
            {
                return fs.ReadAllBytes();
            }
        }
    }
}
