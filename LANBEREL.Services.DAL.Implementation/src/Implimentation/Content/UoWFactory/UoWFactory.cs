/*
 * Creates LINQ to SQL units of work over the contractors-check data context by delegating to a
 * single generic factory that is configured in the constructor.
 */
using LANBEREL.Services.DAL.Services;
using Db = LANBEREL.Services.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.UnitOfWork;
using LANBEREL.Services.DAL.Implementation.Utility;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Services.DAL.Implimentation.Content.UoWFactory
{
    public class UoWFactory : IServicesUoWFactory
    {
        LinqToSqlUnitOfWorkFactory<Db.ContractorsCheckDataContext> _linqFactory;

        public UoWFactory(IApplicationSettingsService settings)
        {
            var pathBuilder = new FilePathBuilder(settings);
            // Each call to the provider builds a new data context, and all of these contexts share
            // one FilePathBuilder and the same settings service.
            _linqFactory = new LinqToSqlUnitOfWorkFactory<Db.ContractorsCheckDataContext>()
                .SetDataContextProvider(() => new Db.ContractorsCheckDataContext(pathBuilder, settings));
        }

        public IUnitOfWork Create()
        {
            return _linqFactory.Create();
        }
    }
}
