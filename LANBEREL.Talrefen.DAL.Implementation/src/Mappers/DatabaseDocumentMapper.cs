/*
 * Keeps document content in the document's Store row, rewriting the binary data only when the
 * content changed and returning an empty array when no Store exists.
 */
using System;
using System.Data.Linq;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Talrefen.DAL.Implementation.Mappers
{
    internal class DatabaseDocumentMapper : AbstractDocumentMapper
    {
        public DatabaseDocumentMapper(IRepositoryMapper<IAttachment, Attachment> attachMapper, Func<TalrefenDataContext> context): base(attachMapper, context)
        {
        
        }

        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            // The Store is created even when the content is unchanged, so every document mapped
            // here gets one.
            if (sEntity.Store.IsNull())
                sEntity.Store = new Store();

            if (bEntity.IsContentChanged)
            {
                // Rewinding first saves the whole stream, whatever was read from it before.
                bEntity.Content.Position = 0;
                sEntity.Store.BinaryData = new Binary(bEntity.Content.ReadAllBytes());
            }
        }

        protected override byte[] GetContentFromStore(Document sEntity)
        {
			if (sEntity.Store.IsNotNull())
			{
				return sEntity.Store.BinaryData.ToArray();
			}
			
			return new byte[0];
        }
    }
}
