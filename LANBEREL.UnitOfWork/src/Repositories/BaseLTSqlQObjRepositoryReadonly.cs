using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Repository.DAL.Repositories
{
    /// <summary>
    /// A LINQ to SQL repository that only reads, through query objects; the rows may be results
    /// of a stored function rather than of a table.
    /// </summary>
    public abstract class BaseLTSqlQObjRepositoryReadonly<TBusinesEntity, TStorageEntity, TDataContext, TQuery>
        : IReadonlyQueryObjectRepository<TBusinesEntity, TQuery>
        where TDataContext : System.Data.Linq.DataContext
    {
        private readonly TDataContext _dataContext;
        private readonly Func<TDataContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> _mapperGenerator;

        protected BaseLTSqlQObjRepositoryReadonly(Func<TDataContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> mapperGenerator)
        {
            _mapperGenerator = mapperGenerator;
        }

        protected BaseLTSqlQObjRepositoryReadonly(Func<TDataContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> mapperGenerator, TDataContext context)
        {
            _mapperGenerator = mapperGenerator;
            _dataContext = context;
        }

        /// <summary>
        /// The context given to the constructor, else the one of the current unit of work.
        /// </summary>
        protected TDataContext DataContext
        {
            get { return LinqToSqlUnitOfWork<TDataContext>.GetContext(_dataContext); }
        }

        public virtual IEnumerable<TBusinesEntity> Query(TQuery query)
        {
            var mapper = GetMapper();
            return ExecuteQuery(DataContext, query).AsEnumerable().Select(s => mapper.MapStorageToBusines(s)).ToList();
        }

        public virtual long QueryCount(TQuery query)
        {
            return ExecuteQuery(DataContext, query).LongCount();
        }

        protected IRepositoryMapper<TBusinesEntity, TStorageEntity> GetMapper()
        {
            return _mapperGenerator(DataContext);
        }

        /// <summary>
        /// The query of the store for the query object.
        /// </summary>
        protected abstract IQueryable<TStorageEntity> ExecuteQuery(TDataContext context, TQuery query);
    }
}
