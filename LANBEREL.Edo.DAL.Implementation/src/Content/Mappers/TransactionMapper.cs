/*
 * Maps document-exchange transactions between the business IDocExTransaction and the stored
 * Transaction row, including the documents that belong to it. Scalar fields are copied directly,
 * with enums stored as bytes, and related documents are handed to the injected document mapper.
 * Saving reconciles the stored document set with the business list by identifier: stored documents
 * missing from the list are queued for deletion, and each listed document is either updated in
 * place or created. The one-argument MapStorageToBusines builds a new TransactionEntity and fills
 * it through the two-argument overload.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.UnitOfWork.Linq2Sql;
using System.Data.Linq;
using System.Linq;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    internal class TransactionMapper : LinqToSqlMapper<IDocExTransaction, Transaction, EdoDataContext>
    {
        private IRepositoryMapper<IDocument, DataContext.Document> _documentMapper;

        public TransactionMapper(IRepositoryMapper<IDocument, DataContext.Document> documentMapper,
            EdoDataContext context) : base(context)
        {
            _documentMapper = documentMapper;
        }

        public override void MapBusinesToStorage(IDocExTransaction bEntity, Transaction sEntity)
        {
            sEntity.CreateDate = bEntity.CreationDate;
            // Direction, Status and Type are narrowed by unchecked byte casts, and the reverse
            // casts in MapStorageToBusines do not validate stored values.
            sEntity.Direction = (byte)bEntity.Direction;
            sEntity.Identifier = bEntity.Identifier;
            sEntity.FromEmail = bEntity.FromEmail;
            sEntity.ReceiveDate = bEntity.ReceiveDate;
            sEntity.SendDate = bEntity.SendDate;
            sEntity.SerialNumber = bEntity.SerialNumber;
            sEntity.Status = (byte)bEntity.Status;
            sEntity.Subject = bEntity.Subject;
            sEntity.ToEmail = bEntity.ToEmail;
            sEntity.Type = (byte)bEntity.Type;
            sEntity.Warning = bEntity.Warning;
           
            MapRelatedDocumentsToStorage(bEntity, sEntity);
            
            sEntity.IsSynchronized = bEntity.IsSynchronized;
        }

        public override void MapStorageToBusines(Transaction sEntity, IDocExTransaction bEntity)
        {
            bEntity.CreationDate = sEntity.CreateDate;
            bEntity.Direction = (TransactionDirection) sEntity.Direction;
            bEntity.FromEmail = sEntity.FromEmail;
            bEntity.ReceiveDate = sEntity.ReceiveDate;
            bEntity.SendDate = sEntity.SendDate;
            bEntity.SerialNumber = sEntity.SerialNumber;
            bEntity.Status = (TransactionStatus)sEntity.Status;
            bEntity.Subject = sEntity.Subject;
            bEntity.ToEmail = sEntity.ToEmail;
            bEntity.Type = (TransactionType) sEntity.Type;
            bEntity.Warning = sEntity.Warning;
            bEntity.Identifier = sEntity.Identifier;

            MapRelatedDocumentsToBusiness(sEntity, bEntity);
            bEntity.IsSynchronized = sEntity.IsSynchronized;
        }

        public override IDocExTransaction MapStorageToBusines(Transaction sEntity)
        {
            var bEntity = new TransactionEntity();
            MapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }

        private void MapRelatedDocumentsToStorage(IDocExTransaction bEntity, Transaction sEntity)
        {
            // Business identifiers are converted with ToString so they can be compared with the
            // string Identifier on stored documents.
            var actualDocumentsID = bEntity.RelatedDocuments.Select(d => d.Identifier.ToString())
                .ToList();
            var sEntityDocumentsID = sEntity.Documents.Select(d => d.Identifier).ToList();
            // For example, stored documents A and B with a business list of B and C give A here;
            // the loop below then updates B and creates C.
            var deledeDocuments = sEntity.Documents.Where(d => !actualDocumentsID.Contains(d.Identifier)).ToList();

            // DeleteAllOnSubmit only queues the deletions, and the rows are removed when the data
            // context submits its changes.
            DataContext.Documents.DeleteAllOnSubmit(deledeDocuments);

            foreach(var relatedDoc in bEntity.RelatedDocuments)
            {
                var newDocumentIdentifier = relatedDoc.Identifier.ToString();
                
                // The lookup covers every stored document, not only this transaction's, so a
                // matching document held by another transaction is moved to this one.
                var sDocument = DataContext.Documents.FirstOrDefault(s => s.Identifier == newDocumentIdentifier);

                if(sDocument.IsNull())
                {
                    sDocument = new DataContext.Document();
                }
                sDocument.Transaction = sEntity;
                _documentMapper.MapBusinesToStorage(relatedDoc, sDocument);
            }
        }

        private void MapRelatedDocumentsToBusiness(Transaction sEntity, IDocExTransaction bEntity)
        {
            foreach(var sDocument in sEntity.Documents)
            {
                // Each stored document is mapped into a new business document and added through
                // AddDocument.
                bEntity.AddDocument(_documentMapper.MapStorageToBusines(sDocument));
            }
        }
    }
}
