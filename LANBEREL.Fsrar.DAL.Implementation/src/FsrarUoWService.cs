/*
 * An FSRAR unit-of-work service whose behaviour all comes from BaseUnitOfWorkService, fed by the
 * injected FSRAR unit-of-work factory.
 */
using LANBEREL.Fsrar.DAL.Implementation.UoWFactory;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Implementation
{
    public class FsrarUoWService : BaseUnitOfWorkService, IFsrarUoWService
    {
        public FsrarUoWService(IFsrarUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}
