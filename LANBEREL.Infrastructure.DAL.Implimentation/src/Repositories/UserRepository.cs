/*
 * Reads and stores users through the generic LINQ to SQL repository base with query-object
 * support. The base calls ExecuteQuery to turn a UserQuery into a filtered user set and Find to
 * locate the stored row for a business entity. GetBuilder and GetNewBusinessEntity supply the
 * builder and the empty entity.
 */
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    internal class UserRepository :
        BaseLTSqlQObjRepository
        <IUser, User,
         IUserBuilder, InfrastructureDataContext,
         UserQuery>
        ,
        IUserRepository
    {
        public UserRepository(System.Func<InfrastructureDataContext, IRepositoryMapper<IUser, User>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public UserRepository(System.Func<InfrastructureDataContext, IRepositoryMapper<IUser, User>> mapperGenerator,
                              InfrastructureDataContext context)
            : base(mapperGenerator, context)
        {
        }


        protected override void AdditionalActionsWhenDeleting(IUser entity)
        {
        }

        /// <summary>
        /// Each non-empty query field adds one more filter, so every given condition must hold, and
        /// with all fields empty every user is returned. The result stays an unexecuted query.
        /// Display name and login match case-insensitively anywhere in the text, for example "ann"
        /// matches "Joanna". The security identifier must equal the given one ignoring case, and
        /// the identifier must match as given.
        /// </summary>
        protected override IQueryable<User> ExecuteQuery(InfrastructureDataContext context, UserQuery query)
        {
            var result = context.Users.AsQueryable();
            
            if (!string.IsNullOrEmpty(query.DisplayName))
            {
                result = result.Where(u => u.DisplayName.ToLower().Contains(query.DisplayName.ToLower()));
            }

            if(!string.IsNullOrEmpty(query.Login))
            {
                result = result.Where(u => u.Login.ToLower().Contains(query.Login.ToLower()));
            }
            if (!string.IsNullOrEmpty(query.SecurityIdentifier))
            {
                result = result.Where(u => u.SecurityIdentifier.ToLower() == query.SecurityIdentifier.ToLower());
            }
            if (!string.IsNullOrEmpty(query.Identifier))
            {
                result = result.Where(u => u.Identifier == query.Identifier);
            }
            return result;
        }

        protected override User Find(IUser bEntity)
        {
            // Returns null when no user row has the entity's identifier as text.
            return Table.FirstOrDefault(u => u.Identifier == bEntity.Identifier.ToString());
        }

        protected override IUserBuilder GetBuilder(IUser entity)
        {
            return new UserBuilder(entity);
        }

        protected override IUser GetNewBusinessEntity()
        {
            return new UserEntity();
        }
    }
}
