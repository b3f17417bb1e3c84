using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Repositories
{
    /// <summary>
    /// Репозитарий абонентских ящиков
    /// </summary>
    public interface IConnectionRepository : IQueryObjectRepository<IConnection, IConnectionBuilder, EdoConnectionQueryParam>
    {
    }
}
