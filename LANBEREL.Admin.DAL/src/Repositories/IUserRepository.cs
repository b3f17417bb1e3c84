using LANBEREL.Admin.DAL.Builders;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Admin.DAL.Repositories
{
    /// <summary>
    /// Репозиторий пользователей.
    /// </summary>
    public interface IUserRepository : IRepository<IUser, IUserBuilder>, IReadonlyRepository<IUser>
    {
    }
}
