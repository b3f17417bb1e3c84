/*
 * One editable worker entry. Its rules are declared as Enterprise Library validation attributes,
 * and its errors are reported through IDataErrorInfo and an IViewModelErrorsInfo object.
 */
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IFioAndSnils : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Must be non-null and 1 to 500 characters long. An empty string fails, and a
        /// 500-character value passes.
        /// </summary>
        [NotNullValidator]
        [StringLengthValidator(1, 500)]
        string Name { get; set; }

        [NotNullValidator]
        [StringLengthValidator(1, 500)]
        string LastName { get; set; }

        /// <summary>
        /// Unlike the other name parts, MiddleName carries no validation attributes.
        /// </summary>
        string MiddleName { get; set; }

        [SnilsValidator(isRequired: true)]
        [StringLengthValidator(1, 500)]
        string Snils { get; set; }

        IViewModelErrorsInfo Errorinfo { get; }
        void RaiseChanged();
    }
}
