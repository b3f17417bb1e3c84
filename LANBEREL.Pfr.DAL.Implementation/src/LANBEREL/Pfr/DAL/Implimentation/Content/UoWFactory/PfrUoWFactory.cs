/*
 * Wraps a LINQ to SQL unit-of-work factory for the PFR data context. The constructor builds a
 * context provider, and Create hands out units of work from it.
 */
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Pfr.DAL.Implimentation.Content.UoWFactory
{
    public class PfrUoWFactory : IPfrUoWFactory
    {
        private LinqToSqlUnitOfWorkFactory<PfrDataContext> _linqContext;

        public PfrUoWFactory(IApplicationSettingsService settings)
        {
            var pathBuilder = new FilePathBuilder(settings);
            // Each call of the provider lambda makes a new PfrDataContext that shares one
            // FilePathBuilder and the settings.
            _linqContext = new LinqToSqlUnitOfWorkFactory<PfrDataContext>().SetDataContextProvider(
                () => new PfrDataContext(pathBuilder, settings));
        }

        public IUnitOfWork Create()
        {
            return this._linqContext.Create();
        }
    }
}
