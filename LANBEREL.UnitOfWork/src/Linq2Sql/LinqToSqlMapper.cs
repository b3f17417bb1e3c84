using System;
using System.Linq;
using System.Linq.Expressions;

namespace LANBEREL.UnitOfWork.Linq2Sql
{
    /// <summary>
    /// Base of the mappers over a LINQ to SQL context: given either a context, or an accessor
    /// read on every use.
    /// </summary>
    public abstract class LinqToSqlMapper<TBusinesEntity, TStorageEntity, TDataContext> : IRepositoryMapper<TBusinesEntity, TStorageEntity>
        where TDataContext : System.Data.Linq.DataContext
    {
        private readonly TDataContext _dataContext;
        private readonly Func<TDataContext> _dataContextAccessor;

        protected LinqToSqlMapper(TDataContext context)
        {
            _dataContext = context;
        }

        protected LinqToSqlMapper(Func<TDataContext> contextAccessor)
        {
            _dataContextAccessor = contextAccessor;
        }

        protected TDataContext DataContext
        {
            get { return _dataContextAccessor != null ? _dataContextAccessor() : _dataContext; }
        }

        /// <summary>
        /// The first stored entity of the type that matches, or null.
        /// </summary>
        protected TEntity GetEntityFromContext<TEntity>(Expression<Func<TEntity, bool>> predicate)
            where TEntity : class
        {
            return DataContext.GetTable<TEntity>().FirstOrDefault(predicate);
        }

        public abstract void MapBusinesToStorage(TBusinesEntity bEntity, TStorageEntity sEntity);

        public abstract void MapStorageToBusines(TStorageEntity sEntity, TBusinesEntity bEntity);

        public abstract TBusinesEntity MapStorageToBusines(TStorageEntity sEntity);
    }
}
