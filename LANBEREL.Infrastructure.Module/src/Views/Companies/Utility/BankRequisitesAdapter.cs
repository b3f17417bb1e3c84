/*
 * Edits one IBankRequisites record for the UI: each property reads and writes the wrapped record
 * directly, while validation errors live in a shared IViewModelErrorsInfo that WPF reaches through
 * IDataErrorInfo. Editing a text field clears that field's error and raises change notification.
 * Validate runs Enterprise Library validation, and RaiseChanged makes bindings re-read every
 * field.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;
using LANBEREL.Repository.DAL.Entities;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace LANBEREL.Infrastructure.Module.Views.Companies.Utility
{
    public class BankRequisitesAdapter : PropertyChangedObject, IBankRequisitesAdapter, IDataErrorInfo
    {
        private IBankRequisites _bankRequisites;
        private IViewModelErrorsInfo _errorsInfo;

        public BankRequisitesAdapter(IBankRequisites bankRequisites, IViewModelErrorsInfo errorsInfo)
        {
            _bankRequisites = bankRequisites;
            _errorsInfo = errorsInfo;
        }

        #region Реализация IDataErrorInfo

        string IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }

        /// <summary>
        /// Error text per property comes from the shared errors object, so the text shown for a
        /// field is whatever that object holds under the field's name.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        #endregion

        #region Реализация IBankRequisitesAdapter

        public string BankName
        {
            get { return _bankRequisites.BankName; }
            set {
                _bankRequisites.BankName = value;
                // The error is cleared before the notification so the binding re-reads an empty
                // error alongside the new text.
                ClearErrorFor(() => BankName);
                RaisePropertyChanged(()=>BankName);
            }
        }

        public string BIK
        {
            get { return _bankRequisites.BIK; }
            set 
            { 
                _bankRequisites.BIK = value;
                ClearErrorFor(() => BIK);
                RaisePropertyChanged(()=>BIK);
            }
        }

        public string Account
        {
            get { return _bankRequisites.Account; }
            set {
                _bankRequisites.Account = value;
                ClearErrorFor(() => Account);
                RaisePropertyChanged(()=>Account);
            }
        }

        public string KorrAccount
        {
            get { return _bankRequisites.KorrAccount; }
            set { 
                _bankRequisites.KorrAccount = value;
                ClearErrorFor(() => KorrAccount);
                RaisePropertyChanged(()=>KorrAccount);
            }
        }

        public bool IsMain
        {
            get { return _bankRequisites.IsMain; }
            // Unlike the text fields, IsMain neither clears an error nor raises a notification;
            // RaiseChanged is what refreshes it.
            set { _bankRequisites.IsMain = value; }
        }

        public Guid Identifier
        {
            get { return _bankRequisites.Identifier; }
        }

        #endregion

        /// <summary>
        /// Gives the target the static type IBankRequisitesAdapter, so the generic
        /// Validation.Validate uses the rules for that interface type rather than for this class.
        /// </summary>
        private IBankRequisitesAdapter forValidation
        {
            get { return this; }
        }

        private void ClearErrorFor(System.Linq.Expressions.Expression<Func<object>> expression)
        {
            _errorsInfo.ClearDataFor(expression);
            // Raised here and again by each setter, so a text field's notification fires twice per
            // edit.
            RaisePropertyChanged(expression);
        }
        public ValidationResults Validate()
        {
            return Validation.Validate(forValidation);
            
        }

        public void RaiseChanged()
        {
            RaisePropertyChanged(()=>Account);
            RaisePropertyChanged(()=>KorrAccount);
            RaisePropertyChanged(()=>BankName);
            RaisePropertyChanged(()=>BIK);
            RaisePropertyChanged(()=>IsMain);
        }

        public IViewModelErrorsInfo Errorinfo
        {
            get { return _errorsInfo; }
        }
    }
}
