/*
 * Translates between business documents (IDocument) and LINQ to SQL Document rows in both
 * directions, leaving where the content bytes live to subclasses through GetContentFromStore and
 * MapDocumentContentToStorage. Writing copies the scalar fields, resolves the connection row,
 * syncs report info, calls the content hook, and then reconciles attachments through the injected
 * attachment mapper. Reading rebuilds the same fields, the attachments and the report info, and
 * supplies content through a callback.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Talrefen.DAL.Implementation.Mappers
{
	internal abstract class AbstractDocumentMapper : LinqToSqlMapper<IDocument, Document, TalrefenDataContext>
    {
        /// <summary>
        /// Maps single attachments both ways, both when loading a document's attachments and when
        /// reconciling them on save.
        /// </summary>
        protected IRepositoryMapper<IAttachment, Attachment> _attachMapper;

        /// <summary>
        /// Subclass hooks: the first returns the stored bytes, and the second writes the content;
        /// the base mapping calls the writer only after Identifier, CreationDate and Connection are
        /// set, because the file-store variant builds paths from them.
        /// </summary>
        abstract protected byte[] GetContentFromStore(Document sEntity);
        abstract protected void MapDocumentContentToStorage(IDocument bEntity, Document sEntity);

        public AbstractDocumentMapper(IRepositoryMapper<IAttachment, Attachment> attachMapper, Func<TalrefenDataContext> context)
            :base(context)
        {
            _attachMapper = attachMapper;
        }

        public override void MapBusinesToStorage(IDocument bEntity, Document sEntity)
        {
            // Guids are stored as Guid.ToString() strings, and the string comparisons here and in
            // the attachment reconciliation depend on that same format.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.CreationDate = bEntity.CreationDate;
            sEntity.FileName = bEntity.FileName;
            sEntity.State = (int)bEntity.State;
            sEntity.Viewed = bEntity.Viewed;
            sEntity.UserLogin = bEntity.UserLogin;

            var identifier = bEntity.ConnectionIdentifier.ToString();
            // First throws InvalidOperationException when no connection row has this identifier,
            // so the business entity must refer to an existing connection.
            var conn = DataContext.Connections.First(c => c.Identifier == identifier);
            sEntity.Connection = conn;

            // A null business ReportInfo leaves any stored ReportInfo untouched; otherwise a row
            // is created on demand, linked back to the document, and then overwritten field by
            // field.
            if(bEntity.ReportInfo != null)
            {
                if (sEntity.ReportInfo == null)
                    sEntity.ReportInfo = new ReportInfo() { Document = sEntity };

                sEntity.ReportInfo.FormCode = bEntity.ReportInfo.FormCode;
                sEntity.ReportInfo.FormName = bEntity.ReportInfo.FormName;
                // Period is narrowed to short for storage and cast back to PeriodType when
                // reading.
                sEntity.ReportInfo.Period = (short)bEntity.ReportInfo.Period;
                sEntity.ReportInfo.Version = bEntity.ReportInfo.Version;
                sEntity.ReportInfo.Year = bEntity.ReportInfo.Year;
            }

            // A Store row is attached only when the content changed and the document has none yet.
            if (bEntity.IsContentChanged && sEntity.Store.IsNull())
                sEntity.Store = new Store();

            MapDocumentContentToStorage(bEntity, sEntity);
            MapAttachmentsToStorage(bEntity,sEntity);
        }

        public override void MapStorageToBusines(Document sEntity, IDocument bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.CreationDate = sEntity.CreationDate;
            bEntity.FileName = sEntity.FileName;
            bEntity.State = (DocumentState)sEntity.State;
            bEntity.Viewed = sEntity.Viewed;
            bEntity.ConnectionIdentifier = new Guid(sEntity.Connection.Identifier);
            bEntity.UserLogin = sEntity.UserLogin;
            bEntity.Attachments = MapAttachmentsStorageToBusines(sEntity);
            if(sEntity.ReportInfo != null)
            {
                bEntity.SetReportInfo(
                    sEntity.ReportInfo.FormName,
                    sEntity.ReportInfo.Year,
                    (PeriodType)sEntity.ReportInfo.Period,
                    sEntity.ReportInfo.FormCode,
                    sEntity.ReportInfo.Version);
            }
        }

        public override IDocument MapStorageToBusines(Document sEntity)
        {

            // The callback fills the given content stream from the store and rewinds it to
            // position 0 so readers start at the beginning; DocumentEntity decides when it runs.
            var result = new DocumentEntity(content =>
            {
                content.WriteData(GetContentFromStore(sEntity));
                content.Position = 0;
            });

            MapStorageToBusines(sEntity,result);
            return result;
        }

        private List<IAttachment> MapAttachmentsStorageToBusines(Document sEntity)
        {
            var result = new List<IAttachment>();
            foreach (var item in sEntity.Attachments)
            {
                result.Add(_attachMapper.MapStorageToBusines(item));
            }
            return result;
        }

        /// <summary>
        /// Reconciles attachments by identifier string, for example stored {A, B} against business
        /// {B, C}: A is deleted, C is inserted and B is updated in place.
        /// </summary>
        private void MapAttachmentsToStorage(IDocument bEntity, Document sEntity)
        {
            // Rows whose identifier matches no business attachment are queued for deletion when
            // changes are submitted.
            var attsToDelete = sEntity.Attachments.Where(a => bEntity.Attachments.All(x => x.Identifier.ToString() != a.Identifier));
            DataContext.Attachments.DeleteAllOnSubmit(attsToDelete);

            // ToList fixes the new-item set before the inserts, so the Except below subtracts
            // exactly these items.
            var attsToCreate = bEntity.Attachments.Where(a => sEntity.Attachments.All(x => x.Identifier != a.Identifier.ToString())).ToList();
            foreach (var item in attsToCreate)
            {
                var sitem = new Attachment();
                // Document is set before mapping because the file-store attachment mapper builds
                // its path from the owning document.
                sitem.Document = sEntity;
                _attachMapper.MapBusinesToStorage(item, sitem);
                DataContext.Attachments.InsertOnSubmit(sitem);
            }

            var attExist = bEntity.Attachments.Except(attsToCreate);
            foreach (var item in attExist)
            {
                var attachIdent = item.Identifier.ToString();
                // First throws if an existing business attachment has no stored row with the same
                // identifier string.
                var storeItem = sEntity.Attachments.First(a => a.Identifier == attachIdent);
                _attachMapper.MapBusinesToStorage(item, storeItem);
            }
        }
    }
}
