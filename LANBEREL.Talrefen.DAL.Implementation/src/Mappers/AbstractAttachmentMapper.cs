/*
 * Maps attachment rows to business attachments and back, leaving subclasses to decide where the
 * content bytes live. The entity-returning overload builds an AttachmentEntity whose content
 * callback fills the stream from GetContentFromStore. It then copies the name and identifier
 * through the two-argument overload. MapBusinesToStorage copies the name and the identifier as a
 * string, then passes content handling to MapAttachmentContentToStorage.
 */
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using System;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Talrefen.DAL.Implementation.Mappers
{
    abstract internal class AbstractAttachmentMapper : LinqToSqlMapper<IAttachment, DataContext.Attachment, DataContext.TalrefenDataContext>
    {
        public AbstractAttachmentMapper(Func<TalrefenDataContext> contextAccessor)
            : base(contextAccessor)
        {
            
        }
        #region IRepositoryMapper

        public override void MapStorageToBusines(DataContext.Attachment sEntity, IAttachment bEntity)
        { 
            bEntity.Name = sEntity.FileName;
            // The stored identifier is a string, so a value not in a Guid format makes the Guid
            // constructor throw.
            bEntity.Identifier = new Guid(sEntity.Identifier);
        }

        public override IAttachment MapStorageToBusines(DataContext.Attachment sEntity)
        {
            // The content is not read here; the callback handed to AttachmentEntity pulls it from
            // the store.
            var result = new AttachmentEntity(content =>
            {
                content.WriteData(GetContentFromStore(sEntity));
                // Rewinds after writing so that readers of the content start from its first byte.
                content.Position = 0;
            });

            MapStorageToBusines(sEntity, result);

            return result;
        }

        public override void MapBusinesToStorage(IAttachment bEntity, global::LANBEREL.Talrefen.DAL.Implementation.DataContext.Attachment sEntity)
        {
            sEntity.FileName = bEntity.Name;
            sEntity.Identifier = bEntity.Identifier.ToString();

            MapAttachmentContentToStorage(bEntity, sEntity);
        }


        #endregion

        #region  Template Methods

        abstract protected void MapAttachmentContentToStorage(IAttachment bEntity, DataContext.Attachment sEntity);

        abstract protected byte[] GetContentFromStore(Attachment sEntity);
        #endregion
    }
}
