/*
 * Converts between the business IDocument and the Document row, including the optional ReportInfo
 * record. Identifiers are stored as strings and turned back into Guids when read. Two abstract
 * hooks let subclasses decide where the content bytes are kept: one writes the content during
 * business-to-storage mapping, and one reads it when a loaded DocumentEntity asks for its content.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.Enums;
using LANBEREL.CalviNia.DAL.Implementation.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CalviNia.DAL.Implementation.Mappers
{
	/// <summary>
	/// Maps document fields and report details; subclasses decide where the document content
	/// lives.
	/// </summary>
	internal abstract class AbstractDocumentMapper : LinqToSqlMapper<IDocument, Document, CalviNiaDataContext>
    {
        /// <summary>
        /// Must return the stored bytes. Subclasses return an empty array when nothing is stored.
        /// </summary>
        abstract protected byte[] GetContentFromStore(Document sEntity);
        abstract protected void MapDocumentContentToStorage(IDocument bEntity, Document sEntity);

        public AbstractDocumentMapper(Func<CalviNiaDataContext> context)
            :base(context)
        {
        }

        public override void MapBusinesToStorage(IDocument bEntity, Document sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.CreationDate = bEntity.CreationDate;
            sEntity.FileName = bEntity.FileName;
            sEntity.State = (int)bEntity.State;
            sEntity.Viewed = bEntity.Viewed;
            sEntity.UserLogin = bEntity.UserLogin;

            var identifier = bEntity.ConnectionIdentifier.ToString();
            // First throws if no Connection has this identifier, so the connection must already
            // exist before a document is mapped.
            var conn = DataContext.Connections.First(c => c.Identifier == identifier);
            sEntity.Connection = conn;

            // When the business entity has no ReportInfo, an existing stored ReportInfo is left as
            // it is rather than removed.
            if(bEntity.ReportInfo != null)
            {
                if (sEntity.ReportInfo == null)
                    sEntity.ReportInfo = new ReportInfo() { Document = sEntity };

                sEntity.ReportInfo.FormCode = bEntity.ReportInfo.FormCode;
                sEntity.ReportInfo.FormName = bEntity.ReportInfo.FormName;
                // The period enum is narrowed to short to fit the column.
                sEntity.ReportInfo.Period = (short)bEntity.ReportInfo.Period;
                sEntity.ReportInfo.Version = bEntity.ReportInfo.Version;
                sEntity.ReportInfo.Year = bEntity.ReportInfo.Year;
            }

            // Creates a Store only when new content must be written.
            if (bEntity.IsContentChanged && sEntity.Store.IsNull())
                sEntity.Store = new Store();

            MapDocumentContentToStorage(bEntity, sEntity);
        }

        public override void MapStorageToBusines(Document sEntity, IDocument bEntity)
        {
            // new Guid throws FormatException if the stored identifier is not a valid Guid string.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.CreationDate = sEntity.CreationDate;
            bEntity.FileName = sEntity.FileName;
            bEntity.State = (DocumentState)sEntity.State;
            bEntity.Viewed = sEntity.Viewed;
            bEntity.ConnectionIdentifier = new Guid(sEntity.Connection.Identifier);
            bEntity.UserLogin = sEntity.UserLogin;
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

            // DocumentEntity receives a callback rather than bytes. GetContentFromStore runs only
            // when the callback is invoked, and the stream is then rewound to 0 so reading starts
            // at the beginning.
            var result = new DocumentEntity(content =>
            {
                content.WriteData(GetContentFromStore(sEntity));
                content.Position = 0;
            });

            MapStorageToBusines(sEntity,result);
            return result;
        }
    }
}
