using System.Linq;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    using Entities;
    using Content.DataContext;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.UnitOfWork;

    /// <summary>
    /// Документ с сохранением содержимого в базу
    /// </summary>
    class DatabaseDocumentMapper : AbstractDocumentMapper
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public DatabaseDocumentMapper(
            IRepositoryMapper<ISignature, Signature> signatureMapper,
            IRepositoryMapper<IAttachment, Pribevio_Attachment> attachMapper,
            PribevioDataContext context)
            : base(signatureMapper, attachMapper, context)
        {
        }

        #region Маппинг

        /// <summary>
        /// Маппинг документа из бизнес в сторадж
        /// </summary>
        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            // Content is rewritten only when flagged as changed, so an unchanged document avoids
            // copying its binary data to the Store again.
            if (bEntity.IsContentChanged)
            {
                bEntity.Content.Position = 0;
                sEntity.Store.BinaryData = new System.Data.Linq.Binary(bEntity.Content.ReadAllBytes());
            }
        }

        /// <summary>
        /// Маппинг документа из сторадж в бизнес
        /// </summary>
        protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
        {
            // A document without a Store row or binary data maps to empty content.
            var bytes = sEntity.Store?.BinaryData == null
                            ? new byte[] { }
                            : sEntity.Store.BinaryData.ToArray();
            bEntity.Content.Write(bytes, 0, bytes.Length);
            // Rewound after writing so callers read the document from the start.
            bEntity.Content.Position = 0;
        }

        /// <summary>
        /// Получение содержимого документа из стораджа
        /// </summary>
        protected override byte[] GetDocContentFromStore(Document sEntity, Company company)
        {
            // A missing Store row or null BinaryData gives an empty array, never null, so callers
            // can read Length without a null check.
            return (sEntity.Store?.BinaryData == null
                       ? new byte[] { } 
                       : sEntity.Store.BinaryData.ToArray());
        }
        #endregion
    }
}
