/*
 * Maps users between IUser and the User row. Reading copies Identifier, SecurityIdentifier,
 * IsAdmin, DisplayName and Login. Writing stores only Identifier as Guid text, SecurityIdentifier
 * and IsAdmin, so DisplayName and Login are never written from the business side.
 */
using System;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Admin.DAL.Implementation
{
    class UserMapper : LinqToSqlMapper<IUser, User, AdminDataContext>
    {
        public UserMapper(AdminDataContext context)
            : base(context)
        { }

        public override void MapBusinesToStorage(IUser bEntity, User sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.SecurityIdentifier = bEntity.SecurityIdentifier;
            sEntity.IsAdmin = bEntity.IsAdmin;
        }

        public override void MapStorageToBusines(User sEntity, IUser bEntity)
        {
            // new Guid throws if the stored identifier is null or malformed.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.SecurityIdentifier = sEntity.SecurityIdentifier;
            bEntity.IsAdmin = sEntity.IsAdmin;
            bEntity.DisplayName = sEntity.DisplayName;
            bEntity.Login = sEntity.Login;
        }

        public override IUser MapStorageToBusines(User sEntity)
        {
            IUser bEntity = new UserEntity();
            MapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }
    }
}
