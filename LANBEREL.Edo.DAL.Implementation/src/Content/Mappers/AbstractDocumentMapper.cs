/*
 * Converts documents between the business IDocument and the LINQ to SQL Document row, and leaves
 * the storage of the document body to subclasses. Writing copies scalar fields and resolves the
 * Connection and counterparty rows from the data context. It then syncs attachments, and syncs
 * content and signatures only when the business object marks them changed. Reading builds a
 * ProxyDocumentEntity that is handed delegates for the content bytes and the signature list, and
 * then fills the rest of its fields. Attachments and signatures are synced the same way: stored
 * rows absent from the business object are queued for deletion, matches are updated and the rest
 * are created. FilestoreDocumentMapper keeps the body in a file whose path is built from the
 * company identifier, the document identifier and the creation date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Practices.ServiceLocation;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    /// <summary>
    /// Shared mapping logic for documents; subclasses supply only the three content-storage
    /// methods, which MapBusinesToStorage and MapStorageToBusines call.
    /// </summary>
    internal abstract class AbstractDocumentMapper: LinqToSqlMapper<IDocument, Document, EdoDataContext>
	{
        #region Поля

        private IRepositoryMapper<ISignature, Signature> _signatureMapper;
        private IRepositoryMapper<IMessage, Message> _messageMapper;
        private IRepositoryMapper<IContractingParty, Edo_ContractingParty> _contractingPartyMapper;
        private IRepositoryMapper<IConnection, Connection> _connectionMapper;
        private IRepositoryMapper<IAttachment, Document> _attachmentMapper;
        #endregion

        #region Конструкторы

        /// <summary>
        /// The nested mappers are stored for the sync helpers below, and the context factory goes
        /// to the base mapper, which exposes DataContext.
        /// </summary>
        public AbstractDocumentMapper(
            IRepositoryMapper<ISignature, Signature> signatureMapper,
            IRepositoryMapper<IMessage, Message> messageMapper,
            IRepositoryMapper<IContractingParty, Edo_ContractingParty> contractingPartyMapper,
            IRepositoryMapper<IConnection, Connection> connectionMapper,
            IRepositoryMapper<IAttachment, Document> attachmentMapper,

            Func<EdoDataContext> context)

            : base(context)
        {
            _signatureMapper = signatureMapper;
            _messageMapper = messageMapper;
            _contractingPartyMapper = contractingPartyMapper;
            _connectionMapper = connectionMapper;
            _attachmentMapper = attachmentMapper;
        }

        #endregion

        #region Методы

        #region Управление содержимым документа

        /// <summary>
        /// Метод, управляемый параметром конфигурации хранения документов.
        /// Если документы хранятся в БД, то сохранение содержимого в бинарное 
        /// поле сущности БД. В противном случае сохранение содержимого на диск.
        /// </summary>
        /// <param name="bEntity">Документ БЛ</param>
        /// <param name="sEntity">Сущность документа БД</param>
        protected abstract void MapDocumentContentToStorage(IDocument bEntity, Document sEntity);
        /// <summary>
        /// Метод, управляемый параметром конфигурации хранения документов.
        /// Если документы хранятся в БД, то чтение содержимого из бинарного 
        /// поля сущности БД. В противном случае чтение содержимого с диска.
        /// </summary>
        /// <param name="sEntity">Сущность документа БД</param>
        /// <param name="bEntity">Документ БЛ</param>
        protected abstract void MapDocContentFromStore(Document sEntity, IDocument bEntity);
        /// <summary>
        /// Метод, управляемый параметром конфигурации хранения документов.
        /// Если документы хранятся в БД, то чтение содержимого из бинарного 
        /// поля сущности БД. В противном случае чтение содержимого с диска.
        /// </summary>
        /// <param name="sEntity">Сущность документа БД</param>
        protected abstract byte[] GetDocContentFromStore(Document sEntity);

        #endregion

        public override void MapBusinesToStorage(IDocument bEntity, Document sEntity)
        {
            // The Guid is compared as a string because rows keep identifiers as text. If no row
            // matches, FirstOrDefault leaves Connection null. A null bEntity.Connection throws
            // before the query runs.
            sEntity.Connection = DataContext.Connections.FirstOrDefault(c => c.Identifier == bEntity.Connection.Identifier.ToString());
            sEntity.Edo_ContractingParty = GetEntityFromContext<Edo_ContractingParty>(c => c.Identifier == bEntity.AssociateContractingParty.Identifier.ToString());
            sEntity.CreationDate = bEntity.CreationDate;
            sEntity.Description = bEntity.Description;
            sEntity.DocumentType = (int)bEntity.Type;
            sEntity.Name = bEntity.Name;
            sEntity.OriginalName = bEntity.OriginalName;
            sEntity.IsMarking = bEntity.IsMarking;
            sEntity.IsTraceable = bEntity.IsTraceable;
            sEntity.IsUnload = bEntity.IsUnload;
            sEntity.CancellingState = (byte)bEntity.CancellationState;
            sEntity.InPackageId = bEntity.InPackageId;
            sEntity.DocNumber = bEntity.DocNumber;
            sEntity.DocDate = bEntity.DocDate;
            // Deleted and Viewed are kept as bits of a single flags value rather than separate
            // columns, and GetFlags reads them back in MapStorageToBusines.
            sEntity.SetFlags(Enums.DocumentFlags.Deleted, bEntity.IsDeleted);
            sEntity.SetFlags(Enums.DocumentFlags.Viewed, bEntity.IsViewed);
            // The identifier is stored in the same string form that attachments and messages are
            // matched against.
            sEntity.Identifier = bEntity.Identifier.ToString();
            
            MapAttachmentsToStorage(bEntity, sEntity);

            // The message link is set only while the row has none, so a later change of
            // RelatedMessageIdentifier is not applied to a row that is already linked.
            if (bEntity.RelatedMessageIdentifier.HasValue && sEntity.Message.IsNull())
            {
                var message = GetEntityFromContext<Message>(e => e.Identifier == bEntity.RelatedMessageIdentifier.ToString());

                // A related identifier with no matching Message row aborts the whole mapping with
                // an exception.
                if (message == null)
                    throw new Exception(String.Format("В БД не найдено сообщение для документа {0}", bEntity.RelatedMessageIdentifier));

                sEntity.Message = message;
            }

            // Content is written only when flagged as changed, so a save of metadata alone does
            // not rewrite the stored body. This runs after Connection is set above, which the
            // file-store override needs to build its path.
            if (bEntity.IsContentChanged)
            {
                MapDocumentContentToStorage(bEntity, sEntity);
            }
            
            // Signatures are synced only when flagged, and stored signature rows are left
            // untouched otherwise.
            if (bEntity.IsSignaturesChanged)
            {
                MapSignaturesBusinesToStorage(bEntity, sEntity);
            }
        }

        public override void MapStorageToBusines(Document sEntity, IDocument bEntity)
        {
            // First throws if no counterparty row has this ContractingPartyID, so every stored
            // document must reference an existing counterparty.
            bEntity.AssociateContractingParty = _contractingPartyMapper.MapStorageToBusines(DataContext.Edo_ContractingParties.First(p => p.ID == sEntity.ContractingPartyID));

            if (sEntity.Connection.IsNotNull())
                bEntity.Connection = _connectionMapper.MapStorageToBusines(sEntity.Connection);

            bEntity.CreationDate = sEntity.CreationDate;
            bEntity.Description = sEntity.Description;
            // Throws if the stored identifier text is not a valid Guid.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.IsDeleted = sEntity.GetFlags(Enums.DocumentFlags.Deleted, true);
            bEntity.IsViewed = sEntity.GetFlags(Enums.DocumentFlags.Viewed, true);
            bEntity.Name = sEntity.Name;
            bEntity.OriginalName = sEntity.OriginalName;
            bEntity.IsMarking = sEntity.IsMarking;
            bEntity.IsTraceable = sEntity.IsTraceable;
            bEntity.IsUnload = sEntity.IsUnload;
            // The stored byte is cast without range checks, so a value outside the enum is passed
            // through as is.
            bEntity.CancellationState = (Enums.CancellationState)sEntity.CancellingState;
            bEntity.InPackageId = sEntity.InPackageId;
            bEntity.DocDate = sEntity.DocDate;
            bEntity.DocNumber = sEntity.DocNumber;

            // Attachments copy the parent's Connection and counterparty identifiers, so both must
            // already be set above; the connection identifier is copied only when a Connection is set.
            MapAttachmentsToBusiness(sEntity, bEntity);

            if (sEntity.Message.IsNotNull())
                bEntity.RelatedMessageIdentifier = new Guid(sEntity.Message.Identifier);
            
            bEntity.Type = (Repository.Enums.DocumentType)sEntity.DocumentType;
        }

        public override IDocument MapStorageToBusines(Document sEntity)
        {
            // The proxy receives two delegates: one writes the bytes returned by
            // GetDocContentFromStore into a given stream, and the other maps the signature rows.
            // The two-argument overload then copies the scalar fields into it.
            var result = new ProxyDocumentEntity(stream => stream.WriteData(GetDocContentFromStore(sEntity)), () => MapSignaturesStorageToBusines(sEntity));
            MapStorageToBusines(sEntity, result);
            return result;
        }
        #endregion

        #region Приватные методы

        private void MapAttachmentsToStorage(IDocument bEntity, Document sEntity)
        {
            // Attachments are matched by identifier string. Example: stored A and B with business
            // B and C queues A for deletion, updates B and creates C.
            var attachDocsToDelete = sEntity.RelatedDocuments.Where(s => bEntity.Attachments.All(x => x.Identifier.ToString() != s.Identifier));
            DataContext.Documents.DeleteAllOnSubmit(attachDocsToDelete);

            foreach (var item in bEntity.Attachments)
            {
                var newAttachIdentifier = item.Identifier.ToString();
                var foundAttachDoc = sEntity.RelatedDocuments.FirstOrDefault(s => s.Identifier == newAttachIdentifier);
                if (foundAttachDoc.IsNull())
                {
                    // A new attachment row is linked to the parent through MainDocument before the
                    // attachment mapper fills it in.
                    foundAttachDoc = new Document();
                    foundAttachDoc.MainDocument = sEntity;
                }

                _attachmentMapper.MapBusinesToStorage(item, foundAttachDoc);
            }
        }

        private void MapAttachmentsToBusiness(Document sEntity, IDocument bEntity)
        {
            foreach (var item in sEntity.RelatedDocuments)
            {
                var doc = _attachmentMapper.MapStorageToBusines(item);
                // Without a Connection the attachment keeps whatever ConnectionIdentifier the
                // attachment mapper gave it.
                if (bEntity.Connection.IsNotNull())
                    doc.ConnectionIdentifier = bEntity.Connection.Identifier;
                // AssociateContractingParty must already be set, which MapStorageToBusines does
                // before calling this.
                doc.ContractorIdentifier = bEntity.AssociateContractingParty.Identifier;
                bEntity.AddAttachment(doc);
            }
        }

        /// <summary>
        /// Builds a new list on each call, mapping every stored signature row through the signature
        /// mapper.
        /// </summary>
        private List<ISignature> MapSignaturesStorageToBusines(Document sEntity)
        {
            var items = new List<ISignature>();
            foreach (var item in sEntity.Signatures)
            {
                items.Add(_signatureMapper.MapStorageToBusines(item));
            }
            return items;
        }

        private void MapSignaturesBusinesToStorage(IDocument bEntity, Document sEntity)
        {
            // Signatures are matched by certificate thumbprint, not by row identity. Example:
            // stored thumbprints X and Y with business X and Z deletes Y, updates X and adds Z.
            var deletedSignatures = sEntity.Signatures.Where(s => bEntity.DocumentSignatures.All(x => x.CertificateThumbprint != s.Thumbprint));
            DataContext.Signatures.DeleteAllOnSubmit(deletedSignatures);

            foreach (var item in bEntity.DocumentSignatures)
            {
                var newSignatureThumbprint = item.CertificateThumbprint;
                var foundSignature = sEntity.Signatures.FirstOrDefault(s => s.Thumbprint == newSignatureThumbprint);
                if (foundSignature.IsNull())
                {
                    foundSignature = new Signature();
                    // A new signature row is tied to this document before the signature mapper
                    // copies its fields.
                    foundSignature.Document = sEntity;
                }

                _signatureMapper.MapBusinesToStorage(item, foundSignature);
            }
        }

        #endregion

    }

    /// <summary>
    /// Маппер для хранения содержимого документа на диске
    /// </summary>
    internal class FilestoreDocumentMapper : AbstractDocumentMapper
	{
        #region Поля

        /// <summary>
        /// Builds the file path used for reading and writing a document's body.
        /// </summary>
        private Utility.IFilePathBuilder _pathBuilder;

        #endregion

        #region Конструкторы

        public FilestoreDocumentMapper(
            Utility.IFilePathBuilder pathBuilder,
            IRepositoryMapper<ISignature, Signature> signatureMapper,
            IRepositoryMapper<IMessage, Message> messageMapper,
            IRepositoryMapper<IContractingParty, Edo_ContractingParty> contractingPartyMapper,
            IRepositoryMapper<IConnection, Connection> connectionMapper,
            IRepositoryMapper<IAttachment, Document> attachmentMapper, 

            Func<EdoDataContext> context)
            : base(signatureMapper, messageMapper, contractingPartyMapper, connectionMapper, attachmentMapper, context)
        {
            _pathBuilder = pathBuilder;
        }

        #endregion

        #region Методы

        protected override void MapDocumentContentToStorage(IDocument bEntity, Document sEntity)
        {
            // Requires sEntity.Connection and its Company to be set. File.Create overwrites any
            // existing file at this path, so a repeated save replaces the body.
            string path = _pathBuilder.GetPathForDocument(sEntity.Connection.Company.Identifier, bEntity.Identifier.ToString(), bEntity.CreationDate);

            using (var fs = File.Create(path))
            {
                // Rewinds the source stream so the whole content is copied even if it was read
                // before.
                bEntity.Content.Position = 0;
                bEntity.Content.StreamCopyTo(fs);
            }
        }

        protected override void MapDocContentFromStore(Document sEntity, IDocument bEntity)
        {
            // File.OpenRead throws when the file is missing, whereas GetDocContentFromStore
            // returns an empty array in that case.
            using (var fs = File.OpenRead(_pathBuilder.GetPathForDocument(sEntity.Connection.Company.Identifier, sEntity.Identifier, sEntity.CreationDate)))
            {
                bEntity.Content.Position = 0;
                fs.Position = 0;

                fs.StreamCopyTo(bEntity.Content);
                // Rewinds the target stream so callers read the copied content from its start.
                bEntity.Content.Position = 0;
            }
        }

        protected override byte[] GetDocContentFromStore(Document sEntity)
        {
            string path = _pathBuilder.GetPathForDocument(sEntity.Connection.Company.Identifier, sEntity.Identifier, sEntity.CreationDate);
            // A missing file yields an empty array rather than an exception, so a document with no
            // stored body reads as empty content.
            if (!File.Exists(path))
                return new byte[] { };

            using (var fs = File.OpenRead(path))
            {
                return fs.ReadAllBytes();
            }
        }

		#endregion

	}
}
