/*
 * Keeps document content in files on disk, one per document, at a path built from the company
 * identifier, the document identifier and the creation date. Saving writes the file only when the
 * content has changed. A full read copies the file into the business object's stream, and the
 * proxy's lazy read returns its bytes; both leave the content empty when the file is absent.
 */
using System;
using System.IO;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Pribevio.DAL.Implementation.Utility;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    /// <summary>
    /// Маппер для преобразования объектов документов между бизнес слоем и слоем предоставления данных. Документы храняться на файловом сервере
    /// </summary>
    internal class FilestoreDocumentMapper : AbstractDocumentMapper
    {
        /// <summary>
        /// The same three inputs must yield the same path on write and on read for content to be
        /// found again.
        /// </summary>
        private IFilePathBuilder _pathBuilder;
        public FilestoreDocumentMapper(IFilePathBuilder pathBuilder
			, IRepositoryMapper<ISignature, Signature> signatureMapper
			, IRepositoryMapper<IAttachment, Pribevio_Attachment> attachMapper
			, PribevioDataContext context)
            : base(signatureMapper,attachMapper,context)
        {
            _pathBuilder = pathBuilder;
        }

        /// <summary>
        /// Runs after the base class has attached a Store, so the company can be resolved.
        /// File.Create overwrites any existing file.
        /// </summary>
        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            if (bEntity.IsContentChanged)
            {
                string compIdent = GetRelatedCompanyIdentifier(sEntity);
                using (var docStream =
                    File.Create(_pathBuilder.GetPathForDocument(compIdent, bEntity.Identifier.ToString(),
                                                                bEntity.CreationDate)))
                {
                    // The content stream is rewound first so it is written in full however far it
                    // was already read.
                    bEntity.Content.Position = 0;
                    bEntity.Content.StreamCopyTo(docStream);
                }
            }
        }

        protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
        {
            string compIdent = GetRelatedCompanyIdentifier(sEntity);
            // As on the lazy path, a missing file leaves the content empty.
            string docPath = _pathBuilder.GetPathForDocument(compIdent, sEntity.Identifier, sEntity.CreationDate);
            if (!File.Exists(docPath))
            {
                return;
            }

            using (var docStream = File.OpenRead(docPath))
            {
                // Both streams are rewound before copying, and the content is rewound again
                // afterwards so callers read it from the start.
                bEntity.Content.Position = 0;
                docStream.Position = 0;
                docStream.StreamCopyTo(bEntity.Content);
                bEntity.Content.Position = 0;
            }
        }


        protected override Byte[] GetDocContentFromStore(Document sEntity, Company company)
        {
            // The company arrives from the proxy's delegate, already resolved from Store or
            // Transaction.
            string docPath = _pathBuilder.GetPathForDocument(company.Identifier, sEntity.Identifier, sEntity.CreationDate);

            if (!File.Exists(docPath))
            {
                return new Byte[0];
            }

            using (var docStream = File.OpenRead(docPath))
            {
                return docStream.ReadAllBytes();
            }
        }

        /// <summary>
        /// Store takes precedence over Transaction; with neither, an empty identifier is passed on
        /// to the path builder.
        /// </summary>
        private String GetRelatedCompanyIdentifier(Document sEntity)
        {
            if (sEntity.Store.IsNotNull())
            {
                return sEntity.Store.Connection.Company.Identifier;
            }
            else if (sEntity.Transaction.IsNotNull())
            {
                return sEntity.Transaction.DocumentExchange.Connection.Company.Identifier;
            }
            else
            {
                return String.Empty;
            }
        }
    }
}
