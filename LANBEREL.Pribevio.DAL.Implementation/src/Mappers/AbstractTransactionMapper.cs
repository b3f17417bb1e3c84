/*
 * Converts transactions between the business ITransaction and the LINQ to SQL Transaction row,
 * including their child documents, and leaves MIME and zip content to subclasses through four
 * abstract hooks. Saving copies the scalar fields, then the content, then reconciles the documents
 * against the stored set by identifier, deleting, attaching and updating rows. Loading either
 * fills a given entity eagerly, content included, or builds a ProxyTransactionEntity whose content
 * comes from callbacks. Both load paths share SharedMapStorageToBusines, and each document is
 * mapped in either direction by the injected document mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Pribevio.DAL.Enums;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    /// <summary>
    /// Base for the storage-specific transaction mappers; subclasses decide only where the MIME and
    /// package bytes are kept.
    /// </summary>
    internal abstract class AbstractTransactionMapper : LinqToSqlMapper<ITransaction, Transaction, PribevioDataContext>
    {
        /// <summary>
        /// Maps single documents in both directions; called once per document in the reconciliation
        /// and load loops.
        /// </summary>
        protected IRepositoryMapper<IDocument, Document> _documentMapper;

        public AbstractTransactionMapper(IRepositoryMapper<IDocument, Document> documentMapper, PribevioDataContext context)
            : base(context)
        {
            _documentMapper = documentMapper;
        }

        public override void MapBusinesToStorage(ITransaction bEntity, Transaction sEntity)
        {
            sEntity.CreateDate = bEntity.CreateDate;
            // Direction, Status and Type are stored as bytes, so their enum values must fit 0 to
            // 255; the load path casts them back.
            sEntity.Direction = (byte)bEntity.Direction;
            sEntity.FromEmail = bEntity.FromEmail;
            sEntity.FromRegNumber = bEntity.FromRegNumber;
            // Identifiers are stored as Guid strings, so every lookup below compares against
            // Identifier.ToString(), and loading parses them back with new Guid, which throws
            // FormatException on text that is not a Guid.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.IsSignaturesOK = bEntity.IsSignaturesOk;
            sEntity.PackageName = bEntity.PackageName;
            sEntity.ReceiveDate = bEntity.ReceiveDate;
            sEntity.RemoteTransferID = bEntity.RemoteTransferId;
            sEntity.SendDate = bEntity.SendDate;
            sEntity.Status = (byte)bEntity.Status;
            sEntity.Subject = bEntity.Subject;
            sEntity.ToEmail = bEntity.ToEmail;
            sEntity.ToRegNumber = bEntity.ToRegNumber;
            sEntity.Type = (byte)bEntity.Type;

            // Content is mapped after the scalar fields because a subclass may build on them; for
            // example, the file mapper builds its path from Subject, Direction and CreateDate.
            MapTransactionContentToStorage(bEntity, sEntity);
            MapDocumentsBusinesToStorage(bEntity, sEntity);

            sEntity.IsSynchronized = bEntity.IsSynchronized;
        }

        public override void MapStorageToBusines(Transaction sEntity, ITransaction bEntity)
        {
            SharedMapStorageToBusines(sEntity, bEntity);
            MapTransactionContentFromStore(sEntity, bEntity);
        }

        public override ITransaction MapStorageToBusines(Transaction sEntity)
        {
            // Both callbacks capture sEntity and call the abstract getters only when invoked, so
            // no MIME or zip bytes are read while this method runs.
            var ret = new ProxyTransactionEntity(
                s => s.WriteData(GetTransactionMimeFromStore(sEntity)),
                s => s.WriteData(GetTransactionZipFromStore(sEntity)));
            SharedMapStorageToBusines(sEntity, ret);
            return ret;
        }

        private void SharedMapStorageToBusines(Transaction sEntity, ITransaction bEntity)
        {
            bEntity.CreateDate = sEntity.CreateDate;
            bEntity.Direction = (TransactionDirection)sEntity.Direction;
            // Requires sEntity.DocumentExchange to be loaded.
            bEntity.DocumentExchangeIdentifier = new Guid(sEntity.DocumentExchange.Identifier);
            bEntity.FromEmail = sEntity.FromEmail;
            bEntity.FromRegNumber = sEntity.FromRegNumber;
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.IsSignaturesOk = sEntity.IsSignaturesOK;
            bEntity.PackageName = sEntity.PackageName;
            bEntity.ReceiveDate = sEntity.ReceiveDate;
            // A null RemoteTransferID in storage becomes 0.
            bEntity.RemoteTransferId = sEntity.RemoteTransferID ?? 0;
            bEntity.SendDate = sEntity.SendDate;
            bEntity.Status = (TransactionStatus)sEntity.Status;
            bEntity.Subject = sEntity.Subject;
            bEntity.ToEmail = sEntity.ToEmail;
            bEntity.ToRegNumber = sEntity.ToRegNumber;
            bEntity.Type = (TransactionType)sEntity.Type;

            MapDocumentsStorageToBusines(sEntity, bEntity);

            bEntity.IsSynchronized = sEntity.IsSynchronized;
        }

        private void MapDocumentsStorageToBusines(Transaction sEntity, ITransaction bEntity)
        {
            // A new list is built on each call, so bEntity.Documents is replaced rather than
            // merged.
            var documents = new List<IDocument>();
            foreach (var document in sEntity.Documents)
            {
                documents.Add(_documentMapper.MapStorageToBusines(document));
            }

            bEntity.Documents = documents;
        }

        private void MapDocumentsBusinesToStorage(ITransaction bEntity, Transaction sEntity)
        {
            // Stored documents whose identifier no longer appears among the business documents are
            // queued for deletion on the next submit.
            var deletedDocs = sEntity.Documents.Where(s => !bEntity.Documents.Any(x => x.Identifier.ToString() == s.Identifier)).ToList();
            DataContext.Documents.DeleteAllOnSubmit(deletedDocs);

            // Business documents that have no stored counterpart in this transaction with the same
            // identifier.
            var newDocs = bEntity.Documents.Where(s => !sEntity.Documents.Any(x => x.Identifier == s.Identifier.ToString())).ToList();

            foreach (var doc in newDocs)
            {
                // Searches the whole Documents table, so a document already stored under another
                // transaction is moved to this one instead of duplicated; a new Document is
                // created only when no row matches.
                var sdoc = DataContext.Documents.FirstOrDefault(d => d.Identifier == doc.Identifier.ToString());
                if (sdoc.IsNull())
                {
                    sdoc = new Document();
                }

                // The Transaction association is set before the fields are mapped, linking the row
                // to sEntity.
                sdoc.Transaction = sEntity;
                _documentMapper.MapBusinesToStorage(doc, sdoc);
            }

            // The remaining documents matched a stored document by identifier in the newDocs
            // filter, so First finds their row here.
            foreach (var doc in bEntity.Documents.Except(newDocs).ToList())
            {
                var docIdent = doc.Identifier.ToString();
                var sdoc = sEntity.Documents.First(s => s.Identifier == docIdent);
                _documentMapper.MapBusinesToStorage(doc, sdoc);
            }
        }

        /// <summary>
        /// Writes the MIME and package content to the subclass's storage; called during save, after
        /// the scalar fields are copied.
        /// </summary>
        protected abstract void MapTransactionContentToStorage(ITransaction bEntity, Transaction sEntity);

        /// <summary>
        /// Fills the business entity's content streams during an eager load.
        /// </summary>
        protected abstract void MapTransactionContentFromStore(Transaction sEntity, ITransaction bEntity);

        /// <summary>
        /// Returns the stored MIME bytes for the proxy's callback.
        /// </summary>
        protected abstract byte[] GetTransactionMimeFromStore(Transaction sEntity);

        /// <summary>
        /// Returns the stored package bytes for the proxy's callback.
        /// </summary>
        protected abstract byte[] GetTransactionZipFromStore(Transaction sEntity);
    }
}
