/*
 * Creates FSRAR units of work through a LINQ to SQL factory. Its provider builds a new
 * FsrarDataContext each time it is invoked, and every context gets the same settings service and
 * one shared FilePathBuilder made from those settings.
 */
using LANBEREL.Fsrar.DAL.Implementation.DataContext;
using LANBEREL.Fsrar.DAL.Implementation.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Fsrar.DAL.Implementation.UoWFactory
{
    public class FsrarUoWFactory : IFsrarUoWFactory
    {
        private readonly LinqToSqlUnitOfWorkFactory<FsrarDataContext> _linqFactory;

        public FsrarUoWFactory(IApplicationSettingsService settings)
        {
            var pathBuilder = new FilePathBuilder(settings);
            _linqFactory = new LinqToSqlUnitOfWorkFactory<FsrarDataContext>()
                .SetDataContextProvider(() => new FsrarDataContext(pathBuilder, settings));
        }

        public IUnitOfWork Create()
        {
            return _linqFactory.Create();
        }
    }
}
