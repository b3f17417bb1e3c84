/*
 * Creates LINQ to SQL units of work over EdoDataContext. The constructor builds one
 * FilePathBuilder from the settings service and registers a provider lambda, so every data context
 * it yields shares that builder and the same settings.
 */
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Implementation.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Edo.DAL.Implimentation.Content.UoWFactory
{
    public class EdoUoWFactory: IEdoUoWFactory
    {
        private LinqToSqlUnitOfWorkFactory<EdoDataContext> _linqContext ;

        public EdoUoWFactory(IApplicationSettingsService settings)
        {
            var pathBuilder = new FilePathBuilder(settings);
            _linqContext = new LinqToSqlUnitOfWorkFactory<EdoDataContext>().SetDataContextProvider(() => new EdoDataContext(pathBuilder, settings));
        }

        public IUnitOfWork Create()
        {
            return _linqContext.Create();
        }
    }
}
