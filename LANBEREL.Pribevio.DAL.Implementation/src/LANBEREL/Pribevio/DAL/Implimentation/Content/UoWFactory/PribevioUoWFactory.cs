using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Pribevio.DAL.Implementation.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Pribevio.DAL.Implimentation.Content.UoWFactory
{
    public class PribevioUoWFactory : IPribevioUoWFactory
    {
        private readonly LinqToSqlUnitOfWorkFactory<PribevioDataContext> _linqFactory;

        #region Constructors
        public PribevioUoWFactory(IApplicationSettingsService settings)
        {
            var pathBuilder = new FilePathBuilder(settings);
            // Each unit of work gets a fresh PribevioDataContext from this lambda, but all of them
            // share the one path builder and settings service.
            _linqFactory = new LinqToSqlUnitOfWorkFactory<PribevioDataContext>()
                .SetDataContextProvider(() => new PribevioDataContext(pathBuilder, settings));
        }
        #endregion

        // interface
        public IUnitOfWork Create()
        {
            return _linqFactory.Create();
        }
    }
}
