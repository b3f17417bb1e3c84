/*
 * Copies user fields one to one between the business IUser and the storage User, in both
 * directions. The identifier is the only field that is converted: it is stored as the text form of
 * a Guid and parsed back on load.
 */
using System;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    /// <summary>
    /// Класс, предоставляющий возможность преобразования экземпляра класса 
    /// "сущности данных" бизнес-слоя в экземпляр "сущности данных" хранилища, и наоборот.
    /// </summary>
    internal class UserMapper : LinqToSqlMapper<IUser, User, InfrastructureDataContext>
    {
        /// <summary>
        /// Both constructors only pass the context on to the base mapper, either as an instance or
        /// as an accessor.
        /// </summary>
        public UserMapper(InfrastructureDataContext context)
            : base(context)
        { }

        public UserMapper(Func<InfrastructureDataContext> contextAccessor)
            : base(contextAccessor)
        { }

        public override void MapBusinesToStorage(IUser bEntity, User sEntity)
        {
            sEntity.DisplayName = bEntity.DisplayName;
            sEntity.Email = bEntity.Email;
            // Guid.ToString() gives the hyphenated 36-character form, which new Guid(string)
            // parses back on load.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Login = bEntity.Login;
            sEntity.MobilePhone = bEntity.MobilePhone;
            sEntity.OfficePhone = bEntity.OfficePhone;
            sEntity.SecurityIdentifier = bEntity.SecurityIdentifier;            
            sEntity.IsAdmin = bEntity.IsAdmin;
        }

        public override void MapStorageToBusines(User sEntity, IUser bEntity)
        {
            bEntity.DisplayName = sEntity.DisplayName;
            bEntity.Email = sEntity.Email;
            // Stored text that is not a valid Guid throws FormatException here, and null throws
            // ArgumentNullException.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.Login = sEntity.Login;
            bEntity.MobilePhone = sEntity.MobilePhone;
            bEntity.OfficePhone = sEntity.OfficePhone;
            bEntity.SecurityIdentifier = sEntity.SecurityIdentifier;
            bEntity.IsAdmin = sEntity.IsAdmin;
        }

        /// <summary>
        /// Creates a new UserEntity and fills it through the two-argument overload, so both load
        /// paths map the same fields.
        /// </summary>
        public override IUser MapStorageToBusines(User sEntity)
        {
            var result = new UserEntity();
            MapStorageToBusines(sEntity, result);
            return result;
        }
    }
}
