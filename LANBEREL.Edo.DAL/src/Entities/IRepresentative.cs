using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Представитель собрата по бизнесу
    /// </summary>
    public interface IRepresentative : IEntity
    {
        /// <summary>
        /// Имя
        /// </summary>
        [StringLengthValidator(1, 50, Tag = "Имя")]
        string FirstName { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        [StringLengthValidator(1, 50, Tag = "Фамилия")]
        string LastName { get; set; }

        /// <summary>
        /// отчество
        /// </summary>
        [StringLengthNullableValidator(50)]
        string Patronymic { get; set; }

        /// <summary>
        /// Должность
        /// </summary>
        [StringLengthNullableValidator(75)]
        string Post { get; set; }

        /// <summary>
        /// Телефоны
        /// </summary>
        IList<IPhoneNumberWithNote> PhoneNumbers { get; set; }

        /// <summary>
        /// Почтовый адрес
        /// </summary>
        [EmailValidator(false)]
        string Email { get; set; }

        /// <summary>
        /// примечание
        /// </summary>
        [StringLengthNullableValidator(255)]
        string Note { get; set; }
    }
}
