/*
 * Maps attachment business objects to and from LINQ to SQL Document rows. It copies scalar fields,
 * keeps the signature and attach-property child rows in step with the business lists, and moves
 * the binary content. The abstract base drives the shared flow and leaves three content hooks to
 * two subclasses: one keeps content in files located by a path builder, the other in Store rows
 * written through stored procedures. Saving copies fields first, then content, signatures and
 * properties. Loading either fills an existing entity's stream at once, or returns a proxy that
 * opens the stored content only when its callback runs.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    internal abstract class AbstractAttachmentMapper : LinqToSqlMapper<IAttachment, Document, TaxDataContext>
    {
        public ILoggerFacade _logger;
        #region Fields
        protected IRepositoryMapper<ISignature, Signature> _signatureMapper;
        #endregion
        /// <summary>
        /// Hook contract: write bEntity.Content to storage. The companion hooks copy stored content
        /// into bEntity.Content, or return a fresh stream that the caller disposes.
        /// </summary>
        protected abstract void MapDocumentContentToStorage(IAttachment bEntity, Document sEntity);

        protected abstract void MapDocContentFromStore(Document sEntity, IAttachment bEntity);

        protected abstract Stream GetDocContentFromStore(Document sEntity);

        #region Constructor
        public AbstractAttachmentMapper
            (IRepositoryMapper<ISignature, Signature> signatureMapper, Func<TaxDataContext> contextAccessor, ILoggerFacade logger)
            : base(contextAccessor)
        {
            _logger = logger;
            _signatureMapper = signatureMapper;
        }
        #endregion


        /// <summary>
        /// Scalars are copied before the content hook. The file subclass also reads sEntity.Route
        /// and sEntity.Direction, which are not set here, so they must already be filled on
        /// sEntity. The identifier is stored as the Guid's string form, and the signature sync
        /// compares in that form.
        /// </summary>
        public override void MapBusinesToStorage(IAttachment bEntity, Document sEntity)
        {
            sEntity.Name = bEntity.Name;
            sEntity.OriginalName = bEntity.OriginalName;
            sEntity.AttachmentType = (int)bEntity.Type;
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Order693ContentType = (int)bEntity.ContentType;
            // The stored ContentType is the fixed value 18 whatever the business value is. The
            // business content type goes into Order693ContentType instead.
            sEntity.ContentType = 18;
            sEntity.CreationDate = bEntity.CreationDate;
            sEntity.Knd = bEntity.Knd;
            sEntity.Version = bEntity.Version;

            MapDocumentContentToStorage(bEntity, sEntity);

            MapSignaturesBusinesToStorage(bEntity, sEntity);

            MapAttachPropertiesBusinesToStorage(bEntity, sEntity);
        }

        public override void MapStorageToBusines(Document sEntity, IAttachment bEntity)
        {
            MapDocContentFromStore(sEntity, bEntity);

            SharedMapStorageToBusines(sEntity, bEntity);
        }

        /// <summary>
        /// Content is deferred. The callback captures sEntity and this mapper, so the data context
        /// or file must still be reachable when the proxy reads it. The stored stream is disposed
        /// once it has been copied into the proxy's stream s.
        /// </summary>
        public override IAttachment MapStorageToBusines(Document sEntity)
        {
            ProxyAttachmentEntity bEntity = new ProxyAttachmentEntity((s) =>
            {
                using (Stream ds = GetDocContentFromStore(sEntity))
                    s.WriteData(ds);
            }, _logger);

            SharedMapStorageToBusines(sEntity, bEntity);

            return bEntity;
        }

        private void SharedMapStorageToBusines(Document sEntity, IAttachment bEntity)
        {
            bEntity.Name = sEntity.Name;
            bEntity.OriginalName = sEntity.OriginalName;
            bEntity.CreationDate = sEntity.CreationDate;
            bEntity.Knd = sEntity.Knd;
            bEntity.Version = sEntity.Version;
            // A null AttachmentType in the database maps to AttachmentType.Nonformal.
            bEntity.Type = sEntity.AttachmentType.HasValue ? (AttachmentType)sEntity.AttachmentType.Value : AttachmentType.Nonformal;
            // new Guid throws FormatException if the stored identifier is not a Guid string. The
            // content-type cast on the next line is not range-checked.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.ContentType = (Repository.Enums.ContentType)sEntity.Order693ContentType;

            MapSignaturesStorageToBusines(sEntity, bEntity);
            MapAttachPropertiesStorageToBusines(sEntity, bEntity);
        }

        private void MapSignaturesStorageToBusines(Document sEntity, IAttachment bEntity)
        {
            List<ISignature> signatures = new List<ISignature>();
            foreach (Signature stSignature in sEntity.Signatures)
                signatures.Add(_signatureMapper.MapStorageToBusines(stSignature));
            // The business list is replaced as a whole, not merged.
            bEntity.Signatures = signatures;
        }

        /// <summary>
        /// Three-way sync keyed by identifier string. Example: stored {A, B} and business {B, C}
        /// delete A, create C and update B.
        /// </summary>
        private void MapSignaturesBusinesToStorage(IAttachment bEntity, Document sEntity)
        {
            //DELETE
            IEnumerable<Signature> deletedSignatures = from s in sEntity.Signatures
                                                       where bEntity.Signatures.All(x => x.Identifier.ToString() != s.Identifier)
                                                       select s;
            // DeleteAllOnSubmit only schedules the deletes. The rows stay in sEntity.Signatures
            // until the context submits.
            DataContext.Signatures.DeleteAllOnSubmit(deletedSignatures);

            //CREATE
            IEnumerable<ISignature> newEntites = from s in bEntity.Signatures
                                                 where sEntity.Signatures.All(x => x.Identifier != s.Identifier.ToString())
                                                 select s;

            foreach (ISignature entity in newEntites)
            {
                // Assigning Document attaches the new row through the association, so it is
                // inserted on submit without an explicit InsertOnSubmit.
                Signature s = new Signature { Document = sEntity };
                _signatureMapper.MapBusinesToStorage(entity, s);
            }

            //UPDATE
            IEnumerable<ISignature> updatedEntites = bEntity.Signatures.Except(newEntites);

            foreach (ISignature entity in updatedEntites)
            {
                string signIdent = entity.Identifier.ToString();
                // First throws InvalidOperationException if no stored signature carries this
                // identifier.
                Signature signature = sEntity.Signatures.First(s => s.Identifier == signIdent);
                _signatureMapper.MapBusinesToStorage(entity, signature);
            }

        }

        private void MapAttachPropertiesStorageToBusines(Document sEntity, IAttachment bEntity)
        {
            // Properties whose Data is null are skipped. Their keys are then absent from
            // CommonAttachData, so the next save deletes those rows.
            foreach (AsAttachProperty prop in sEntity.AsAttachProperties)
            {
                if (prop.Data != null)
                    bEntity.CommonAttachData.Add(prop.Type, prop.Data);
            }
        }

        /// <summary>
        /// Same delete/create/update pattern, keyed by AttachmentParam. Both lists are materialised
        /// with ToList, so the update step works on the snapshot taken before new rows are
        /// attached.
        /// </summary>
        private void MapAttachPropertiesBusinesToStorage(IAttachment bEntity, Document sEntity)
        {
            //DELETE
            List<AsAttachProperty> deletedProperties = (from stAttachProp in sEntity.AsAttachProperties
                                                        where !bEntity.CommonAttachData.ContainsKey(stAttachProp.Type)
                                                        select stAttachProp).ToList();

            DataContext.AsAttachProperties.DeleteAllOnSubmit(deletedProperties);

            //CREATE
            List<KeyValuePair<AttachmentParam, object>> newProperties = (from prop in bEntity.CommonAttachData
                                                                         where sEntity.AsAttachProperties.All(x => x.Type != prop.Key)
                                                                         select prop).ToList();

            foreach (KeyValuePair<AttachmentParam, object> property in newProperties)
            {
                // Setting Document is what adds the row to sEntity.AsAttachProperties and
                // schedules its insert; the local variable itself is not used afterwards.
                AsAttachProperty stAttachProp = new AsAttachProperty
                {
                    Type = property.Key,
                    Data = property.Value,
                    Document = sEntity
                };
            }

            //UPDATE
            IEnumerable<KeyValuePair<AttachmentParam, object>> updatedProperties = bEntity.CommonAttachData.Except(newProperties);
            foreach (KeyValuePair<AttachmentParam, object> property in updatedProperties)
            {
                // First expects exactly the row matched by key; only its Data is overwritten.
                var attachProp = sEntity.AsAttachProperties.First(p => p.Type == property.Key);
                attachProp.Data = property.Value;
            }
        }
    }


    internal class FilestoreAttachmentMapper : AbstractAttachmentMapper
    {

        #region Fields
        private IFilePathBuilder _pathBuilder;
        #endregion

        #region Construktor
        public FilestoreAttachmentMapper
            (IFilePathBuilder pathBuilder,
            IRepositoryMapper<ISignature, Signature> signatureMapper,
            Func<TaxDataContext> context, ILoggerFacade logger)
            : base(signatureMapper, context, logger)
        {
            _pathBuilder = pathBuilder;
        }
        #endregion

        /// <summary>
        /// A file is written only when IsContentChanged is set. File.Create overwrites any file
        /// already at that path. The path comes from the company identifier, attachment identifier,
        /// direction and creation date.
        /// </summary>
        protected override void MapDocumentContentToStorage(IAttachment bEntity, Document sEntity)
        {
            if (bEntity.IsContentChanged)
            {
                using (FileStream fs = File.Create(_pathBuilder.GetPathForDocument(sEntity.Route.Connection.Company.Identifier, bEntity.Identifier.ToString(), (Infrastructure.DAL.Enums.Direction)sEntity.Direction, bEntity.CreationDate)))
                {
                    // Rewinding makes the whole stream get copied, even if it was read or written
                    // before.
                    bEntity.Content.Position = 0;
                    bEntity.Content.StreamCopyTo(fs);
                }
            }
        }

        protected override void MapDocContentFromStore(Document sEntity, IAttachment bEntity)
        {
            // File.OpenRead throws if the file is missing, unlike GetDocContentFromStore, which
            // falls back to an empty stream.
            using (FileStream stream = File.OpenRead(_pathBuilder.GetPathForDocument(sEntity.Route.Connection.Company.Identifier, sEntity.Identifier, (Infrastructure.DAL.Enums.Direction)sEntity.Direction, sEntity.CreationDate)))
            {
                bEntity.Content.Position = 0;
                stream.Position = 0;

                stream.StreamCopyTo(bEntity.Content);
                // Rewound again so callers read the content from its start.
                bEntity.Content.Position = 0;
            }
        }

        protected override Stream GetDocContentFromStore(Document sEntity)
        {
            string path = _pathBuilder.GetPathForDocument(sEntity.Route.Connection.Company.Identifier, sEntity.Identifier, (Infrastructure.DAL.Enums.Direction)sEntity.Direction, sEntity.CreationDate);

            // A missing file yields an empty stream, so a lazily loaded proxy ends up with empty
            // content rather than an exception.
            if (!File.Exists(path))
            {
                return new MemoryStream();
            }

            return File.OpenRead(path);
        }
    }
    
    internal class DatabaseAttachmentMapper : AbstractAttachmentMapper
    {
        #region Construktor
        public DatabaseAttachmentMapper
            (IRepositoryMapper<ISignature, Signature> signatureMapper,
            Func<TaxDataContext> context, ILoggerFacade logger)
            : base(signatureMapper, context, logger)
        {

        }
        #endregion

        protected override void MapDocumentContentToStorage(IAttachment bEntity, Document sEntity)
        {
            if (bEntity.IsContentChanged)
            {
                // The previous Store row is deleted only when StoreID is set and non-zero. A new
                // Store id is then created by Tax_Store_Create on every content change.
                if (sEntity.StoreID != null && sEntity.StoreID != 0)
                    DataContext.Stores.DeleteOnSubmit(DataContext.Stores.First(s => s.ID == sEntity.StoreID.Value));
                
                sEntity.StoreID = DataContext.Tax_Store_Create();
                bEntity.Content.Position = 0;

                // 1048576 bytes is 1024 × 1024.
                const int portionSize = 1048576; // 1 MB
                // Each portion read from the content is passed to Tax_Store_Write together with
                // the new store id, the position and count the callback receives, and the bytes
                // wrapped in a Binary.
                bEntity.Content.ReadToAction((currentPosition, readedBytesCount, portion) =>
                        DataContext.Tax_Store_Write(sEntity.StoreID.Value, currentPosition, readedBytesCount, new Binary(portion)), portionSize);

            }
        }

        protected override void MapDocContentFromStore(Document sEntity, IAttachment bEntity)
        {
            // A missing Store row or null BinaryData gives an empty array, so nothing is written
            // to Content.
            byte[] storeData = sEntity.Store == null || sEntity.Store.BinaryData == null ? new byte[0] : sEntity.Store.BinaryData.ToArray();
            bEntity.Content.Write(storeData, 0, storeData.Length);
            // Content is rewound after the write so readers start at the first byte.
            bEntity.Content.Position = 0;
        }
        
        protected override Stream GetDocContentFromStore(Document sEntity)
        {
            // No StoreID means no content was ever saved, so an empty stream is returned.
            if (!sEntity.StoreID.HasValue)
            {
                return new MemoryStream();
            }

            // FirstOrDefault returns null when no row matches; the check below turns that case
            // into an empty stream.
            Store store = DataContext.Stores.FirstOrDefault(s => s.ID == sEntity.StoreID.Value);
            
            if (store.IsNull() || store.BinaryData.IsNull())
            {
                return new MemoryStream();
            }

            // The whole binary value is copied into an array and wrapped as a stream, so the full
            // content is held in memory.
            return store.BinaryData.ToArray().AsStream();
        }
    }
}
