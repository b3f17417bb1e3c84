/*
 * Converts pending actions between the IPendingAction business form and the PendingAction storage
 * row. The Guid identifier is stored as a string, the action type as an int, and Params is copied
 * unchanged.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    internal class PendingActionMapper : LinqToSqlMapper<IPendingAction, PendingAction, InfrastructureDataContext>
    {
        public PendingActionMapper(InfrastructureDataContext context)
            : base(context)
        {

        }

        public override void MapBusinesToStorage(IPendingAction bEntity, PendingAction sEntity)
        {
            // Guid.ToString() gives the hyphenated lowercase form, which the reverse mapping
            // parses back with new Guid.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Params = bEntity.Params;
            sEntity.Type = (int)bEntity.Type;
        }

        public override void MapStorageToBusines(PendingAction sEntity, IPendingAction bEntity)
        {
            // Throws if the stored identifier is null or is not a valid Guid string.
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            bEntity.Params = sEntity.Params;
            // The int is cast without any check, so a number with no matching member still becomes
            // a PendingActionType value.
            bEntity.Type = (Repository.Enums.PendingActionType)sEntity.Type;
        }

        public override IPendingAction MapStorageToBusines(PendingAction sEntity)
        {
            PendingActionEntity entity = new PendingActionEntity();
            MapStorageToBusines(sEntity, entity);
            return entity;
        }
    }
}
