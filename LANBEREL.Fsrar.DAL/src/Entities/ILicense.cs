/*
 * Contract for a license, with its validation rules declared as attributes on the properties.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Fsrar.DAL.Entities
{
    public interface ILicense : IEntity
    {
        #region Свойства

        /// <summary>
        /// Series and SerialNumber are each required, non-blank and at most 50 characters long.
        /// </summary>
        [StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Обязательное поле")]
        [StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
        String Series { get; set; }

        [StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Обязательное поле")]
        [StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
        String SerialNumber { get; set; }

        /// <summary>
        /// Both dates are optional.
        /// </summary>
        DateTime? IssueDate { get; set;  }

        DateTime? ExpireDate { get; set;  }

        /// <summary>
        /// Required, non-blank type code of at most 2 characters.
        /// </summary>
        [StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Обязательное поле")]
        [StringLengthNullableValidator(2, MessageTemplate = "Не более 2 символов")]
        String TypeCode { get; set; }

        /// <summary>
        /// Only a 200-character length limit applies; unlike the fields above, there is no
        /// non-blank rule.
        /// </summary>
        [StringLengthNullableValidator(200, MessageTemplate = "Не более 200 символов")]
        String IssuingDepartment { get; set;  }

        #endregion
    }
}
