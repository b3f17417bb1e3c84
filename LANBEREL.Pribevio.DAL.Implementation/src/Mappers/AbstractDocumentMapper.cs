/*
 * Converts documents between the business interface IDocument and the Linq to SQL Document row, in
 * both directions. On save it copies the scalar fields and attaches a Store for the connection
 * when needed. It then passes content to the derived class and synchronizes the signature,
 * attachment and employee child collections, queuing deletes, inserts and updates in the shared
 * data context so that a later submit persists them. On read it either fills a given business
 * object completely or builds a proxy whose content, signatures and employee list come from
 * delegates over the captured row. Derived classes supply only content storage and retrieval.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.DAL.Implementation.Mappers
{
    /// <summary>
    /// Маппер для преобразования объектов документов между бизнес слоем и слоем предоставления данных.(Linq2Sql)
    /// </summary>
    internal abstract class AbstractDocumentMapper : LinqToSqlMapper<IDocument, Document, PribevioDataContext>
    {
        /// <summary>
        /// Maps single signatures in both directions; used when reading a document's signatures and
        /// when synchronizing them on save.
        /// </summary>
        protected IRepositoryMapper<ISignature, Signature> _signatureMapper;
        /// <summary>
        /// Maps single attachments in both directions; attachments are synchronized on every save,
        /// not only when a change flag is set.
        /// </summary>
        protected IRepositoryMapper<IAttachment, Pribevio_Attachment> _attachMapper;

        /// <summary>
        /// The context goes to the base class and is reached here as DataContext, which the
        /// synchronization methods use to queue deletes and inserts.
        /// </summary>
        public AbstractDocumentMapper(
			IRepositoryMapper<ISignature, Signature> signatureMapper, 
			IRepositoryMapper<IAttachment, Pribevio_Attachment> attachMapper, 
			PribevioDataContext context)
            : base(context)
        {
            _attachMapper = attachMapper;
            _signatureMapper=signatureMapper;
        }

        #region Overrides of RepositoryMapperBase<IDocument, Document>

        /// <summary>
        /// Отображает объект слоя бизнес логики в объект слоя предоставления данных.
        /// </summary>
        /// <param name="bEntity">Объект бизнес слоя.</param>
        /// <param name="sEntity">Объект слоя предоставления данных.</param>
        public override void MapBusinesToStorage(IDocument bEntity, Document sEntity)
        {
            sEntity.FileName = bEntity.FileName;
            sEntity.CreationDate = bEntity.CreationDate;
            // Identifiers are stored as Guid.ToString() text, and every child match below compares
            // against that same text form.
            sEntity.Identifier = bEntity.Identifier.ToString();
            // Enum values are stored as their numeric values and cast back in
            // SharedMapStorageToBusines.
            sEntity.DocumentType = (Int32)bEntity.Type;
            sEntity.DocumentVersion = bEntity.Version;
            sEntity.Viewed = bEntity.Viewed;
            sEntity.CheckState = (Byte)bEntity.CheckState;
            sEntity.FormCode = (Int32?)bEntity.FormType;
            sEntity.UserLogin = bEntity.UserLogin;
            sEntity.SessionIdentifier = bEntity.SessionIdentifier;

            // Nullable columns are written in both branches, so a cleared business value also
            // clears the stored column.
            if (bEntity.Year != null)
            {
                sEntity.Year = bEntity.Year;
            }
            else
            {
                sEntity.Year = default(Int32?);
            }

            if (bEntity.Quart != null)
            {
                // The quarter enum is stored as its number in Period; SharedMapStorageToBusines
                // casts it back to the reporting period enum.
                sEntity.Period = (Byte)bEntity.Quart.Value;
            }
            else
            {
                sEntity.Period = default(Byte?);
            }

            if (bEntity.CorrectionNumber != null)
            {
                sEntity.CorrectionNumber = bEntity.CorrectionNumber;
            }
            else
            {
                sEntity.CorrectionNumber = default(Int32?);
            }

            // A Store pointing at the connection is created only when the row has none yet.
            if (bEntity.IsConnectionChanged)
            {
                // The related connection is looked up by its identifier text through
                // PribevioDataQueries.
                String conIdent = bEntity.RelatedConnectionIdentifier.ToString();
                Connection dcon = PribevioDataQueries.ConnectionByID(DataContext, conIdent);
                if (sEntity.Store.IsNull())
                {
                    sEntity.Store = new Store
                                        {
                                            Connection = dcon
                                        };
                }
            }

            // Content and signatures are mapped after the Store is attached because the file path
            // and the signature mapper's connection lookup both read Document.Store.Connection.
            MapDocumentContentToStorage(bEntity, sEntity);

            if (bEntity.IsSignaturesChanged)
            {
                MapSignaturesBusinesToStorage(bEntity, sEntity);
            }

			// Attachments are synchronized unconditionally, unlike signatures and employee
			// documents, which depend on their change flags.
			MapAttachmentsToStorage(bEntity, sEntity);

            if (bEntity.IsEmploeeDocumentChanged)
            {
                MapEmploeeDocBusinesToStorage(bEntity, sEntity);
            }
        }

        /// <summary>
        /// Отображает объект слоя предоставления данных в объект слоя бизнес логики.
        /// </summary>
        /// <param name="sEntity">Объект слоя предоставления данных.</param>
        /// <param name="bEntity">Объект бизнес слоя.</param>
        public override void MapStorageToBusines(Document sEntity, IDocument bEntity)
        {
            // Everything here is read eagerly, including the content.
            SharedMapStorageToBusines(sEntity, bEntity);
            MapDocContentFromStore(sEntity, bEntity);

			bEntity.Signatures = MapSignaturesStorageToBusines(sEntity);
			bEntity.Attachments = MapAttachmentsStorageToBusines(sEntity);
			bEntity.EmploeeDocuments = MapEmploeeDocStorageToBusines(sEntity);
        }

        /// <summary>
        /// Отображает объект слоя предоставления данных в объект слоя бизнес логики.
        /// </summary>
        /// <param name="sEntity">Объект слоя предоставления данных.</param>
        public override IDocument MapStorageToBusines(Document sEntity)
        {
            // The proxy receives delegates instead of values, computed from the captured row when
            // invoked. Company and connection come from Store when present, otherwise from the
            // transaction's document exchange; with neither, the content delegate writes nothing.
            var bEntity = new ProxyDocumentEntity(s =>
            {
                if (sEntity.Store.IsNotNull())
                {
                    s.WriteData(GetDocContentFromStore(sEntity, sEntity.Store.Connection.Company));
                }
                else if (sEntity.Transaction.IsNotNull())
                {
                    s.WriteData(GetDocContentFromStore(sEntity, sEntity.Transaction.DocumentExchange.Connection.Company));
                }
            }, () => MapSignaturesStorageToBusines(sEntity), () => (sEntity.Store.IsNotNull()) ? new Guid(sEntity.Store.Connection.Identifier) : new Guid(sEntity.Transaction.DocumentExchange.Connection.Identifier), sEntity.IsExternalMigrated).SetFuncEmploeeDocuments(
            () => MapEmploeeDocStorageToBusines(sEntity));

            // Scalar fields are still copied at once, and attachments are mapped immediately below
            // rather than through a delegate.
            SharedMapStorageToBusines(sEntity, bEntity);

			bEntity.Attachments = MapAttachmentsStorageToBusines(sEntity);
            return bEntity;
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Content hooks for derived classes: write content on save, fill bEntity.Content on a full
        /// read, and return raw bytes for the proxy's lazy read given an already resolved company.
        /// </summary>
        protected abstract void MapDocumentContentToStorage(IDocument bEntity, Document sEntity);
        protected abstract void MapDocContentFromStore(Document sEntity, IDocument bEntity);
        protected abstract Byte[] GetDocContentFromStore(Document sEntity, Company company);

        /// <summary>
        /// Получение электронных подписей которые относятся к документу в слое бизнес логики
        /// </summary>
        private List<ISignature> MapSignaturesStorageToBusines(Document sEntity)
        {
			// Each stored signature is mapped through _signatureMapper, in the order of
			// sEntity.Signatures.
			var result = new List<ISignature>();
			foreach (var signature in sEntity.Signatures)
			{
				result.Add(_signatureMapper.MapStorageToBusines(signature));
			}
			return result;
        }

        /// <summary>
        /// Получение работников которые относятся к документу в слое бизнес логики
        /// </summary>
        private List<IEmploeeDocument> MapEmploeeDocStorageToBusines(Document sEntity)
        {
            var result = new List<IEmploeeDocument>();
            foreach (var worker in sEntity.EmploeeDocuments)
            {
                // Only the worker identifier is carried over to the business object.
                var wemp=new EmploeeDocumentEntity()
                {
                    WorkerIdentifier = worker.WorkerIdentifier
                                  ,
                };
                result.Add(wemp);
            }
            return result;
        }

        /// <summary>
        /// Преобразование подписи со слои бизнес логики в слой представления
        /// </summary>
        private void MapSignaturesBusinesToStorage(IDocument bEntity, Document sEntity)
        {
			// Rows whose identifier no longer appears among the business signatures are queued for
			// deletion.
			var dSignatures = sEntity.Signatures.Where(s => !bEntity.Signatures.Any(x => x.Identifier.ToString() == s.Identifier));
			DataContext.Signatures.DeleteAllOnSubmit(dSignatures);

			// Business signatures with no row of the same identifier get a new Signature. Document
			// is set before mapping because the signature mapper resolves the connection through
			// sign.Document.
			var match = bEntity.Signatures.Where(s => sEntity.Signatures.All(x => x.Identifier != s.Identifier.ToString()));
			foreach (var signature in match)
			{
                var entity = new Signature();
                entity.Document = sEntity;
                _signatureMapper.MapBusinesToStorage(signature, entity);
			}

			foreach (var signature in bEntity.Signatures.Except(match))
			{
				string signIdent = signature.Identifier.ToString();
				// The row is found by the identifier text written in MapBusinesToStorage.
				var entity = sEntity.Signatures.First(s => s.Identifier == signIdent);
				_signatureMapper.MapBusinesToStorage(signature, entity);
			}
        }

        /// <summary>
        /// Преобразование работников со слои бизнес логики в слой представления
        /// </summary>
        private void MapEmploeeDocBusinesToStorage(IDocument bEntity, Document sEntity)
        {
            // Employee rows are matched by their worker identifier.
            var dWorkers = sEntity.EmploeeDocuments.Where(s => !bEntity.EmploeeDocuments.Any(x => x.WorkerIdentifier == s.WorkerIdentifier));
            DataContext.EmploeeDocuments.DeleteAllOnSubmit(dWorkers);

            // ToList fixes the set of new workers before any rows are inserted.
            var match = bEntity.EmploeeDocuments.Where(s => sEntity.EmploeeDocuments.All(x => x.WorkerIdentifier != s.WorkerIdentifier)).ToList();
            // Matched workers are left as they are; only additions and removals are written, since
            // a row holds just the worker identifier and the document link.
            foreach (var worker in match)
            {
                var entity = new EmploeeDocument();
                entity.WorkerIdentifier = worker.WorkerIdentifier;
                entity.Document = sEntity;
                DataContext.EmploeeDocuments.InsertOnSubmit(entity);
            }
        }

        /// <summary>
        /// Used by both read paths. Year, Period and CorrectionNumber are assigned only when the
        /// column has a value, so a null column leaves whatever bEntity already held.
        /// </summary>
        private static void SharedMapStorageToBusines(Document sEntity, IDocument bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.FileName = sEntity.FileName;
            bEntity.CreationDate = sEntity.CreationDate;
            bEntity.Version = sEntity.DocumentVersion;
            // Stored numbers are cast straight back to their enums; for example, a Period of 2
            // becomes reporting period value 2.
            bEntity.Type = (DocumentType)sEntity.DocumentType;
            bEntity.Viewed = sEntity.Viewed;
            bEntity.CheckState = (CheckDocumentState)sEntity.CheckState;
            bEntity.FormType = (FormType?)sEntity.FormCode;
            bEntity.UserLogin = sEntity.UserLogin;
            bEntity.SessionIdentifier = sEntity.SessionIdentifier;

            if (sEntity.Period.HasValue)
            {
                bEntity.Quart = (Pribevio.DAL.Enums.PribevioReportingPeriodType?)sEntity.Period;
            }

            if (sEntity.Year != null)
            {
                bEntity.Year = sEntity.Year;
            }

            if (sEntity.CorrectionNumber != null)
            {
                bEntity.CorrectionNumber = sEntity.CorrectionNumber;
            }

            bEntity.IsDirty = sEntity.Transaction.IsNull(); //Документ считается источником только если относится к серверу
        }

		/// <summary>
		/// Attachments are mapped eagerly on both read paths, each through _attachMapper.
		/// </summary>
		private List<IAttachment> MapAttachmentsStorageToBusines(Document sEntity)
		{
			var result = new List<IAttachment>();
			foreach (var attachment in sEntity.Pribevio_Attachments)
			{
				result.Add(_attachMapper.MapStorageToBusines(attachment));
			}
			return result;
		}

		private void MapAttachmentsToStorage(IDocument bEntity, Document sEntity)
		{
			// Rows whose identifier is missing from the business attachments are queued for
			// deletion.
			var towDelete = sEntity.Pribevio_Attachments.Where(a => bEntity.Attachments.All(x => x.Identifier.ToString() != a.Identifier));
			DataContext.Pribevio_Attachments.DeleteAllOnSubmit(towDelete);

			// ToList fixes the set of new attachments, so the update loop below visits only those
			// that already had a row. Example: business A, B, C against rows A, D gives D deleted,
			// B and C inserted, A updated.
			var newAttachments = bEntity.Attachments.Where(a => sEntity.Pribevio_Attachments.All(x => x.Identifier != a.Identifier.ToString())).ToList();
			foreach (var attachment in newAttachments)
			{
				var entity = new Pribevio_Attachment();
				entity.Document = sEntity;
				_attachMapper.MapBusinesToStorage(attachment, entity);
				// New attachment rows are inserted explicitly, after the attachment mapper has
				// filled them.
				DataContext.Pribevio_Attachments.InsertOnSubmit(entity);
			}

			foreach (var attachment in bEntity.Attachments.Except(newAttachments))
			{
				string attachIdent = attachment.Identifier.ToString();
				// Every attachment reaching this loop had a matching row, so First finds it.
				var entity = sEntity.Pribevio_Attachments.First(a => a.Identifier == attachIdent);
				_attachMapper.MapBusinesToStorage(attachment, entity);
			}
		}
		#endregion
	}
}
