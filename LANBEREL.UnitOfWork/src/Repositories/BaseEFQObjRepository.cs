/*
 * Base repository that maps business entities to Entity Framework storage entities and back
 * through a mapper built per call. Every operation goes through DataContext, so all of them work
 * on the same context. That context comes from EFUnitOfWork.GetContext, given the context passed
 * to the constructor. Writes only add, change or delete objects in that context; no SaveChanges is
 * called here. Derived classes supply the query, the lookup of an existing row, the builder and
 * the delete hook.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.EntityFramework;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Repository.DAL.Repositories
{
    /// <summary>
    /// The Entity Framework counterpart of <see cref="BaseLTSqlQObjRepository{TBusinesEntity,TStorageEntity,TBuilder,TDataContext,TQuery}"/>:
    /// it works on the context given to its constructor or on the one of the current unit of work
    /// of that context type.
    /// </summary>
    public abstract class BaseEFQObjRepository<TBusinesEntity, TStorageEntity, TBuilder, TObjectContext, TQuery>
        : IQueryObjectRepository<TBusinesEntity, TBuilder, TQuery>
        where TBusinesEntity : class
        where TStorageEntity : class, new()
        where TObjectContext : ObjectContext
    {
        /// <summary>
        /// Stays null when the mapper-only constructor is used; it is passed to
        /// EFUnitOfWork.GetContext either way.
        /// </summary>
        private readonly TObjectContext _dataContext;
        /// <summary>
        /// Called with the current context on every GetMapper call, so each operation gets a mapper
        /// tied to the context it actually uses.
        /// </summary>
        private readonly Func<TObjectContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> _mapperGenerator;

        protected BaseEFQObjRepository(Func<TObjectContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> mapperGenerator)
        {
            _mapperGenerator = mapperGenerator;
        }

        protected BaseEFQObjRepository(Func<TObjectContext, IRepositoryMapper<TBusinesEntity, TStorageEntity>> mapperGenerator, TObjectContext context)
        {
            _mapperGenerator = mapperGenerator;
            _dataContext = context;
        }

        protected TObjectContext DataContext
        {
            // Resolved on every access rather than cached, so one repository instance follows
            // whichever context GetContext returns at the time of the call.
            get { return EFUnitOfWork<TObjectContext>.GetContext(_dataContext); }
        }

        protected ObjectSet<TStorageEntity> Table
        {
            // A new ObjectSet is created from the current context on each access.
            get { return DataContext.CreateObjectSet<TStorageEntity>(); }
        }

        public TBuilder CreateNew()
        {
            return GetBuilder(GetNewBusinessEntity());
        }

        public virtual void Save(TBusinesEntity entity)
        {
            var mapper = GetMapper();
            // Find returns null when there is no stored row for the entity; that null selects the
            // insert branch.
            TStorageEntity stored = Find(entity);

            if (stored == null)
            {
                stored = new TStorageEntity();
                // Values are mapped before AddObject, so the object enters the context already
                // filled.
                mapper.MapBusinesToStorage(entity, stored);
                Table.AddObject(stored);
            }
            else
            {
                mapper.MapBusinesToStorage(entity, stored);
            }
        }

        public virtual void Delete(TBusinesEntity entity)
        {
            // A missing row makes Delete a no-op, and the hook is then not called.
            TStorageEntity stored = Find(entity);
            if (stored == null)
            {
                return;
            }

            // Runs before DeleteObject, while the stored row is still attached to the context.
            AdditionalActionsWhenDeleting(entity);
            Table.DeleteObject(stored);
        }

        public IEnumerable<TBusinesEntity> Query(ISpecification<TBusinesEntity> specification)
        {
            var mapper = GetMapper();
            // AsEnumerable loads every row of the table into memory. Each row is mapped and
            // configured, and only then filtered by the specification. ToList materializes the
            // result before returning.
            return Table.AsEnumerable()
                        .Select(s => ConfigureBeforeReturn(mapper.MapStorageToBusines(s)))
                        .Where(specification.IsSatisfiedBy)
                        .ToList();
        }

        public virtual IEnumerable<TBusinesEntity> Query(TQuery query)
        {
            return Query(query, new IInclude<TBusinesEntity>[0]);
        }

        public IEnumerable<TBusinesEntity> Query(TQuery query, params IInclude<TBusinesEntity>[] includes)
        {
            var mapper = GetMapper();
            // ExecuteQuery returns an IQueryable, so its filtering is done by the query provider.
            // AsEnumerable then switches to in-memory mapping, and includes are applied per
            // entity.
            return ExecuteQuery(DataContext, query)
                .AsEnumerable()
                .Select(s => Prepare(mapper.MapStorageToBusines(s), includes))
                .ToList();
        }

        public virtual long QueryCount(TQuery query)
        {
            // Counting is done on the IQueryable, so the provider evaluates it without mapping any
            // entities.
            return ExecuteQuery(DataContext, query).LongCount();
        }

        public virtual bool QueryExists(TQuery query)
        {
            return ExecuteQuery(DataContext, query).Any();
        }

        public TBusinesEntity Reload(TBusinesEntity entity, params IInclude<TBusinesEntity>[] includes)
        {
            // Returns a fresh business object built from the stored row, or null when Find finds
            // none.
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
                // Copies stored values into the caller's own instance instead of creating a new
                // one; nothing happens when no row is found.
                GetMapper().MapStorageToBusines(stored, entity);
            }
        }

        protected IRepositoryMapper<TBusinesEntity, TStorageEntity> GetMapper()
        {
            return _mapperGenerator(DataContext);
        }

        protected virtual TBusinesEntity ConfigureBeforeReturn(TBusinesEntity bEntity)
        {
            return bEntity;
        }

        private TBusinesEntity Prepare(TBusinesEntity bEntity, IInclude<TBusinesEntity>[] includes)
        {
            // Configuration runs first, so every include works on the configured entity. A null
            // includes array and null entries in it are skipped.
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
        /// Must build its query over the context it is given; Query, QueryCount and QueryExists all
        /// pass DataContext.
        /// </summary>
        protected abstract IQueryable<TStorageEntity> ExecuteQuery(TObjectContext context, TQuery query);

        protected abstract void AdditionalActionsWhenDeleting(TBusinesEntity entity);

        protected abstract TBuilder GetBuilder(TBusinesEntity entity);

        protected abstract TBusinesEntity GetNewBusinessEntity();

        /// <summary>
        /// Must return null when there is no stored row; Save, Delete, Reload and Refresh branch on
        /// that null.
        /// </summary>
        protected abstract TStorageEntity Find(TBusinesEntity bEntity);
    }
}
