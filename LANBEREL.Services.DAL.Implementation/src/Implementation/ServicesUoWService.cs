/*
 * Exposes the base unit-of-work service under the services interface and passes the given factory
 * to the base class.
 */
using LANBEREL.Services.DAL.Services;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Services.DAL.Implementation
{
    public class ServicesUoWService : BaseUnitOfWorkService, IServicesUoWService
    {
        public ServicesUoWService(IServicesUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}
