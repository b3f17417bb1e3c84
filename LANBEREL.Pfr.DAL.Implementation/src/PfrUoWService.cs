/*
 * Unit-of-work service for PFR that passes the PFR factory to BaseUnitOfWorkService, which
 * supplies all of its behaviour.
 */
using LANBEREL.Pfr.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Implementation
{
    /// <summary>
    /// Реализация UnitOfWorkService для ПФР
    /// </summary>
    public class PfrUoWService : BaseUnitOfWorkService, IPfrUoWService
    {
        public PfrUoWService(IPfrUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}
