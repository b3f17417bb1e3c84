/*
 * Fills in a user entity that is passed in, setting its SID and admin flag through the shared
 * entity-builder base.
 */
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Admin.DAL.Builders
{
    public class UserBuilder : BaseEntityBuilder<IUser>, IUserBuilder
    {
        public UserBuilder(IUser user) : base (user) { }

        /// <summary>
        /// Changes the entity held by the base builder in place and returns this builder, so
        /// further builder calls can be chained.
        /// </summary>
        public IEntityBuilder<IUser> Configure(string securityIdentifier, bool isAdmin)
        {
            _entity.SecurityIdentifier = securityIdentifier;
            _entity.IsAdmin = isAdmin;

            return this;
        }
    }
}
