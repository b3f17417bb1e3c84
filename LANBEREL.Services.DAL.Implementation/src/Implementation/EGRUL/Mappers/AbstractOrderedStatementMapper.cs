/*
 * Maps ordered statements between the business interface and the Egrul_OrderedStatement row,
 * copying metadata itself and leaving the document content to subclasses through two hooks. Saving
 * copies the fields and then calls MapContentToStorage. Loading builds a proxy entity whose
 * content is fetched only later through GetContentFromStore. Contractor links are resolved through
 * the mapper's data context by identifier string.
 */
using System;
using System.Linq;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Services.DAL.Implementation.Utility;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;
using DbEntity = LANBEREL.Services.DAL.Implementation.Content.DataContext.Egrul_OrderedStatement;
using DataContext = LANBEREL.Services.DAL.Implementation.Content.DataContext.ContractorsCheckDataContext;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.Implementation.EGRUL.Mappers
{
    internal abstract class AbstractOrderedStatementMapper : LinqToSqlMapper<IOrderedStatement, DbEntity, DataContext>
    {
        /// <summary>
        /// Used only when reading, to turn the stored Inn and Ogrn strings back into typed values.
        /// </summary>
        protected IInnFactory _innFactory;
        protected IOgrnFactory _ogrnFactory;

        public AbstractOrderedStatementMapper(IInnFactory innFactory, IOgrnFactory ogrnFactory, DataContext context)
            : base(context)
        {
            _innFactory = innFactory;
            _ogrnFactory = ogrnFactory;
        }

        protected abstract void MapContentToStorage(IOrderedStatement bEntity, DbEntity sEntity);
        protected abstract byte[] GetContentFromStore(DbEntity sEntity);

        public override void MapBusinesToStorage(IOrderedStatement bEntity, DbEntity sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.CompanyName = bEntity.CompanyName;
            sEntity.CreationDate = bEntity.CreationDate;
            sEntity.FormatType = (int)bEntity.FormatType;
            // A null Inn or Ogrn is stored as null; otherwise its string representation is kept.
            sEntity.Inn = bEntity.Inn.IsNotNull() ? bEntity.Inn.StringRepresentation : null;
            sEntity.Ogrn = bEntity.Ogrn.IsNotNull() ? bEntity.Ogrn.StringRepresentation : null;
            sEntity.IsWithSignature = bEntity.IsSignedStatement;
            // The contractor is looked up by its identifier string, and First throws when no
            // contracting party matches, so the contractor row must already exist.
            sEntity.Edo_ContractingParty =
                bEntity.ContractorIdentifier == null
                    ? null
                    : DataContext.Edo_ContractingParties.First(c => c.Identifier == bEntity.ContractorIdentifier.ToString());

            // Content is mapped last, after the identifier and creation date are set on the row.
            MapContentToStorage(bEntity, sEntity);
        }

        public override void MapStorageToBusines(DbEntity sEntity, IOrderedStatement bEntity)
        {
            bEntity.CompanyName = sEntity.CompanyName;
            bEntity.CreationDate = sEntity.CreationDate;
            bEntity.FormatType = (Repository.Enums.OrderedStatementFormat)sEntity.FormatType;
            // Throws if the stored identifier is not Guid text.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            // Strings the factory reports as unparsable become null instead of throwing.
            bEntity.Inn = _innFactory.CanParce(sEntity.Inn) ? _innFactory.Parce(sEntity.Inn) : null;
            bEntity.Ogrn = _ogrnFactory.CanParce(sEntity.Ogrn) ? _ogrnFactory.Parce(sEntity.Ogrn) : null;
            bEntity.IsSignedStatement = sEntity.IsWithSignature;
            // The ContractorID foreign key decides whether a contractor is linked before the
            // navigation property is read.
            bEntity.ContractorIdentifier =
                sEntity.ContractorID == null ? null : (Guid?)new Guid(sEntity.Edo_ContractingParty.Identifier);
        }

        public override IOrderedStatement MapStorageToBusines(DbEntity sEntity)
        {
            // The lambda captures sEntity, so content is read from storage only when the proxy
            // asks for it, not during mapping.
            ProxyOrderedStatementEntity bEntity = new ProxyOrderedStatementEntity(() => GetContentFromStore(sEntity));
            MapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }
    }
}   
