/*
 * Binds the shared unit-of-work base to the admin-specific factory and adds no behaviour of its
 * own.
 */
using LANBEREL.UnitOfWork;


namespace LANBEREL.Admin.DAL {
    public class AdminUoWService : BaseUnitOfWorkService, IAdminUoWService {
        public AdminUoWService(IAdminUoWFactory uowFactory) : base(uowFactory) { }
    }
}
