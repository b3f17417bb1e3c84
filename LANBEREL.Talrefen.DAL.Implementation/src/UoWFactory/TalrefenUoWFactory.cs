/*
 * Creates units of work over Talrefen's LINQ to SQL data context by delegating to a generic
 * factory. That factory is set up once, in the constructor, with a provider that builds contexts
 * from the settings service.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Talrefen.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Talrefen.DAL.Implementation.UoWFactory
{
    public class TalrefenUoWFactory : ITalrefenUoWFactory
    {
        private LinqToSqlUnitOfWorkFactory<TalrefenDataContext> _linqFactory;

        public TalrefenUoWFactory(IApplicationSettingsService settings)
        {
            // All data contexts from this factory share one path builder. The provider lambda
            // builds a new TalrefenDataContext on each call.
            FilePathBuilder pathBuilder = new FilePathBuilder(settings);
            
            _linqFactory = new LinqToSqlUnitOfWorkFactory<TalrefenDataContext>()
                .SetDataContextProvider(() => new TalrefenDataContext(pathBuilder, settings));
        }



        #region ITalrefenUoWFactory

        public IUnitOfWork Create()
        {
            // Each call yields a unit of work from the factory configured in the constructor.
            return _linqFactory.Create();
        }

        #endregion
    }
}
