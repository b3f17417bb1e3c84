/*
 * Converts documents between the business IDocument and the stored Document row, and leaves where
 * the content bytes live to subclasses. Saving copies the scalar fields, resolves the connection,
 * writes content and reconciles signatures only when their change flags are set, and creates or
 * updates report info. Loading builds a DocumentEntity whose content and signature delegates read
 * from the stored row.
 */
namespace LANBEREL.Fsrar.DAL.Implementation.Mappers
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Linq;
	using System.Data.Linq;
	
	using LANBEREL.Utility.Extensions;
	using Entities;
	using Enums;
	using LANBEREL.Infrastructure.DAL.Entities;
	using DataContext;
	using UnitOfWork;
	using UnitOfWork.Linq2Sql;	
	using LANBEREL.Repository.Enums;
	
	internal abstract class AbstractDocumentMapper : LinqToSqlMapper<IDocument, Document, FsrarDataContext>
	{
		protected IRepositoryMapper<ISignature, Signature> _signMapper;
		 
		public AbstractDocumentMapper(FsrarDataContext context, IRepositoryMapper<ISignature, Signature> signMapper) : base(context)
		{
			_signMapper = signMapper;
		}
		
		protected abstract void MapSignContentToStorage(IDocument bEntity, Document sEntity);
		protected abstract byte[] GetContentFromStore(Document sEntity);
		
		public override void MapBusinesToStorage(IDocument bEntity, Document sEntity)
		{
			sEntity.Identifier = bEntity.Identifier.ToString();
			sEntity.CreationDate = bEntity.CreationDate;
			sEntity.FileName = bEntity.FileName;
			sEntity.State = (int) bEntity.State;
			sEntity.Viewed = bEntity.Viewed;
			sEntity.CheckState = (Int32) bEntity.CheckState;
			string connectionIdentifier = bEntity.ConnectionIdentifier.ToString();
			// First throws InvalidOperationException if no connection has this Guid string. This
			// runs before the content step because a subclass builds its file path from the
			// connection's company.
			sEntity.Connection = this.DataContext.Connections.First<Connection>(c => c.Identifier == connectionIdentifier);
			// Mapping Document content to storage
			if (bEntity.IsContentChanged)
			{
				this.MapSignContentToStorage(bEntity, sEntity);
			}

			// Обнровляем подписи
			if (bEntity.IsSignaturesChanged)
			{
				// Delete Signatures that aren't in business
				IEnumerable<Signature> deleteSignatures = sEntity.Signatures
					.Where(s => !bEntity.Signatures.Any(x => x.Identifier.ToString() == s.Identifier));
				// Matching compares the stored string with Guid.ToString(), the lowercase
				// hyphenated form; stored signatures with no match are deleted on submit.
				DataContext.Signatures.DeleteAllOnSubmit(deleteSignatures);

				// Signatures that are new
				IEnumerable<ISignature> newSignatureEntities = bEntity.Signatures
					.Where(s => !sEntity.Signatures.Any(x => x.Identifier == s.Identifier.ToString()));
				
				foreach (ISignature newSignatureEntity in newSignatureEntities)
				{
					Signature signature = new Signature();
					// Assigning Document attaches the new row to this document, and the signature
					// mapper fills in the rest.
					signature.Document = sEntity;
					_signMapper.MapBusinesToStorage(newSignatureEntity, signature);
				}
				
				// Update Signatures
				foreach (ISignature updateEntity in bEntity.Signatures.Except(newSignatureEntities))
				{
					// Each remaining business signature is expected to have a stored row with the
					// same identifier.
					Signature sign = sEntity.Signatures.First(s => s.Identifier == updateEntity.Identifier.ToString());
					_signMapper.MapBusinesToStorage(updateEntity, sign);
				}
			}
			if (bEntity.ReportInfo != null)
			{
				if (sEntity.ReportInfo == null)
				{
					// The report info row is created on the first save that has report info; a
					// null business report info leaves the stored one untouched.
					sEntity.ReportInfo = new ReportInfo() { Document = sEntity };
				}
				
				sEntity.ReportInfo.FormCode = bEntity.ReportInfo.FormCode;
				sEntity.ReportInfo.FormName = bEntity.ReportInfo.FormName;
				// Stored as Int16; loading widens it through int back to PeriodType.
				sEntity.ReportInfo.Period = (Int16)bEntity.ReportInfo.Period;
				sEntity.ReportInfo.Version = bEntity.ReportInfo.Version;
				sEntity.ReportInfo.Year = bEntity.ReportInfo.Year;
			}
		}
		
		public override void MapStorageToBusines(Document sEntity, IDocument bEntity)
		{	
			bEntity.Identifier = new Guid(sEntity.Identifier);
			bEntity.CreationDate = sEntity.CreationDate;
			bEntity.FileName = sEntity.FileName;
			bEntity.State = (DocumentState) sEntity.State;
			bEntity.Viewed = sEntity.Viewed;
			bEntity.ConnectionIdentifier = new Guid(sEntity.Connection.Identifier);
			bEntity.CheckState = (CheckDocumentState) sEntity.CheckState;
			if (sEntity.ReportInfo != null)
			{
				bEntity.SetReportInfo(sEntity.ReportInfo.FormName, sEntity.ReportInfo.Year, (PeriodType)(int)sEntity.ReportInfo.Period, sEntity.ReportInfo.FormCode, sEntity.ReportInfo.Version);
			}
		}
		
		public override IDocument MapStorageToBusines(Document sEntity)
		{   
			// The content delegate writes the subclass's bytes into the given stream and rewinds
			// it to 0 so the caller reads from the start. The signature delegate maps the stored
			// rows when it is invoked.
			IDocument bEntity = new DocumentEntity(
				(Stream content) =>
				{
					content.WriteData(this.GetContentFromStore(sEntity));
					content.Position = 0;
				},
				() => sEntity.Signatures.Select(s => _signMapper.MapStorageToBusines(s)).ToList());
			this.MapStorageToBusines(sEntity, bEntity);
			return bEntity;
		}
	}
}
