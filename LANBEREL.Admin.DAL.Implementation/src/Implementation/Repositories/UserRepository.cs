/*
 * Maps user records between IUser and the User data row on an AdminDataContext, supplying the
 * builder, blank-entity, delete and lookup hooks of the base repository. It also exposes raw
 * command execution on the same data context.
 */
using System;
using System.Linq;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Implementation.Content.DataContext;
using LANBEREL.Admin.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Admin.DAL.Builders;

namespace LANBEREL.Admin.DAL.Implementation.Repositories
{
    public class UserRepository
        : BaseLTSqlRepository<IUser, User, IUserBuilder, AdminDataContext>, IUserRepository
    {
        public UserRepository(Func<AdminDataContext, IRepositoryMapper<IUser, User>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public UserRepository(Func<AdminDataContext, IRepositoryMapper<IUser, User>> mapperGenerator, AdminDataContext context)
            : base(mapperGenerator, context)
        {
        }
                
        protected override void AdditionalActionsWhenDeleting(IUser entity)
        {
        }

        protected override IUserBuilder GetBuilder(IUser entity)
        {
            return new UserBuilder(entity);
        }

        protected override IUser GetNewBusinessEntity()
        {
            return new UserEntity();
        }

        public int ExecuteCommand(string command, params object[] parameters)
        {
            // Passes the command text and parameters unchanged to the data context and returns the
            // integer it reports, bypassing both mapper and builder.
            return DataContext.ExecuteCommand(command, parameters);
        }

        protected override User Find(IUser bEntity)
        {
            string key = bEntity.Identifier.ToString();
            // As with companies, the identifier is compared by its string form, and no match
            // yields the default value.
            return Table.FirstOrDefault(e => e.Identifier == key);
        }
    }
}
