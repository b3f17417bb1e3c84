/*
 * Edits one license's serial number, issue date, expiry date and issuing department, then hands
 * them to a save callback. SetSaveAction must be called before the Save command runs, because
 * HandleSave invokes _saveAction without a check. Errors live in a ViewModelErrorsInfo created in
 * the constructor. Save fills it from validation, and editing SerialNumber or IssuerDepartment
 * clears that property's entry. Both commands end by setting CanCloseDialog to true, and Save does
 * so only after validation passes and the callback returns.
 */
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using System;
using System.Linq.Expressions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Модель представления данных о лицензии
    /// </summary>
    internal class ContractorLicenseEditViewModel : WithCommandsViewModel, IContractorLicenseEditViewModel
    {
        private string _serialNumber;
        private DateTime? _issuerDate;
        private DateTime? _expireDate;
        private string _issuerDepartment;

        private SaveLicenseDelegate _saveAction;

        private bool _canCloseDialog;

        private IViewModelErrorsInfo _errorsInfo;

        public ContractorLicenseEditViewModel()
        {
            _errorsInfo = new ViewModelErrorsInfo();
            ConfigureCommands();
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return _errorsInfo.Error; }
        }

        /// <summary>
        /// The null guard returns an empty string when there is no errors store; otherwise the
        /// stored message for the named property is returned.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (_errorsInfo == null)
                    return string.Empty;

                return _errorsInfo[columnName];
            }
        }

        #endregion

        public DateTime? ExpireDate
        {
            get { return _expireDate; }
            set
            {
                _expireDate = value;

                RaisePropertyChanged(() => ExpireDate);
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
 
            protected set
            {
                _canCloseDialog = value;

                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                _serialNumber = value;
                // Clearing the stored error and raising PropertyChanged removes the validation
                // message as soon as the user edits the value.
                ClearErrorFor(() => SerialNumber);
            }
        }

        public DateTime? IssuerDate
        {
            get { return _issuerDate; }
            set
            {
                _issuerDate = value;

                RaisePropertyChanged(() => IssuerDate);
            }
        }

        public string IssuerDepartment
        {
            get { return _issuerDepartment; }
            set
            {
                _issuerDepartment = value;
                ClearErrorFor(() => IssuerDepartment);
            }
        }

        public void SetSaveAction(SaveLicenseDelegate saveAction)
        {
            _saveAction = saveAction;
        }

        private void ConfigureCommands()
        {
            _commands["SaveCommand"]= new DelegateCommand(HandleSave);
            _commands["CloseCommand"] = new DelegateCommand(HandleClose);
        }

        private void HandleSave()
        {
            // Validates this instance against the rules for the IContractorLicenseEditViewModel
            // type. Only serial number and issuing department messages are surfaced, so a failure
            // on another member blocks saving without showing a message.
            var validationResults = Validation.Validate<IContractorLicenseEditViewModel>(this);
            
            if (!validationResults.IsValid)
            {
                var serialNumberValidationResults = validationResults.GetValidationResultsFor(() => SerialNumber);
                var issuerDepartmentValidationResults = validationResults.GetValidationResultsFor(() => IssuerDepartment);

                // Only the first message per property is kept. An empty string is written when the
                // property has no failure, which replaces any message left from an earlier
                // attempt.
                _errorsInfo[() => SerialNumber] = 
                    serialNumberValidationResults.Any() 
                        ? serialNumberValidationResults.First().Message 
                        : string.Empty;

                _errorsInfo[() => IssuerDepartment] = 
                    issuerDepartmentValidationResults.Any()
                        ? issuerDepartmentValidationResults.First().Message
                        : string.Empty;

                // Raising change for both properties makes bindings re-query the indexer and show
                // the new messages.
                RaisePropertyChanged(() => SerialNumber);
                RaisePropertyChanged(() => IssuerDepartment);
                return;
            }

            // On success the values are passed in the order serial number, issue date, expiry
            // date, department, and then the dialog is marked closable.
            _saveAction(SerialNumber,
                        IssuerDate,
                        ExpireDate,
                        IssuerDepartment);

            HandleClose();
        }

        private void HandleClose()
        {
            CanCloseDialog = true;
        }

        /// <summary>
        /// Used by the two text setters. It drops the stored message for the property named by the
        /// expression and raises PropertyChanged for it, so bindings refresh both the value and the
        /// error.
        /// </summary>
        private void ClearErrorFor(Expression<Func<object>> expression)
        {
            _errorsInfo.ClearDataFor(expression);
            
            RaisePropertyChanged(expression);
        }
    }
}
