/*
 * Exposes the tax unit-of-work factory through BaseUnitOfWorkService, adding nothing.
 */
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Implementation
{
    public class TaxUoWService: BaseUnitOfWorkService, ITaxUoWService
    {
        public TaxUoWService(ITaxUoWFactory uowFactory)
            : base(uowFactory)
        {
        }
    }
}
