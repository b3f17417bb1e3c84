using System;
using System.Data.Linq;

namespace LANBEREL.UnitOfWork.Linq2Sql
{
    /// <summary>
    /// Makes LINQ to SQL units of work, each over a new context from the provider.
    /// </summary>
    public class LinqToSqlUnitOfWorkFactory<TDataContext> : IUnitOfWorkFactory
        where TDataContext : DataContext
    {
        private Func<TDataContext> _dataContextProvider;

        /// <summary>
        /// Sets the function that makes a context for each new unit of work.
        /// </summary>
        /// <returns>This factory.</returns>
        public LinqToSqlUnitOfWorkFactory<TDataContext> SetDataContextProvider(Func<TDataContext> dataContextProvider)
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

            return new LinqToSqlUnitOfWork<TDataContext>(_dataContextProvider());
        }
    }
}
