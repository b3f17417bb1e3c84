/*
 * Unit-of-work service whose behaviour comes wholly from its base, given the Edo factory.
 */
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Implementation
{
    public class EdoUoWService : BaseUnitOfWorkService, IEdoUoWService
    {
        public EdoUoWService(IEdoUoWFactory uowFactory) : base(uowFactory)
        {
        }
    }
}
