using System;
using System.Data.Objects;

namespace LANBEREL.UnitOfWork.EntityFramework
{
    /// <summary>
    /// Makes Entity Framework units of work, each over a new context from the provider.
    /// </summary>
    public class EFUnitOfWorkFactory<TObjectContext> : IUnitOfWorkFactory
        where TObjectContext : ObjectContext
    {
        private Func<TObjectContext> _dataContextProvider;

        /// <summary>
        /// Sets the function that makes a context for each new unit of work.
        /// </summary>
        /// <returns>This factory.</returns>
        public EFUnitOfWorkFactory<TObjectContext> SetDataContextProvider(Func<TObjectContext> dataContextProvider)
        {
            _dataContextProvider = dataContextProvider;
            return this;
        }

        public IUnitOfWork Create()
        {
            if (_dataContextProvider == null)
            {
                throw new InvalidOperationException("No data context provider is set.");
            }

            return new EFUnitOfWork<TObjectContext>(_dataContextProvider());
        }
    }
}
