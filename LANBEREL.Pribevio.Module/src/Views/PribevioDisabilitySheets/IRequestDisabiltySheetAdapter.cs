/*
 * Describes one editable disability sheet request row that reports property changes and exposes
 * validation errors through IDataErrorInfo.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views.PribevioDisabilitySheets
{
    public interface IRequestDisabiltySheetAdapter : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Supplies the choices for SelectedConnection, which the validator below requires to be
        /// non-null.
        /// </summary>
        List<ConnectionAdapter> Connections { get; set; }

        [NotNullValidator]
        ConnectionAdapter SelectedConnection { get; set; }

        /// <summary>
        /// Enterprise Library validation requires a non-null value of exactly 12 characters, since
        /// both length bounds are 12.
        /// </summary>
        [NotNullValidator]
        [StringLengthValidator(12, 12)]
        string Number { get; set; }

        [SnilsValidator(true)]
        string Snils { get; set; }

        IViewModelErrorsInfo Errorinfo { get; }

        void RaiseChanged();
    }
}
