/*
 * Backs a dialog about updating requirements, with one "Close" command and a 64-bit flag read from
 * the current process. Initialize stores an optional cancel action; the close handler calls it and
 * then sets CanCloseDialog to true, raising the notification.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.Helpers;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления диалога обновления требований ЦСП. 
    /// </summary>
    internal class UpdateRcspRequestDialogViewModel : WithCommandsViewModel, IUpdateRcspRequestDialogViewModel
    {
        #region Private Properties
        private bool _canClose;
        private Action _cancelAction;
        #endregion

        #region Constructors
        public UpdateRcspRequestDialogViewModel()
        {
            ConfigureCommands();
        }
        
        #endregion

        #region Public Methods
        public void Initialize(Action cancelAtcion)
        {
            // Null or a missing Initialize call is allowed; the handler uses a null-conditional
            // call.
            _cancelAction = cancelAtcion;
        }
        #endregion

        #region IUpdateRcspRequestDialogViewModel
        /// <summary>
        /// Признак, что ОС 64 битная
        /// </summary>
        public bool Is64bitOS
        {
            get
            {
                // The out value alone decides the result, because the call's return value is
                // discarded; the process is queried again on each read.
                ProcessHelper.IsWow64Process(Process.GetCurrentProcess().Handle, out var result);
                return result;
            }
        }

        #endregion

        #region IDialog
        /// <summary>
        /// Определяет является ли ВМ живущей после закрытия диалога
        /// </summary>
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
            // The command key must match the binding name "Close" in the view.
            _commands["Close"] = new DelegateCommand(CloseHandler);

        }

        private void CloseHandler()
        {
            // Order matters: the caller's action completes first, and only then is the dialog
            // marked closable.
            _cancelAction?.Invoke();
            CanCloseDialog = true;
        }
        #endregion
    }
}
