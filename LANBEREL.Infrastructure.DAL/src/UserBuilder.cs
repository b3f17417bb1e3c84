using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Конструктор пользователя
    /// </summary>
    public class UserBuilder : BaseEntityBuilder<IUser>, IUserBuilder
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="entity"></param>
        public UserBuilder(IUser entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Заполняет параметры
        /// </summary>
        /// <param name="securityIdentifier"></param>
        /// <param name="isAdmin"></param>
        /// <returns></returns>
        public IEntityBuilder<IUser> SetParams(string securityIdentifier, bool isAdmin)
        {
            // Sets only these two fields and returns the same builder so calls can be chained;
            // other user fields keep whatever the entity already held.
            _entity.SecurityIdentifier = securityIdentifier;
            _entity.IsAdmin = isAdmin;
            return this;
        }
    }
}
