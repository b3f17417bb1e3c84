/*
 * Fsgs unit-of-work service whose behaviour is inherited entirely from BaseUnitOfWorkService,
 * given the injected factory.
 */
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Implementation
{
    public class FsgsUoWService : BaseUnitOfWorkService, IFsgsUoWService
    {
        public FsgsUoWService(IFsgsUoWFactory uowFactory) : base(uowFactory)
        {
        }
    }
}
