/*
 * Maps transactions between business and storage form, including their documents through the
 * injected document mapper, while subclasses decide where the MIME and zip content is kept. On
 * write, scalar fields are copied first, then the content hook runs, then the document set is
 * reconciled, and IsSynchronized is set last. The two-argument read fills content eagerly through
 * MapTransactionContentFromStore. The one-argument read returns a ProxyTransactionEntity whose
 * delegates capture sEntity and write the MIME or zip bytes only when the proxy invokes them.
 */
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
	internal abstract class AbstractTransactionMapper
		: LinqToSqlMapper<ITransaction, Transaction, FsgsDataContext>
	{
		/// <summary>
		/// Maps every document of a transaction in both directions.
		/// </summary>
		protected IRepositoryMapper<IDocument, Document> _documentMapper;

		public AbstractTransactionMapper(IRepositoryMapper<IDocument, Document> documentMapper, FsgsDataContext context)
			: base(context)
		{
			_documentMapper = documentMapper;
		}

		public override void MapBusinesToStorage(ITransaction bEntity, Transaction sEntity)
		{
			sEntity.CreateDate = bEntity.CreateDate;
			sEntity.Direction = ((byte)(bEntity.Direction));
			sEntity.FromEmail = bEntity.FromEmail;
			sEntity.FromRegNumber = bEntity.FromRegNumber;
			sEntity.IsSignaturesOk = bEntity.IsSignaturesOk;
			sEntity.ReceiveDate = bEntity.ReceiveDate;
			sEntity.RemoteTransferID = bEntity.RemoteTransferId;
			sEntity.SendDate = bEntity.SendDate;
			sEntity.Status = ((byte)(bEntity.Status));
			sEntity.Subject = bEntity.Subject;
			sEntity.ToEmail = bEntity.ToEmail;
			sEntity.ToRegNumber = bEntity.ToRegNumber;
			sEntity.Type = ((byte)(bEntity.Type));
			sEntity.Warning = bEntity.Warning;
			sEntity.PackageVersion = ((byte)(bEntity.PackageVersion));
			sEntity.PackageName = bEntity.PackageName;
			// Scalar fields such as Subject, Direction and CreateDate are already copied at this
			// point, so a subclass hook can build its storage paths from sEntity.
			MapTransactionContentToStorage(bEntity, sEntity);
			MapDocumentsBusinesToStorage(bEntity, sEntity);
			sEntity.IsSynchronized = bEntity.IsSynchronized;
		}

		public override void MapStorageToBusines(Transaction sEntity, ITransaction bEntity)
		{
			this.SharedMapStorageToBusines(sEntity, bEntity);
			MapTransactionContentFromStore(sEntity, bEntity);
		}

		public override ITransaction MapStorageToBusines(Transaction sEntity)
		{
			// Both delegates hold on to sEntity, so the stored row and its navigation properties
			// must still be reachable whenever the proxy asks for content.
			var bEntity = new ProxyTransactionEntity(s =>
			{
				s.WriteData(GetTransactionMimeFromStore(sEntity));
			},
				s =>
				{
					s.WriteData(GetTransactionZipFromStore(sEntity));
				});
			SharedMapStorageToBusines(sEntity, bEntity);
			return bEntity;
		}

		protected abstract void MapTransactionContentToStorage(ITransaction bEntity, Transaction sEntity);

		protected abstract void MapTransactionContentFromStore(Transaction sEntity, ITransaction bEntity);

		protected abstract byte[] GetTransactionMimeFromStore(Transaction sEntity);

		protected abstract byte[] GetTransactionZipFromStore(Transaction sEntity);

		private void SharedMapStorageToBusines(Transaction sEntity, ITransaction bEntity)
		{
			bEntity.CreateDate = sEntity.CreateDate;
			bEntity.Direction = (TORDALOR.FSGS.DAL.Enums.TransactionDirection)(sEntity.Direction);
			// Requires DocumentExchange to be loaded; the Guid constructor throws if the stored
			// identifier is not a valid GUID string.
			bEntity.RelatedExchangeidentifier = new System.Guid(sEntity.DocumentExchange.Identifier);
			bEntity.FromEmail = sEntity.FromEmail;
			bEntity.FromRegNumber = sEntity.FromRegNumber;
			bEntity.IsSignaturesOk = sEntity.IsSignaturesOk;
			bEntity.ReceiveDate = sEntity.ReceiveDate;
			bEntity.RemoteTransferId = sEntity.RemoteTransferID;
			bEntity.SendDate = sEntity.SendDate;
			bEntity.Status = (TORDALOR.FSGS.DAL.Enums.TransactionStatus)(sEntity.Status);
			bEntity.Subject = sEntity.Subject;
			bEntity.ToEmail = sEntity.ToEmail;
			bEntity.ToRegNumber = sEntity.ToRegNumber;
			bEntity.Type = (LANBEREL.Fsgs.DAL.Enums.TransactionType)(sEntity.Type);
			bEntity.PackageVersion = (LANBEREL.Fsgs.DAL.Enums.PackageVersion)(sEntity.PackageVersion);
			bEntity.Warning = sEntity.Warning;
			bEntity.PackageName = sEntity.PackageName;
			MapDocumentsStorageToBusines(sEntity, bEntity);
			bEntity.IsSynchronized = sEntity.IsSynchronized;
		}

		/// <summary>
		/// A new list replaces bEntity.Documents, so repeated reads do not accumulate documents.
		/// </summary>
		private void MapDocumentsStorageToBusines(Transaction sEntity, ITransaction bEntity)
		{
			var documents = new List<IDocument>();
			foreach (var innerSDoc in sEntity.Documents)
			{
				documents.Add(_documentMapper.MapStorageToBusines(innerSDoc));
			}

			bEntity.Documents = documents;
		}

		private void MapDocumentsBusinesToStorage(ITransaction bEntity, Transaction sEntity)
		{
			// Stored documents whose identifier matches no business document's Guid string are
			// queued for deletion on the next SubmitChanges. For example, with stored {A, B} and
			// business {B, C}, A is deleted.
			var documentsToDelete = sEntity.Documents
				.Where(s => (bEntity.Documents.Any(x => (x.Identifier.ToString() == s.Identifier))).Not()).ToList();
			DataContext.Documents.DeleteAllOnSubmit(documentsToDelete);
			// Business documents with no stored counterpart in this transaction; in the example
			// above this is C.
			var sDocumentToUpdate = bEntity.Documents
				.Where(s => (sEntity.Documents.Any(x => (x.Identifier == s.Identifier.ToString()))).Not())
				.ToList();
			foreach (var innerBDocument in sDocumentToUpdate)
			{
				var docIdentifier = innerBDocument.Identifier.ToString();
				// The lookup queries all documents, not just this transaction's, so a document
				// stored under another transaction is reassigned here; if none exists, a new row
				// is created.
				var sDocument =
					DataContext.Documents.FirstOrDefault(d => (d.Identifier == docIdentifier));
				if (sDocument.IsNull())
				{
					sDocument = new Document();
				}
				sDocument.Transaction = sEntity;
				_documentMapper.MapBusinesToStorage(innerBDocument, sDocument);
			}

			// The remaining business documents already have a stored row in this transaction (B in
			// the example), so First always finds one and the row is updated in place.
			var pp = bEntity.Documents.Except(sDocumentToUpdate).ToList();
			foreach (var innerBDocument in pp)
			{
				var docIdent = innerBDocument.Identifier.ToString();
				var sDocument = sEntity.Documents.First(s => s.Identifier == docIdent);
				_documentMapper.MapBusinesToStorage(innerBDocument, sDocument);
			}
		}
	}
}
