/*
 * Backs a small dialog for editing one email string. ConfigureViewModel supplies the starting
 * value and the callback that receives the result. Save validates first, and only a valid value is
 * passed to that callback before the dialog is allowed to close. Close allows closing without
 * calling back. Validation messages are kept in _errorsInfo and shown to bindings through the
 * explicit IDataErrorInfo members.
 */
namespace LANBEREL.Edo.Module.Views
{
    using System.ComponentModel;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Repository.DAL.Validators;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using System;
    using System.Linq;
    using System.Linq.Expressions;

    internal class EditEmailViewModel : WithCommandsViewModel, IEditEmailViewModel
    {
        protected bool _canCloseDialog;
        protected Action<string> _saveAction;
        protected IViewModelErrorsInfo _errorsInfo;
        private string _email;

        public EditEmailViewModel()
        {
            _errorsInfo = new ViewModelErrorsInfo();
            ConfigureCommands();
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

        /// <summary>
        /// Implemented explicitly, so bindings reach these members only through the interface, and
        /// they read whatever IsValid last stored.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        #region Properties

        public string Email
        {
            get { return _email; }
            // Each edit clears the stored error for Email, so the message disappears while typing
            // and returns only on the next Save.
            set
            {
                _email = value;
                _errorsInfo.ClearDataFor(() => Email);
                RaisePropertyChanged(() => Email);
            }
        }

        #endregion

        public void ConfigureViewModel(string email, Action<string> saveAction)
        {
            _saveAction = saveAction;
            Email = email;
        }

        private void ConfigureCommands()
        {
            // If validation fails, the callback is not run and CanCloseDialog stays false, so the
            // dialog stays open with the error shown.
            _commands["Save"] = new DelegateCommand(() =>
                                                        {
                                                            if (IsValid())
                                                            {
                                                                _saveAction.Invoke(_email);
                                                                CanCloseDialog = true;
                                                            }
                                                        });
            _commands["Close"] = new DelegateCommand(() =>
                                                         {
                                                             CanCloseDialog = true;
                                                         });
        }

        /// <summary>
        /// All errors are cleared first, then the first validation message is stored under Email. A
        /// passing value gives no results and so stores an empty string, which bindings read as no
        /// error. Raising Email makes bindings query the indexer again.
        /// </summary>
        private bool IsValid()
        {
            _errorsInfo.Clear();

            ValidationResults result =
                new EmailValidator("Site", true).Validate(_email);

            _errorsInfo[() =>
                        Email] = !result.Any() ? string.Empty : result.First().Message;

            RaisePropertyChanged(() => Email);

            return result.IsValid;
        }
    }
}
