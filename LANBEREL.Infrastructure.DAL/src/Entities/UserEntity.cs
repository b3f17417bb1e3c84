/*
 * User record with display name, login, email, phones, a security identifier string and an admin
 * flag; it holds data only.
 */
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class UserEntity:BaseEntity, IUser
    {
        public string DisplayName {get;set;}
        public string Email { get; set; }
        public string SecurityIdentifier {get;set;}
        public string Login {get;set;}

        public string MobilePhone { get; set; }
        public string OfficePhone { get; set; }
        public bool IsAdmin { get; set; }
    }
}
