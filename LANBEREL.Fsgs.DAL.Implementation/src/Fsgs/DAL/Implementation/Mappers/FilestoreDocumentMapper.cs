/*
 * Keeps document content on disk, one file per document, instead of in the database. The path
 * comes from the path builder, keyed by the owning company's identifier, the document identifier
 * and its creation date, so saving and loading reach the same file only when those three values
 * agree. Saving writes changed content into that file. Loading copies the file into the document's
 * content stream and rewinds it. Raw reads return the file's bytes.
 */
using System.IO;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using Store = LANBEREL.Fsgs.DAL.Implementation.Content.DataContext.Store;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
    internal class FilestoreDocumentMapper : AbstractDocumentMapper
    {
        #region Fields

        private IFilePathBuilder _pathBuilder;

        #endregion

        #region Constructors

        public FilestoreDocumentMapper(IFilePathBuilder pathBuilder, IRepositoryMapper<ISignature, Signature> signatureMapper, FsgsDataContext context)
            : base(signatureMapper, context)
        {
            _pathBuilder = pathBuilder;
        }

        #endregion

        #region Methods

        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            if (bEntity.IsContentChanged)
            {
                var docPath = _pathBuilder.GetPathForDocument(sEntity.Store.Connection.Company.Identifier,
                                                              bEntity.Identifier.ToString(), bEntity.CreateDate);
                // File.Create replaces any existing file at the path, so after a save the file
                // holds only the new content.
                using(var file = File.Create(docPath))
                {
                    bEntity.Content.Position = 0;
                    bEntity.Content.StreamCopyTo(file);
                }
            }
        }

        protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
        {
            using (var fs = File.OpenRead(_pathBuilder.GetPathForDocument(sEntity.Store.Connection.Company.Identifier,
                                                                          sEntity.Identifier, sEntity.CreationDate)))
            {
                bEntity.Content.Position = 0;
                fs.Position = 0;
                fs.StreamCopyTo(bEntity.Content);
                bEntity.Content.Position = 0;
            }
        }

        protected override byte[] GetDocContentFromStore(Document sEntity, Company company)
        {
            var path = _pathBuilder.GetPathForDocument(company.Identifier, sEntity.Identifier, sEntity.CreationDate);
            // A missing file yields an empty array, the same result the database mapper gives for
            // a document without a store row.
            if (File.Exists(path))
            {
                using (var fs = File.OpenRead(path))
                {
                    return fs.ReadAllBytes();
                }
            }
            else
            {
                return new byte[0];
            }
        }

        #endregion
    }
}
