/*
 * Admin user contract holding a Windows SID, admin flag, display name and login on top of the base
 * entity.
 */
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Admin.DAL.Entities
{
    public interface IUser : IEntity
    {
        string SecurityIdentifier { get; set; }

        bool IsAdmin { get; set; }
        
        string DisplayName { get; set; }

        string Login { get; set; }
    }
}
