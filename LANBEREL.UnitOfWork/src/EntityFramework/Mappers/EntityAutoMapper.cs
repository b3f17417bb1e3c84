/*
 * Copies business entities to store entities and back with the static AutoMapper mapper, then runs
 * the derived class's Continue step for what the maps cannot do. Both Init methods run on the
 * first construction of each closed generic mapper type, because the lock and flag are static per
 * type argument set.
 */
using System.Data.Objects;
using AutoMapper;

namespace LANBEREL.UnitOfWork.EntityFramework.Mappers
{
    /// <summary>
    /// Base of the Entity Framework mappers: the fields are copied by the AutoMapper maps that the
    /// derived class sets up (once for each mapper type, on its first construction), and the
    /// Continue methods do what the maps cannot.
    /// </summary>
    public abstract class EntityAutoMapper<TBusinesEntity, TStorageEntity, TObjectContext> : IRepositoryMapper<TBusinesEntity, TStorageEntity>
        where TObjectContext : ObjectContext
    {
        private static readonly object InitLock = new object();
        private static bool _mappingInitialized;

        protected readonly TObjectContext _dataContext;

        protected EntityAutoMapper(TObjectContext context)
        {
            _dataContext = context;

            // The lock makes concurrent first constructions run the Init pair once; the flag is
            // set only after both succeed, so a throwing Init is retried on the next construction.
            lock (InitLock)
            {
                if (!_mappingInitialized)
                {
                    InitStorageToBusinesAutoMapping();
                    InitBusinesToStorageAutoMapping();
                    _mappingInitialized = true;
                }
            }
        }

        public void MapBusinesToStorage(TBusinesEntity bEntity, TStorageEntity sEntity)
        {
            // The map runs before Continue, so Continue sees the copied fields and may overwrite
            // them.
            Mapper.Map(bEntity, sEntity);
            ContinueMapBusinesToStorage(bEntity, sEntity);
        }

        public void MapStorageToBusines(TStorageEntity sEntity, TBusinesEntity bEntity)
        {
            Mapper.Map(sEntity, bEntity);
            ContinueMapStorageToBusines(sEntity, bEntity);
        }

        public TBusinesEntity MapStorageToBusines(TStorageEntity sEntity)
        {
            // The new entity goes through the in-place overload, so its Continue step runs here
            // too.
            var bEntity = CreateBusinesEntity(sEntity);
            MapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }

        protected abstract void ContinueMapStorageToBusines(TStorageEntity sEntity, TBusinesEntity bEntity);

        protected abstract void ContinueMapBusinesToStorage(TBusinesEntity bEntity, TStorageEntity sEntity);

        protected abstract TBusinesEntity CreateBusinesEntity(TStorageEntity sEntity);

        protected abstract void InitStorageToBusinesAutoMapping();

        protected abstract void InitBusinesToStorageAutoMapping();
    }
}
