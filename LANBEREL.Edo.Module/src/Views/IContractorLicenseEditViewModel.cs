/*
 * Edits one contractor license: serial number, issue and expiry dates, and issuing department. The
 * save delegate is supplied through SetSaveAction.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.ComponentModel;

namespace LANBEREL.Edo.Module.Views
{
    internal interface IContractorLicenseEditViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IDataErrorInfo
    {
        /// <summary>
        /// Required, must not be only whitespace, and at most 50 characters.
        /// </summary>
        [StringNotNullEmptyWhiteSpaceValidator(MessageTemplate = "Обязательное поле")]
        [StringLengthNullableValidator(50, MessageTemplate = "Не более 50 символов")]
        string SerialNumber { get; set; }

        DateTime? IssuerDate { get; set; }

        DateTime? ExpireDate { get; set; }

        /// <summary>
        /// Optional, but at most 200 characters when given.
        /// </summary>
        [StringLengthNullableValidator(200, MessageTemplate = "Не более 200 символов")]
        string IssuerDepartment { get; set; }

        void SetSaveAction(SaveLicenseDelegate saveAction);
    }
}
