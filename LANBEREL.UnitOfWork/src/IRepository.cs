using System.Collections.Generic;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// Creates, saves and deletes business entities. Save and Delete only queue the change: it
    /// is written when the scope of the current unit of work commits.
    /// </summary>
    public interface IRepository<TEntity, TBuilder>
    {
        /// <summary>
        /// A builder over a new, not yet saved entity.
        /// </summary>
        TBuilder CreateNew();

        void Save(TEntity entity);

        void Delete(TEntity entity);
    }

    /// <summary>
    /// Reads business entities.
    /// </summary>
    public interface IReadonlyRepository<TEntity>
    {
        /// <summary>
        /// The stored entities that satisfy the specification, read into memory.
        /// </summary>
        IEnumerable<TEntity> Query(ISpecification<TEntity> specification);

        /// <summary>
        /// A new copy of the entity read from the store, with the includes loaded; null when the
        /// entity is no longer stored.
        /// </summary>
        TEntity Reload(TEntity entity, params IInclude<TEntity>[] includes);

        /// <summary>
        /// Copies the stored values onto the given entity; an entity that is no longer stored is
        /// left as it is.
        /// </summary>
        void Refresh(TEntity entity);
    }

    /// <summary>
    /// Reads business entities through query objects, whose set fields narrow the query run
    /// in the store.
    /// </summary>
    public interface IReadonlyQueryObjectRepository<TEntity, TQuery>
    {
        IEnumerable<TEntity> Query(TQuery query);

        long QueryCount(TQuery query);
    }

    /// <summary>
    /// A repository queried through query objects.
    /// </summary>
    public interface IQueryObjectRepository<TEntity, TBuilder, TQuery>
        : IRepository<TEntity, TBuilder>, IReadonlyRepository<TEntity>, IReadonlyQueryObjectRepository<TEntity, TQuery>
    {
        /// <summary>
        /// The entities found by the query object, each with the includes loaded.
        /// </summary>
        IEnumerable<TEntity> Query(TQuery query, params IInclude<TEntity>[] includes);

        bool QueryExists(TQuery query);
    }
}
