using System;

namespace LANBEREL.UnitOfWork.Linq2Sql
{
    /// <summary>
    /// Makes the mapper of a repository; the mapper reads the context through the accessor each
    /// time, so it follows the repository's context.
    /// </summary>
    public delegate IRepositoryMapper<TBusinesEntity, TStorageEntity> GetMapperDelegate<TDataContext, TBusinesEntity, TStorageEntity>(Func<TDataContext> dataContextAccessor);
}
