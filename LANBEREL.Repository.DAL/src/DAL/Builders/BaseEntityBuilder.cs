namespace LANBEREL.Repository.DAL.Builders
{
    /// <summary>
    /// Abstract root for entity builders. The entity to build is passed to the constructor.
    /// </summary>
    /// <typeparam name="TEntity">Entity type</typeparam>
    public abstract class BaseEntityBuilder<TEntity> : IEntityBuilder<TEntity>
        where TEntity : class
    {
        /// <summary>
        /// Stores entity being created.
        /// </summary>
        protected TEntity _entity;

        /// <summary>
        /// Constructor for child classes.
        /// </summary>
        /// <param name="entity">entity to work with</param>
        public BaseEntityBuilder(TEntity entity)
        {

            // Stored as given, without a null check.
            _entity = entity;
        }

        /// <summary>
        /// Explicit implementation of IEntityBuilder "Done". In child classes this method may be hidden.
        /// </summary>
        /// <returns>The built entity</returns>
        TEntity IEntityBuilder<TEntity>.Done()
        {
            // Callable only through an IEntityBuilder reference. Every call returns the same
            // instance the builder keeps changing.
            return _entity;
        }        
    }    
}
