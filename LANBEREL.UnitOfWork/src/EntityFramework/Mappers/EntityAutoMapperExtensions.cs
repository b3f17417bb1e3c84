using System.Data;
using System.Data.Objects.DataClasses;

namespace LANBEREL.UnitOfWork.EntityFramework.Mappers
{
    /// <summary>
    /// Helpers of the Entity Framework mappers.
    /// </summary>
    public static class EntityAutoMapperExtensions
    {
        /// <summary>
        /// True for an entity read from the store, whose references can be loaded; false for one
        /// that is new (added to the context or not attached to any).
        /// </summary>
        public static bool IsNotNewEntity<TBusinesEntity, TStorageEntity, TObjectContext>(
            this EntityAutoMapper<TBusinesEntity, TStorageEntity, TObjectContext> mapper, TStorageEntity sEntity)
            where TObjectContext : System.Data.Objects.ObjectContext
        {
            var entity = sEntity as EntityObject;
            return entity != null && entity.EntityState != EntityState.Added && entity.EntityState != EntityState.Detached;
        }
    }
}
