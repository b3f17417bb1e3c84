/*
 * Plain mutable implementation of the admin user contract.
 */
using LANBEREL.Repository.DAL.Entities;


namespace LANBEREL.Admin.DAL.Entities {
    public class UserEntity : BaseEntity, IUser {
        public string SecurityIdentifier { get; set; }

        public bool IsAdmin { get; set; }

        public string DisplayName { get; set; }

        public string Login { get; set; }

        /// <summary>
        /// Shows the display name followed by the login in parentheses, e.g. "Admin (adm)"; null
        /// parts come out empty.
        /// </summary>
        public override string ToString() {
            return $"{DisplayName}" + $" ({Login})";
        }
    }
}
