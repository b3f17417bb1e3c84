/*
 * Keeps document content in a binary column of the document's store row. Saving reads changed
 * content in full from the content stream into a Binary. Loading writes the stored bytes into the
 * business document's stream and rewinds it for its readers. Raw reads return the stored bytes, or
 * an empty array when the document has no store row.
 */
using System.Data.Linq;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using Store = LANBEREL.Fsgs.DAL.Implementation.Content.DataContext.Store;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
    internal class DatabaseDocumentMapper : AbstractDocumentMapper
    {
        #region Constructors

        public DatabaseDocumentMapper(IRepositoryMapper<ISignature, Signature> signatureMapper, FsgsDataContext context)
            : base(signatureMapper, context)
        {
        }

        #endregion

        #region Methods

        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            if (bEntity.IsContentChanged)
            {
                // Rewinds first so the whole stream is read, not only what lies after an earlier
                // read.
                bEntity.Content.Position = 0;
                sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
            }
        }

        protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
        {
            var bytes = sEntity.Store.BinaryData.ToArray();
            bEntity.Content.Write(bytes, 0, bytes.Length);
            bEntity.Content.Position = 0;
        }

        protected override byte[] GetDocContentFromStore(Document sEntity, Company company)
        {
            if (sEntity.Store.IsNull())
            {
                return new byte[0];
            }
            return sEntity.Store.BinaryData.ToArray();
        }

        #endregion
    }
}
