using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Repository.DAL.Repositories
{
    /// <summary>
    /// Base of the LINQ to SQL repositories. It works on the context given to its constructor or,
    /// without one, on the context of the current unit of work of that context type; entities
    /// are copied between the business and the store form by the mapper that the repository was
    /// given a way to make.
    /// </summary>
    /// <typeparam name="TBusinesEntity">Business entity.</typeparam>
    /// <typeparam name="TStorageEntity">Entity of the store.</typeparam>
    /// <typeparam name="TBuilder">Builder that CreateNew returns.</typeparam>
    /// <typeparam name="TDataContext">Data context of the store.</typeparam>
    public abstract class BaseLTSqlRepository<TBusinesEntity, TStorageEntity, TBuilder, TDataContext>
        : IRepository<TBusinesEntity, TBuilder>, IReadonlyRepository<TBusinesEntity>
        where TBusinesEntity : class
        where TStorageEntity : class, new()
        where TDataContext : System.Data.Linq.DataContext
    {
        private readonly TDataContext _dataContext;
        private readonly Func<TDataContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> _mapperGenerator;
        private readonly GetMapperDelegate<TDataContext, TBusinesEntity, TStorageEntity> _getMapperDelegate;

        protected BaseLTSqlRepository(Func<TDataContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> mapperGenerator)
        {
            _mapperGenerator = mapperGenerator;
        }

        protected BaseLTSqlRepository(Func<TDataContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> mapperGenerator, TDataContext context)
        {
            _mapperGenerator = mapperGenerator;
            _dataContext = context;
        }

        protected BaseLTSqlRepository(GetMapperDelegate<TDataContext, TBusinesEntity, TStorageEntity> getMapperDelegate)
        {
            _getMapperDelegate = getMapperDelegate;
        }

        protected BaseLTSqlRepository(GetMapperDelegate<TDataContext, TBusinesEntity, TStorageEntity> getMapperDelegate, TDataContext context)
        {
            _getMapperDelegate = getMapperDelegate;
            _dataContext = context;
        }

        /// <summary>
        /// The context given to the constructor, else the one of the current unit of work.
        /// </summary>
        /// <exception cref="InvalidOperationException">No unit of work of this context type is open.</exception>
        protected TDataContext DataContext
        {
            get { return LinqToSqlUnitOfWork<TDataContext>.GetContext(_dataContext); }
        }

        protected Table<TStorageEntity> Table
        {
            get { return DataContext.GetTable<TStorageEntity>(); }
        }

        #region IRepository

        public TBuilder CreateNew()
        {
            return GetBuilder(GetNewBusinessEntity());
        }

        /// <summary>
        /// Copies the entity onto its stored row, or onto a new row queued for insert when none is
        /// found.
        /// </summary>
        public virtual void Save(TBusinesEntity entity)
        {
            var mapper = GetMapper();
            TStorageEntity stored = Find(entity);

            if (stored == null)
            {
                stored = new TStorageEntity();
                mapper.MapBusinesToStorage(entity, stored);
                Table.InsertOnSubmit(stored);
            }
            else
            {
                mapper.MapBusinesToStorage(entity, stored);
            }
        }

        /// <summary>
        /// Queues the delete of the stored row, after what <see cref="AdditionalActionsWhenDeleting"/>
        /// queues; an entity that is not stored is ignored.
        /// </summary>
        public virtual void Delete(TBusinesEntity entity)
        {
            TStorageEntity stored = Find(entity);
            if (stored == null)
            {
                return;
            }

            AdditionalActionsWhenDeleting(entity);
            Table.DeleteOnSubmit(stored);
        }

        #endregion

        #region IReadonlyRepository

        public IEnumerable<TBusinesEntity> Query(ISpecification<TBusinesEntity> specification)
        {
            var mapper = GetMapper();
            return Table.AsEnumerable()
                        .Select(s => ConfigureBeforeReturn(mapper.MapStorageToBusines(s)))
                        .Where(specification.IsSatisfiedBy)
                        .ToList();
        }

        public TBusinesEntity Reload(TBusinesEntity entity, params IInclude<TBusinesEntity>[] includes)
        {
            TStorageEntity stored = Find(entity);
            if (stored == null)
            {
                return null;
            }

            return Prepare(GetMapper().MapStorageToBusines(stored), includes);
        }

        public void Refresh(TBusinesEntity entity)
        {
            TStorageEntity stored = Find(entity);
            if (stored != null)
            {
                GetMapper().MapStorageToBusines(stored, entity);
            }
        }

        #endregion

        /// <summary>
        /// A new mapper over this repository's context.
        /// </summary>
        protected IRepositoryMapper<TBusinesEntity, TStorageEntity> GetMapper()
        {
            return _mapperGenerator != null
                ? _mapperGenerator(DataContext)
                : _getMapperDelegate(() => DataContext);
        }

        /// <summary>
        /// Gives a mapped entity its last touches before it is returned.
        /// </summary>
        protected virtual TBusinesEntity ConfigureBeforeReturn(TBusinesEntity bEntity)
        {
            return bEntity;
        }

        /// <summary>
        /// The date as an SQL literal, for command text that is formatted rather than
        /// parameterised.
        /// </summary>
        protected string ToSql(DateTime date)
        {
            return "'" + date.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
        }

        /// <summary>
        /// Runs ConfigureBeforeReturn and then the includes on a mapped entity.
        /// </summary>
        protected TBusinesEntity Prepare(TBusinesEntity bEntity, IInclude<TBusinesEntity>[] includes)
        {
            bEntity = ConfigureBeforeReturn(bEntity);
            if (includes != null)
            {
                foreach (var include in includes)
                {
                    if (include != null)
                    {
                        include.Include(bEntity);
                    }
                }
            }

            return bEntity;
        }

        /// <summary>
        /// Queues the deletes of the rows that hang off the entity's row.
        /// </summary>
        protected abstract void AdditionalActionsWhenDeleting(TBusinesEntity entity);

        protected abstract TBuilder GetBuilder(TBusinesEntity entity);

        protected abstract TBusinesEntity GetNewBusinessEntity();

        /// <summary>
        /// The stored row of the entity, or null.
        /// </summary>
        protected abstract TStorageEntity Find(TBusinesEntity bEntity);
    }
}
