using System;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// Base of the named includes of the entity sets: a derived class adds its loaders to
    /// <see cref="_include"/> in <see cref="Configurate"/>, which runs once, on the first use of
    /// the include, so the derived constructor has finished by then. Loaders added by With come
    /// after the configured ones.
    /// </summary>
    public abstract class DecoratorInclude<TEntity> : IInclude<TEntity>
    {
        protected readonly IInclude<TEntity> _include = new IncludeList<TEntity>();

        private bool _configured;

        protected abstract void Configurate();

        public IInclude<TEntity> With<TProperty>(Func<TEntity, TProperty> loader)
        {
            Configured.With(loader);
            return this;
        }

        public IInclude<TEntity> With(IInclude<TEntity> include)
        {
            Configured.With(include);
            return this;
        }

        public void Include(TEntity entity)
        {
            Configured.Include(entity);
        }

        private IInclude<TEntity> Configured
        {
            get
            {
                if (!_configured)
                {
                    _configured = true;
                    Configurate();
                }

                return _include;
            }
        }
    }
}
