/*
 * Unit-of-work service with a fixed isolation level, built from the given factory; its behaviour
 * comes from the base class.
 */
using LANBEREL.UnitOfWork;
using LANBEREL.Services.DAL.Services;

namespace LANBEREL.Services.DAL.ImplementationDemo
{
    public class ServicesUoWDemoService : FixedIsolationLevelUnitOfWorkService, IServicesUoWService
    {
        public ServicesUoWDemoService(IServicesUoWFactory uowFactory)
            : base(uowFactory)
        { }
    }
}
