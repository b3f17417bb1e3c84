/*
 * Builds units of work over OrgStructureDataContext by wrapping a LINQ to SQL unit-of-work factory
 * that is configured once in the constructor.
 */
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.UoWFactory
{
    public class OrgStructureUoWFactory : IOrgStructureUoWFactory
    {
        private LinqToSqlUnitOfWorkFactory<OrgStructureDataContext> _linqContext;

        public OrgStructureUoWFactory(IApplicationSettingsService settings)
        {
            // The provider lambda constructs a new data context whenever the factory invokes it.
            _linqContext = new LinqToSqlUnitOfWorkFactory<OrgStructureDataContext>()
                .SetDataContextProvider(() => new OrgStructureDataContext());
        }

        public IUnitOfWork Create()
        {
            return _linqContext.Create();
        }
    }
}
