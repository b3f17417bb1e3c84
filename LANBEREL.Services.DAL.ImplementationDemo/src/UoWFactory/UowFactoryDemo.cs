/*
 * Creates Entity Framework units of work over the demo database model. The inner factory is
 * configured once, in the constructor, with a provider lambda that constructs a new
 * ContractorsCheckDemoDBEntities each time it is called, and Create hands each request to that
 * factory.
 */
using LANBEREL.UnitOfWork.EntityFramework;
using LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel;

namespace LANBEREL.Services.DAL.ImplementationDemo.UoWFactory
{
    public class UowFactoryDemo : IServicesUoWFactory
    {
        private EFUnitOfWorkFactory<ContractorsCheckDemoDBEntities> _entityFactory;


        public UowFactoryDemo()
        {
            _entityFactory = new EFUnitOfWorkFactory<ContractorsCheckDemoDBEntities>().SetDataContextProvider(() => new ContractorsCheckDemoDBEntities());
        }

        public UnitOfWork.IUnitOfWork Create()
        {
            return _entityFactory.Create();
        }
    }
}
