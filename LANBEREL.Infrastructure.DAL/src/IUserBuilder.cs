/*
 * Declares building a user entity from a security identifier string and an admin flag.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Infrastructure.DAL
{
    public interface IUserBuilder
    {
        IEntityBuilder<IUser> SetParams(string securityIdentifier, bool isAdmin);
    }
}
