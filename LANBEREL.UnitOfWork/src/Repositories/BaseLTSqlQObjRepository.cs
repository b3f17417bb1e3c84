using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Repository.DAL.Repositories
{
    /// <summary>
    /// A LINQ to SQL repository queried through query objects: <see cref="ExecuteQuery"/> turns a
    /// query object into a query of the store, and the rows it finds are mapped in memory.
    /// </summary>
    public abstract class BaseLTSqlQObjRepository<TBusinesEntity, TStorageEntity, TBuilder, TDataContext, TQuery>
        : BaseLTSqlRepository<TBusinesEntity, TStorageEntity, TBuilder, TDataContext>,
          IQueryObjectRepository<TBusinesEntity, TBuilder, TQuery>
        where TBusinesEntity : class
        where TStorageEntity : class, new()
        where TDataContext : System.Data.Linq.DataContext
    {
        protected BaseLTSqlQObjRepository(Func<TDataContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        protected BaseLTSqlQObjRepository(Func<TDataContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> mapperGenerator, TDataContext context)
            : base(mapperGenerator, context)
        {
        }

        protected BaseLTSqlQObjRepository(GetMapperDelegate<TDataContext, TBusinesEntity, TStorageEntity> getMapperDelegate)
            : base(getMapperDelegate)
        {
        }

        protected BaseLTSqlQObjRepository(GetMapperDelegate<TDataContext, TBusinesEntity, TStorageEntity> getMapperDelegate, TDataContext context)
            : base(getMapperDelegate, context)
        {
        }

        public virtual IEnumerable<TBusinesEntity> Query(TQuery query)
        {
            return Query(query, new IInclude<TBusinesEntity>[0]);
        }

        /// <summary>
        /// The found entities, mapped and with the includes loaded while the context is open.
        /// </summary>
        public IEnumerable<TBusinesEntity> Query(TQuery query, params IInclude<TBusinesEntity>[] includes)
        {
            var mapper = GetMapper();
            return ExecuteQuery(DataContext, query)
                .AsEnumerable()
                .Select(s => Prepare(mapper.MapStorageToBusines(s), includes))
                .ToList();
        }

        public virtual long QueryCount(TQuery query)
        {
            return ExecuteQuery(DataContext, query).LongCount();
        }

        public virtual bool QueryExists(TQuery query)
        {
            return ExecuteQuery(DataContext, query).Any();
        }

        /// <summary>
        /// The query of the store for the query object.
        /// </summary>
        protected abstract IQueryable<TStorageEntity> ExecuteQuery(TDataContext context, TQuery query);
    }
}
