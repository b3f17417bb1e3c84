/*
 * Maps financial statements between the business interface and the Contractors_FinancialStatement
 * row, copying metadata itself and leaving content storage to subclasses. Saving copies the fields
 * and then calls MapContentToStorage. Loading builds a proxy whose content is later written,
 * through GetContentFromStore, into a stream the proxy supplies.
 */
using System;
using System.Linq;
using System.IO;
using LANBEREL.Services.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using DbEntity = LANBEREL.Services.DAL.Implementation.Content.DataContext.Contractors_FinancialStatement;
using DataContext = LANBEREL.Services.DAL.Implementation.Content.DataContext.ContractorsCheckDataContext;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.Implementation.FinancialReporting.Mappers
{
    internal abstract class AbstractFinancialStatementMapper : LinqToSqlMapper<IFinancialStatement, DbEntity, DataContext>
    {
        public AbstractFinancialStatementMapper(DataContext context) : base(context)
        {
        }

        protected abstract void MapContentToStorage(IFinancialStatement bEntity, DbEntity sEntity);
        /// <summary>
        /// Writes the stored content into the stream the caller provides rather than returning
        /// bytes.
        /// </summary>
        protected abstract void GetContentFromStore(Stream contentStream, DbEntity sEntity);

        public override void MapBusinesToStorage(IFinancialStatement bEntity, DbEntity sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.CompanyName = bEntity.CompanyName;
            sEntity.CreationDate = bEntity.CreationDate;
            sEntity.FormatType = (int)bEntity.FormatType;
            // Inn is kept as a plain string here, with no parsing in either direction.
            sEntity.Inn = bEntity.Inn;
            sEntity.Year = bEntity.Year;
            // First throws when no contracting party has the contractor's identifier string.
            sEntity.Edo_ContractingParty = bEntity.ContractorIdentifier == null
                ? null
                : DataContext.Edo_ContractingParties.First(c => c.Identifier == bEntity.ContractorIdentifier.ToString());

            MapContentToStorage(bEntity, sEntity);
        }

        public override void MapStorageToBusines(DbEntity sEntity, IFinancialStatement bEntity)
        {
            bEntity.CompanyName = sEntity.CompanyName;
            bEntity.CreationDate = sEntity.CreationDate;
            bEntity.FormatType = (Enums.ReportFormatType)sEntity.FormatType;
            // Throws if the stored identifier is not Guid text.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.Inn = sEntity.Inn;
            bEntity.Year = sEntity.Year;
            // ContractorID is checked first, so the navigation property is read only when a
            // contractor is linked.
            bEntity.ContractorIdentifier = sEntity.ContractorID == null ? null : (Guid?)new Guid(sEntity.Edo_ContractingParty.Identifier);
        }

        public override IFinancialStatement MapStorageToBusines(DbEntity sEntity)
        {
            // The stream callback captures sEntity, so content is loaded only when the proxy
            // requests it.
            ProxyFinancialStatementEntity bEntity = new ProxyFinancialStatementEntity(stream => GetContentFromStore(stream, sEntity));
            MapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }
    }
}   
