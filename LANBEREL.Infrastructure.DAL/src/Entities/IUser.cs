/*
 * Declares a user account entity with display name, email, phones, login, a security identifier
 * string and an administrator flag.
 */
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface IUser : IEntity
    {
        string DisplayName { get; set; }
        string Email { get; set; }
        string SecurityIdentifier { get; set; }
        string Login { get; set; }
        string MobilePhone { get; set; }
        string OfficePhone { get; set; }
        bool IsAdmin { get; set; }
    }
}
