/*
 * Maps transactions between ITransaction and the Transaction row, passing each child document
 * through the injected document mapper and leaving MIME and zip content to subclass hooks. A write
 * copies the plain fields, lets the subclass store content, then reconciles documents by
 * identifier: unmatched rows are scheduled for deletion, unknown business documents get new rows,
 * and matching ones are re-mapped in place. The one-argument read returns a ProxyTransactionEntity
 * that fetches content later, while the two-argument read fills content at once; both map every
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.DAL.Implementation.Mappers
{
	internal abstract class AbstractTransactionMapper : LinqToSqlMapper<ITransaction,Content.DataContext.Transaction, PfrDataContext>
	{
	    protected IRepositoryMapper<IDocument, Content.DataContext.Document> _documentMapper;

		public AbstractTransactionMapper(IRepositoryMapper<IDocument, Content.DataContext.Document> documentMapper, Func<PfrDataContext> context) : base(context) 
		{
			_documentMapper = documentMapper;
		}

		public override void MapBusinesToStorage(ITransaction bEntity, Content.DataContext.Transaction sEntity)
		{
			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.TransactionType = (byte) bEntity.Type;
			sEntity.Status = (byte) bEntity.Status;
			sEntity.Subject = bEntity.Subject;
			sEntity.SendDate = bEntity.SendDate;
			sEntity.ReceiveDate = bEntity.ReceiveDate;
			sEntity.From = bEntity.From;
			sEntity.To = bEntity.To;
			sEntity.RemoteTransferID = bEntity.RemoteTransferID;
			// Keeps the ticks and only relabels the kind, with no conversion: a local 10:00 is
			// stored as 10:00 UTC. The read side copies the stored value back unchanged.
			sEntity.CreateDate = new DateTime(bEntity.CreateDate.Ticks, DateTimeKind.Utc);
			sEntity.FromRegNumber = bEntity.FromRegNumber;
			sEntity.ToRegNumber = bEntity.ToRegNumber;
			sEntity.PackageVersion = (byte) bEntity.PackageVersion;
            sEntity.Warning = bEntity.Warning;
			sEntity.Content = bEntity.Content;
            sEntity.RecipientThumbprint = bEntity.RecipientThumbprint;
			sEntity.ZipContentName = bEntity.ZipContentName;

			MapTransactionContentToStorage(bEntity, sEntity);
			MapDocumentsToStorage(sEntity, bEntity);
			sEntity.IsSynchronized = bEntity.IsSynchronized;
			

		}
		protected abstract void MapTransactionContentToStorage(ITransaction bEntity, Content.DataContext.Transaction sEntity);
		protected abstract void MapTransactionContentFromStore(Content.DataContext.Transaction sEntity, ITransaction bEntity);
		protected abstract Byte[] GetTransactionMimeFromStore(Content.DataContext.Transaction sEntity);
		protected abstract Byte[] GetTransactionZipFromStore(Content.DataContext.Transaction sEntity);
		

		public override void MapStorageToBusines(Content.DataContext.Transaction sEntity, ITransaction bEntity)  
		{
			SharedMapStorageToBusines(sEntity, bEntity);
			MapTransactionContentFromStore(sEntity, bEntity);
		}

		public override ITransaction MapStorageToBusines(Content.DataContext.Transaction sEntity)
		{
			// The lambdas capture sEntity and call the subclass getters only when the proxy
			// invokes them, so no content is read here and the subclass's content source must
			// still be reachable at that later point.
			var businesEntity = new ProxyTransactionEntity(
				s => s.WriteData(GetTransactionMimeFromStore(sEntity)),
				s => s.WriteData(GetTransactionZipFromStore(sEntity)));
			
			SharedMapStorageToBusines(sEntity, businesEntity);
			return businesEntity;
		}

		/// <summary>
		/// Replaces bEntity.Documents with a new list, which is empty when the row has no
		/// documents.
		/// </summary>
		private void MapDocumentsToBusines(Content.DataContext.Transaction sEntity, ITransaction bEntity)
		{
			var list = new List<IDocument>();
			foreach (var sDoc in sEntity.Documents)
			{
				list.Add(_documentMapper.MapStorageToBusines(sDoc));
			}
			bEntity.Documents = list;
		}
		private void MapDocumentsToStorage(Content.DataContext.Transaction sEntity, ITransaction bEntity)
		{
			// Identifiers are compared as ordinal strings in the lowercase hyphenated form
			// Guid.ToString produces, so a stored identifier must use that form to count as the
			// same document.
			var actualDocumentsID = bEntity.Documents.Select(d => d.Identifier.ToString()).ToList();
			var storeDocumentsID = sEntity.Documents.Select(d => d.Identifier).ToList();
			var actToRemove = sEntity.Documents.Where(d => !actualDocumentsID.Contains(d.Identifier)).ToList();

			// Only schedules the deletes; the rows leave the database on the next SubmitChanges.
			DataContext.Documents.DeleteAllOnSubmit(actToRemove);
			
			// A deferred query that Except evaluates again below, but always against
			// storeDocumentsID, a snapshot taken before any new row is attached, so both
			// evaluations give the same set.
			var newDocuments=bEntity.Documents.Where(d => !(storeDocumentsID.Contains(d.Identifier.ToString())));
			foreach (var bDoc in newDocuments)
			{
				var sDoc = new Content.DataContext.Document();
				sDoc.Transaction = sEntity;
				_documentMapper.MapBusinesToStorage(bDoc, sDoc);
				
			}

			var actualDocuments = bEntity.Documents.Except(newDocuments);
			foreach (var bDoc in actualDocuments)
			{
				var docIdent = bDoc.Identifier.ToString();
				// Each document left here had its identifier in storeDocumentsID, so First finds a
				// row; with duplicate identifiers it takes the first match.
				var sDoc = sEntity.Documents.First(s => s.Identifier == docIdent);
				_documentMapper.MapBusinesToStorage(bDoc, sDoc);
			}
		}
		/// <summary>
		/// Shared by both read paths; needs sEntity.DocumentExchange to be non-null.
		/// </summary>
		private void SharedMapStorageToBusines(Content.DataContext.Transaction sEntity, ITransaction bEntity)
		{
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.Type = (TransactionType) sEntity.TransactionType;
			bEntity.Status = (TransactionStatus) sEntity.Status;
			bEntity.Subject = sEntity.Subject;
			bEntity.SendDate = sEntity.SendDate;
			bEntity.ReceiveDate = sEntity.ReceiveDate;
			bEntity.From = sEntity.From;
			bEntity.To = sEntity.To;
			bEntity.RemoteTransferID = sEntity.RemoteTransferID;
			bEntity.CreateDate = sEntity.CreateDate;
			bEntity.FromRegNumber = sEntity.FromRegNumber;
			bEntity.ToRegNumber = sEntity.ToRegNumber;
			bEntity.PackageVersion =(PackageVersion) sEntity.PackageVersion;
			bEntity.ZipContentName = sEntity.ZipContentName;
			bEntity.Warning = sEntity.Warning;
			bEntity.Content = sEntity.Content;
			bEntity.RecipientThumbprint = sEntity.RecipientThumbprint;
			bEntity.AssociateExchangeIdentifier = sEntity.DocumentExchange.Identifier;

			MapDocumentsToBusines(sEntity, bEntity);
			bEntity.IsSynchronized = sEntity.IsSynchronized;
		}
	}
}
