/*
 * Serves as the base for document mappers: it copies the common document fields between the
 * business document and the storage row, and subclasses supply how content is stored and read.
 * Writing always copies the scalar fields. The store connection, content and signatures are
 * written only when their change flags are set. Reading can fill a given entity eagerly, or build
 * a proxy whose content, signatures, connection and transaction come from delegates over the row.
 * Document types are stored as strings, translated through a static table built once from the
 * enum's string-value attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Implementation.Mappers {
    internal abstract class AbstractDocumentMapper : LinqToSqlMapper<IDocument, Document, PfrDataContext> {
        /// <summary>
        /// This table holds one entry per value returned by Enum.GetValues. It is read by key when
        /// writing and searched by value when reading.
        /// </summary>
        private static IDictionary<PFRDocumentType, string> _typesNames;

        protected IRepositoryMapper<ISignature, Signature> _signatureMapper;

        static AbstractDocumentMapper() {
            _typesNames = new Dictionary<PFRDocumentType, string>();
            foreach (var d in Enum.GetValues(typeof(PFRDocumentType))) {
                _typesNames.Add((PFRDocumentType)d, StringValueAttribute.GetStringValueFrom((PFRDocumentType)d));
            }
        }

        public AbstractDocumentMapper(IRepositoryMapper<ISignature, Signature> signatureMapper, Func<PfrDataContext> context) : base(context) {
            _signatureMapper = signatureMapper;
        }
        
        public override void MapBusinesToStorage(IDocument bEntity, Document sEntity) {
            // The ticks are kept and only the kind is set to Utc, with no time conversion: a Local
            // 12:00 is stored as 12:00 Utc.
            sEntity.CreationDate = new DateTime(bEntity.CreationDate.Ticks, DateTimeKind.Utc);
            sEntity.Identifier = bEntity.Identifier.ToString();
            // A DocumentType outside the enum's declared values has no entry, so the indexer
            // throws KeyNotFoundException.
            sEntity.DocumentType = _typesNames[bEntity.DocumentType];
            sEntity.DocumentVersion = bEntity.Version.ToString();
            sEntity.FileName = bEntity.FileName;
            sEntity.ContentType = (byte)bEntity.ContentType;
            sEntity.DocFlowID = bEntity.InPackageID;
            sEntity.ExchangeDocType = (int)bEntity.ExchangeDocType;
            sEntity.Viewed = bEntity.Viewed;
            sEntity.Theme = bEntity.Theme;

            // The connection is attached only when this creates the Store; a row that already has
            // a Store keeps its current connection.
            if (bEntity.IsConnectionChanged) {
                var id = bEntity.RelatedConnectionIdentifier.ToString();
                var connection = PfrDataQueries.ConnectionByID(DataContext, id);
                if (sEntity.Store.IsNull()) {
                    sEntity.Store = new Content.DataContext.Store {
                        Connection = connection
                    };
                }
            }

            if (bEntity.IsContentChanged) {
                MapDocumentContentToStorage(bEntity, sEntity);
            }

            if (bEntity.IsSignaturesChanged) {
                MapSignaturesBusinesToStorage(bEntity, sEntity);
            }
        }

        protected abstract void MapDocumentContentToStorage(IDocument bEntity, Document sEntity);

        /// <summary>
        /// The eager path fills the shared fields, lets the subclass load the content, then builds
        /// the full signature list.
        /// </summary>
        public override void MapStorageToBusines(Document sEntity, IDocument bEntity) {
            SharedMapStorageToBusines(sEntity, bEntity);

            MapDocContentFromStore(sEntity, bEntity);

            bEntity.Signatures = MapSignaturesStorageToBusines(sEntity);
        }

        protected abstract void MapDocContentFromStore(Document sEntity, IDocument bEntity);

        public override IDocument MapStorageToBusines(Document sEntity) {
            // Each delegate captures the row and runs only when the proxy calls it; the
            // transaction delegate gives null when the row has no transaction.
            var bEntity = new ProxyDocumentEntity(
                s => s.WriteData(GetDocContentFromStore(sEntity)),
                () => MapSignaturesStorageToBusines(sEntity),
                () => new Guid(GetDocumentStore(sEntity).Connection.Identifier),
                () => sEntity.Transaction.IsNull() ? default(Guid?) : new Guid(sEntity.Transaction.Identifier)
                );

            SharedMapStorageToBusines(sEntity, bEntity);

            return bEntity;
        }

        private List<ISignature> MapSignaturesStorageToBusines(Document sEntity) {
            var result = new List<ISignature>();
            foreach (var d in sEntity.Signatures) {
                result.Add(_signatureMapper.MapStorageToBusines(d));
            }

            return result;
        }

        private void SharedMapStorageToBusines(Document sEntity, IDocument bEntity) {
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.CreationDate = sEntity.CreationDate;
            // This reverse lookup by stored name uses First, so a name matching no enum value
            // throws InvalidOperationException.
            bEntity.DocumentType = _typesNames.First(t => t.Value == sEntity.DocumentType).Key;
            bEntity.Version = sEntity.DocumentVersion.ToDecimal();
            bEntity.FileName = sEntity.FileName;
            bEntity.ContentType = (ContentType)sEntity.ContentType;
            bEntity.InPackageID = sEntity.DocFlowID;
            // Casting through byte keeps only the low eight bits: a stored 257 becomes 1 before
            // the enum cast.
            bEntity.ExchangeDocType = (DocumentType)(byte)sEntity.ExchangeDocType;
            bEntity.Viewed = sEntity.Viewed;
            bEntity.Theme = sEntity.Theme;
        }

        private void MapSignaturesBusinesToStorage(IDocument bEntity, Document sEntity) {
            // Stored signatures whose identifier appears in no business signature are queued for
            // deletion on submit.
            var removeSigns = sEntity.Signatures.Where(s => bEntity.Signatures.All(x => x.Identifier.ToString()!=s.Identifier)).ToList();
            DataContext.Signatures.DeleteAllOnSubmit(removeSigns);

            // ToList fixes the set of new signatures before rows are created for them, so the
            // Except below still separates new from existing ones.
            var newSigns = bEntity.Signatures.Where(s => sEntity.Signatures.All(x => x.Identifier != s.Identifier.ToString())).ToList();
            foreach (var d in newSigns) {
                var e = new Signature { Document = sEntity };
                _signatureMapper.MapBusinesToStorage(d, e);
            }

            // What remains are signatures that already have a stored row, so the First lookup
            // below always finds one.
            var oldSigns = bEntity.Signatures.Except(newSigns);
            foreach (var s in oldSigns) {
                var signIdent = s.Identifier.ToString();
                var sign = sEntity.Signatures.First(c => c.Identifier == signIdent);
                
                _signatureMapper.MapBusinesToStorage(s, sign);
            }
        }

        protected abstract byte[] GetDocContentFromStore(Document sEntity);

        protected Store GetDocumentStore(Document sEntity) {
            // A zero StoreID is treated as a store without an ID yet, so the attached object is
            // returned. Otherwise the store is queried by ID, and First throws if none exists.
            if (sEntity.StoreID == 0) {
                return sEntity.Store;
            }
            return DataContext.Stores.First(s => s.ID == sEntity.StoreID);
        }
    }
}
