using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Репозиторий параметров налогообложения.
    /// </summary>
    public interface ITaxParamsRepository : IQueryObjectRepository<ITaxParams, ITaxParamsBuilder, TaxParamsQuery>
    {
    }
}
