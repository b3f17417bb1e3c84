/*
 * Creates units of work over AdminDataContext through a single LinqToSqlUnitOfWorkFactory that is
 * set up once in the constructor.
 */
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Implementation.Content.DataContext;
using LANBEREL.Admin.DAL.Implimentation;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Admin.DAL.Implimentation.Content.UoWFactory
{
    public class AdminUoWFactory : IAdminUoWFactory
    {
        private readonly LinqToSqlUnitOfWorkFactory<AdminDataContext> _linqContext;

        public AdminUoWFactory()
        {
            // The provider lambda builds a new AdminDataContext each time it is invoked.
            _linqContext = new LinqToSqlUnitOfWorkFactory<AdminDataContext>().SetDataContextProvider(() => new AdminDataContext());
        }

        public IUnitOfWork Create()
        {
            return _linqContext.Create();
        }
    }
}
