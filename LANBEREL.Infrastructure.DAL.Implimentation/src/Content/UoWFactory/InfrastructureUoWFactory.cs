/*
 * Hands out LINQ to SQL units of work over InfrastructureDataContext: the constructor sets up one
 * factory with a context provider, and Create delegates to it.
 */
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.UoWFactory
{
    public class InfrastructureUoWFactory : IInfrastructureUoWFactory
    {
        private LinqToSqlUnitOfWorkFactory<InfrastructureDataContext> _linqContext;

        public InfrastructureUoWFactory()
        {
            // Set once here and reused by every Create call.
            _linqContext =
                new LinqToSqlUnitOfWorkFactory<InfrastructureDataContext>().
                    SetDataContextProvider(() => new InfrastructureDataContext(true));
        }

        public IUnitOfWork Create()
        {
            return _linqContext.Create();
        }
    }
}
