using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Репозиторий сессий работы пользователей.
    /// </summary>
    public interface ISessionRepository : IQueryObjectRepository<ISession, ISessionBuilder, SessionReportQueryParam>
    {
    }
}
