namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// Copies an entity of the business layer to the entity of the store and back.
    /// </summary>
    /// <typeparam name="TBusinesEntity">Business entity.</typeparam>
    /// <typeparam name="TStorageEntity">Entity of the store.</typeparam>
    public interface IRepositoryMapper<TBusinesEntity, TStorageEntity>
    {
        void MapBusinesToStorage(TBusinesEntity bEntity, TStorageEntity sEntity);

        void MapStorageToBusines(TStorageEntity sEntity, TBusinesEntity bEntity);

        /// <summary>
        /// Makes a new business entity from the stored one.
        /// </summary>
        TBusinesEntity MapStorageToBusines(TStorageEntity sEntity);
    }
}
