using System;
using System.Collections;
using System.Collections.Generic;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// A list of loaders. What a loader returns is read through: a sequence that is not a
    /// collection yet (a deferred query) is enumerated, so its items are fetched now.
    /// </summary>
    internal sealed class IncludeList<TEntity> : IInclude<TEntity>
    {
        private readonly List<Action<TEntity>> _loaders = new List<Action<TEntity>>();

        public IInclude<TEntity> With<TProperty>(Func<TEntity, TProperty> loader)
        {
            _loaders.Add(entity => Load(loader(entity)));
            return this;
        }

        public IInclude<TEntity> With(IInclude<TEntity> include)
        {
            _loaders.Add(include.Include);
            return this;
        }

        public void Include(TEntity entity)
        {
            if (entity == null)
            {
                return;
            }

            foreach (var loader in _loaders)
            {
                loader(entity);
            }
        }

        private static void Load(object value)
        {
            var sequence = value as IEnumerable;
            if (sequence == null || value is ICollection || value is string)
            {
                return;
            }

            var enumerator = sequence.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                }
            }
            finally
            {
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
    }
}
