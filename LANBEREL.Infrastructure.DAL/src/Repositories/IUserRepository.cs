using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Репозиторий учетных записей пользователей.
    /// </summary>
    public interface IUserRepository : IQueryObjectRepository<IUser, IUserBuilder, UserQuery>
    {
    }
}
