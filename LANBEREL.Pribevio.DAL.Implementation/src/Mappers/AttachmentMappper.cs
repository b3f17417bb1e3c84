using System;
using System.IO;
using System.Linq;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Pribevio.DAL.Implementation.Utility;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    /// <summary>
    /// Represents abstract class used as base for all attachment like mappers.
    /// </summary>
    internal abstract class AbstractAttachmentMapper : LinqToSqlMapper<IAttachment, Pribevio_Attachment, PribevioDataContext>
    {
        #region Reusable mapping methods
        /// <summary>
        /// Maps the attachment content from business representation to storage and stores the content as storage would dictate.
        /// </summary>
        /// <param name="bEntity">The b entity.</param>
        /// <param name="sEntity">The s entity.</param>
        protected abstract  void MapAttachmentContentToStorage(IAttachment bEntity, Pribevio_Attachment sEntity);

        /// <summary>
        /// Gets the content that is stored from a given storage represenation, i.e. <see cref="Pribevio_Attachment"/>
        /// </summary>
        /// <param name="sEntity">The s entity.</param>
        /// <returns></returns>
        protected abstract byte[] GetContentFromStore(Pribevio_Attachment sEntity);
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractAttachmentMapper"/> class.
        /// </summary>
        /// <param name="contextAccessor">The context accessor.</param>
        public AbstractAttachmentMapper(PribevioDataContext contextAccessor)
            : base(contextAccessor)
        {
        }
        #region Overrides of LinqToSqlMapper<IAttachment,Pribevio_Attachment,PribevioDataContext>

        /// <summary>
        /// Maps <see cref="Pribevio_Attachment"/> to <see cref="AttachmentEntity"/>
        /// </summary>
        /// <param name="sEntity">The s entity.</param>
        /// <param name="bEntity">The b entity.</param>
        public override void MapStorageToBusines(Pribevio_Attachment sEntity, IAttachment bEntity)
        {
            bEntity.Name = sEntity.FileName;
            bEntity.Identifier = new Guid(sEntity.Identifier);
        }


        /// <summary>
        /// Maps <see cref="Pribevio_Attachment"/> to <see cref="AttachmentEntity"/>
        /// </summary>
        /// <param name="sEntity">The s entity.</param>
        /// <returns></returns>
        public override IAttachment MapStorageToBusines(Pribevio_Attachment sEntity)
        {
            // Content is loaded lazily: the delegate reads the store only when the attachment's
            // content is first needed, then rewinds so readers start at byte zero.
            IAttachment att = new AttachmentEntity(
                            content => 
                                {
                                    {
                                        content.WriteData(GetContentFromStore(sEntity));
                                        content.Position = 0;
                                    }
                                }
                            );
            MapStorageToBusines(sEntity, att);
            return att;
        }



        /// <summary>
        /// Maps <see cref="AttachmentEntity"/> to <see cref="Pribevio_Attachment"/>
        /// </summary>
        /// <param name="bEntity">The b entity.</param>
        /// <param name="sEntity">The s entity.</param>
        public override void MapBusinesToStorage(IAttachment bEntity, Pribevio_Attachment sEntity)
        {
            sEntity.FileName = bEntity.Name;
            sEntity.Identifier = bEntity.Identifier.ToString();

            // Name and identifier are set first because the file-store override builds the file
            // path from sEntity.Identifier.
            MapAttachmentContentToStorage(bEntity, sEntity);
        }

        #endregion
    }

    /// <summary>
    /// Represents attachment mapper that is working with database storages.
    /// </summary>
    internal class DatabaseAttachmentMapper : AbstractAttachmentMapper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseAttachmentMapper"/> class.
        /// </summary>
        /// <param name="contextAccessor">The context accessor.</param>
        public DatabaseAttachmentMapper(PribevioDataContext contextAccessor) : base (contextAccessor)
        {
        }

        #region Overrides of AbstractAttachmentMapper

        /// <summary>
        /// Database content is rewritten on every save, whether or not it changed, and the stream
        /// is rewound first so the whole content is read.
        /// </summary>
        protected override void MapAttachmentContentToStorage(IAttachment bEntity, Pribevio_Attachment sEntity)
        {
            if (sEntity.Store.IsNull())
            {
                sEntity.Store = new Store();
            }

            bEntity.Content.Position = 0;
            sEntity.Store.BinaryData = 
                new System.Data.Linq.Binary(bEntity.Content.ReadAllBytes());
        }

        protected override byte[] GetContentFromStore(Pribevio_Attachment sEntity)
        {
            // An attachment with no store record yields empty content instead of a query.
            if(sEntity.StoreID==null)
            {
                return new byte[0];
            }

            // First throws when StoreID points at no row, unlike the sheet mapper, which falls
            // back to empty content.
            var store=
                (from s in DataContext.Stores
                 where s.ID==sEntity.StoreID
                 select s).First();

            return store.BinaryData.ToArray();
        }

        #endregion
    }

    /// <summary>
    /// Represents attachment mapper that is working with filestore file system.
    /// </summary>
    internal class FilestoreAttachmentMapper : AbstractAttachmentMapper
    {
        protected IFilePathBuilder _pathBuilder;
        /// <summary>
        /// Initializes a new instance of the <see cref="FilestoreAttachmentMapper"/> class.
        /// </summary>
        /// <param name="pathBuilder">The path builder.</param>
        /// <param name="contextAccessor">The context accessor.</param>
        public FilestoreAttachmentMapper(IFilePathBuilder pathBuilder, PribevioDataContext contextAccessor)
            : base(contextAccessor)
        {
            _pathBuilder = pathBuilder;
        }

        #region Overrides of AbstractAttachmentMapper

        /// <summary>
        /// The path depends on the document's creation date and company, so both must match the
        /// values used when the file was written, or the read misses the file; File.OpenRead throws
        /// when it is absent.
        /// </summary>
        protected override byte[] GetContentFromStore(Pribevio_Attachment sEntity)
        {
            var docDate = sEntity.Document.CreationDate;
            var compIdent = GetRelatedCompanyIdentifier(sEntity.Document);

            byte[] b;
            using (var fs = File.OpenRead(
                _pathBuilder.GetPathForAttachment(compIdent,
                                                        sEntity.Identifier,
                                                        docDate)))
            {
                b =fs.ReadAllBytes();
            }
            return b;
        }

        protected override void MapAttachmentContentToStorage(IAttachment bEntity, Pribevio_Attachment sEntity)
        {
            // Files are written only for changed content; File.Create overwrites an existing file
            // at the same path.
            if (bEntity.IsContentChanged)
            {
                var docDate = sEntity.Document.CreationDate;
                var compIdent = GetRelatedCompanyIdentifier(sEntity.Document);

                using (var fs = File.Create(
                    _pathBuilder.GetPathForAttachment(compIdent,
                                                            sEntity.Identifier,
                                                            docDate)))
                {
                    bEntity.Content.Position = 0;
                    bEntity.Content.StreamCopyTo(fs);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets the related company identifier.
        /// </summary>
        /// <param name="sEntity">The s entity.</param>
        /// <returns></returns>
        private string GetRelatedCompanyIdentifier(Document sEntity)
        {
            // The company comes from the document's store connection first, then its exchange
            // connection; with neither, an empty identifier goes into the path.
            if (sEntity.Store.IsNotNull())
            {
                return sEntity.Store.Connection.Company.Identifier;
            }

            if (sEntity.Transaction.IsNotNull())
            {
                return sEntity.Transaction.DocumentExchange.Connection.Company.Identifier;
            }

            return string.Empty;
        }


    }
}
