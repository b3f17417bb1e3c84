using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Представляет лицензию
    /// </summary>
    public interface IContractorLicense : IEntity
    {
        /// <summary>
        /// Серия/номер
        /// </summary>
        [StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Обязательное поле")]
        [StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
        string SerialNumber { get; set; }

        /// <summary>
        /// Дата выдачи
        /// </summary>
        DateTime? IssueDate { get; set; }

        /// <summary>
        /// Срок действия
        /// </summary>
        DateTime? ExpireDate { get; set; }

        /// <summary>
        /// Кем выдана
        /// </summary>
        [StringLengthNullableValidator(200, MessageTemplate = "Не более 200 символов")]
        string IssuingDepartment { get; set; }
    }
}
