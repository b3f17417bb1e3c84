/*
 * Copies exchange attributes both ways between the business interface and the storage row, storing
 * the attribute type as an integer; the one-argument overload creates a new business entity and
 * fills it through the two-argument overload.
 */
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using ExchangeAttributeEntity = LANBEREL.Fsgs.DAL.Entities.ExchangeAttributeEntity;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
    internal class ExchangeAttributeMapper : LinqToSqlMapper<IDocumentExchangeAttribute, DocumentExchangeAttribute, FsgsDataContext>
    {
        public ExchangeAttributeMapper(FsgsDataContext context) : base(context)
        {
        }

        public override void MapBusinesToStorage(IDocumentExchangeAttribute bEntity, DocumentExchangeAttribute sEntity)
        {
            // Renumbering AttributeType members would change what stored rows mean.
            sEntity.Type = (int)bEntity.Type;
            sEntity.Value = bEntity.Value;
        }

        public override void MapStorageToBusines(DocumentExchangeAttribute sEntity, IDocumentExchangeAttribute bEntity)
        {
            // An integer matching no AttributeType member is cast without error.
            bEntity.Type = (AttributeType)sEntity.Type;
            bEntity.Value = sEntity.Value;
        }

        public override IDocumentExchangeAttribute MapStorageToBusines(DocumentExchangeAttribute sEntity)
        {
            var busEntity = new ExchangeAttributeEntity();
            MapStorageToBusines(sEntity, busEntity);
            return busEntity;
        }
    }
}
