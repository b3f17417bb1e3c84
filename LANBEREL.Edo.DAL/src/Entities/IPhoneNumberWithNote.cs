using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Телефонный номер с примечанием
    /// </summary>
    public interface IPhoneNumberWithNote : IEntity
    {

        /// <summary>
        /// Телефонный номер
        /// </summary>
        [StringLengthNullableValidator(1,30, Tag = "Телефон")]
        string PhoneNumber { get; set; }

        /// <summary>
        /// Примечание
        /// </summary>
         [StringLengthValidator(255)]
        string Note { get; set; }
    }
}
