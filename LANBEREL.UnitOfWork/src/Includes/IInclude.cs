using System;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// Says which related data of an entity is loaded while its unit of work is still open, so
    /// that it can be read after the scope ends. Loaders read a property of the entity (and may
    /// prepare what they read, e.g. rewind streams); With adds loaders and returns this include.
    /// </summary>
    public interface IInclude<TEntity>
    {
        IInclude<TEntity> With<TProperty>(Func<TEntity, TProperty> loader);

        /// <summary>
        /// Adds the loaders of another include, run after the ones already here.
        /// </summary>
        IInclude<TEntity> With(IInclude<TEntity> include);

        /// <summary>
        /// Runs the loaders on the entity, in the order they were added.
        /// </summary>
        void Include(TEntity entity);
    }
}
