/*
 * Backs a dialog that shows company names handed to Initialize and closes when its "Close" command
 * runs. The command is registered in the constructor, so it exists before Initialize is called.
 * Closing works only by setting CanCloseDialog to true and raising the change notification.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
    internal class RereleaseCertDialogViewModel : WithCommandsViewModel, IRereleaseCertDialogViewModel
    {
        #region Private Properties
        private bool _canClose;
        private IEnumerable<string> _companiesName;
        #endregion
        #region Constructors
        public RereleaseCertDialogViewModel()
        {
            ConfigureCommands();
        }
        
        #endregion

        #region Public Methods

        public void Initialize(IEnumerable<string> companiesName)
        {
            // The sequence is stored as given; CompaniesName stays null until Initialize runs, and
            // the notification makes a view bound before that point refresh.
            _companiesName = companiesName;
            RaisePropertyChanged(() => CompaniesName);
        }
        
        #endregion

        #region IDialog
        public IEnumerable<string> CompaniesName => _companiesName;

        public bool KeepAlive => false;

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }
        #endregion

        #region Private Methods

        private void ConfigureCommands()
        {
            // The key "Close" is the name the view's command binding must use.
            _commands["Close"] = new DelegateCommand(CloseHandler);
        }

        private void CloseHandler()
        {
            // Setting it through the property raises the notification that tells observers the
            // dialog may close.
            CanCloseDialog = true;
        }
        #endregion
    }
}
