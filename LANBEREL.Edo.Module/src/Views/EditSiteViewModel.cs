/*
 * Backs the dialog that edits a contractor's site address as one string, checked by UrlValidator.
 * ConfigureViewModel takes the initial value and a callback. The callback is called from Save only
 * after validation passes, and CanCloseDialog is then raised so the host can close. Close raises
 * CanCloseDialog without calling back. Errors live in _errorsInfo and reach bindings through the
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

    internal class EditSiteViewModel : WithCommandsViewModel, IEditSiteViewModel
    {
        protected bool _canCloseDialog;
        protected Action<string> _saveAction;
        protected IViewModelErrorsInfo _errorsInfo;
        private string _site;

        public EditSiteViewModel()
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

        string IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }

        /// <summary>
        /// Looks up the message IsValid stored for the named property. Site is the only property
        /// IsValid writes to.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        #region Properties

        public string Site
        {
            get { return _site; }
            // Setting Site drops its stored error, so a message from a failed Save stays visible
            // only until the next edit.
            set
            {
                _site = value;
                _errorsInfo.ClearDataFor(() => Site);
                RaisePropertyChanged(() => Site);
            }
        }

        #endregion

        /// <summary>
        /// The empty-name RaisePropertyChanged asks bindings to refresh every property after the
        /// callback and value are set.
        /// </summary>
        public void ConfigureViewModel(string site, Action<string> saveAction)
        {
            _saveAction = saveAction;
            Site = site;
            RaisePropertyChanged(string.Empty);
        }

        private void ConfigureCommands()
        {
            // _saveAction must have been set by ConfigureViewModel before a valid Save, since it
            // is invoked with no null check.
            _commands["Save"] = new DelegateCommand(() =>
                                                        {
                                                            if (IsValid())
                                                            {
                                                                _saveAction.Invoke(_site);
                                                                CanCloseDialog = true;
                                                            }
                                                        });
            _commands["Close"] = new DelegateCommand(() =>
                                                         {
                                                             CanCloseDialog = true;
                                                         });
        }

        /// <summary>
        /// The result of a single UrlValidator run decides both the stored message and the return
        /// value. With no results, an empty message is stored, which means no error, and IsValid on
        /// the results comes back true. Raising Site makes the view re-read the indexer and show or
        /// clear the error.
        /// </summary>
        private bool IsValid()
        {
            _errorsInfo.Clear();

            ValidationResults result =
                       new UrlValidator(false).Validate(_site);

            _errorsInfo[() =>
                        Site] = !result.Any() ? string.Empty : result.First().Message;

            RaisePropertyChanged(() => Site);

            return result.IsValid;
        }
    }
}
