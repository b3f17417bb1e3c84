/*
 * Backs a dialog that collects a contact name and phone number and hands them to a callback.
 * Initialize supplies the callback. The Send command checks both fields, calls the callback, shows
 * a confirmation and sets CanCloseDialog; the Close command only sets CanCloseDialog. Exceptions
 * from the callback are shown through ErrorDialog.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    using System;

    using Microsoft.Practices.Prism.Commands;

    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    internal class CertsExpireDialogViewModel : WithCommandsViewModel, ICertsExpireDialogViewModel
    {
        #region Private Fields

        private Action<string,string> _onSendAction;

        private bool _canClose;

        #endregion

        #region Constructors

        public CertsExpireDialogViewModel()
        {
            this.InfoDialog = new UserDialogRequest();
            this.ErrorDialog = new UserDialogRequest();
            this.ConfigureCommands();
        }

        #endregion

        #region Implementation of IRegionMemberLifetime

        /// <summary>
        /// False tells Prism's region handling not to keep this view alive, so it is removed from
        /// its region when deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Must be called before Send runs; otherwise the Invoke in SendHandler throws
        /// NullReferenceException, which the catch turns into an ErrorDialog message.
        /// </summary>
        public void Initialize(Action<string,string> onSendAction)
        {
            this._onSendAction = onSendAction;
        }

        #region Implementation of INotifyCanCloseChanged

        public bool CanCloseDialog
        {
            get
            {
                return this._canClose;
            }
            // Private, so only CloseHandler sets it, and only ever to true.
            private set
            {
                this._canClose = value;
                this.RaisePropertyChanged(() => this.CanCloseDialog);
            }
        }

        #endregion

        #region Implementation of ICertsExpireDialogViewModel

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        #endregion

        #region Private Methods

        private void ConfigureCommands()
        {
            this._commands["Send"] = new DelegateCommand(this.SendHandler);
            this._commands["Close"] = new DelegateCommand(this.CloseHandler);
        }

        private void CloseHandler()
        {
            this.CanCloseDialog = true;
        }
        
        private void SendHandler()
        {
            // Only null and empty are rejected, so whitespace-only values pass this check.
            if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Phone))
            {
                try
                {
                    // The confirmation and the close happen only after the callback returns; if it
                    // throws, the dialog stays open and shows the exception message.
                    _onSendAction.Invoke(Name,Phone);
                    this.InfoDialog.Raise("Заявка отправлена");
                    CloseHandler();
                }
                catch (Exception exception)
                {
                    this.ErrorDialog.Raise(exception.Message);
                }
            }
            else
            {
                this.InfoDialog.Raise("Необходимо заполнить контактное лицо и телефон");
            }
        }

        #endregion

    }
}
