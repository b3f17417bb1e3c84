/*
 * Contract for a user builder whose Configure step sets identity and admin flag before the entity
 * is built.
 */
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Admin.DAL.Builders
{
    public interface IUserBuilder : IEntityBuilder<IUser>
    {
        IEntityBuilder<IUser> Configure(string securityIdentifier, bool isAdmin);
    }
}
