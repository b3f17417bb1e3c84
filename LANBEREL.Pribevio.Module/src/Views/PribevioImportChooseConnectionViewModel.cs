/*
 * Backs a dialog for picking one connection from a supplied list. Initialize must run first: it
 * stores the select and cancel callbacks, publishes the list and builds both commands in Commands,
 * re-notifying bindings each time. Either command runs its callback and then sets CanCloseDialog
 * to true, which each Initialize resets to false.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pribevio.Module.Views
{
    class PribevioImportChooseConnectionViewModel : WithCommandsViewModel, IPribevioImportChooseConnectionViewModel
    {
        private Action<IConnection> _selectConnectionAction;
        private Action _cancelAction;
        private bool _canCloseDialog;

        public PribevioImportChooseConnectionViewModel()
        {
        }

        public IEnumerable<IConnection> Connections { get; private set; }
        public IConnection SelectedConnection { get; set; }
        public bool KeepAlive => false;

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public void Initialize(IEnumerable<IConnection> connections, Action<IConnection> selectConnectionAction, Action cancelAction)
        {
            _selectConnectionAction = selectConnectionAction;
            _cancelAction = cancelAction;
            CanCloseDialog = false;
            Connections = connections;
            RaisePropertyChanged(() => Connections);
            Commands["SelectCommand"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
                {
                    // Runs only when SelectedConnection is non-null, by the command's can-execute
                    // check; a null callback is skipped but the dialog is still marked closable.
                    _selectConnectionAction?.Invoke(SelectedConnection);
                    CanCloseDialog = true;
                }, () => SelectedConnection != null));
            // Cancel has no can-execute condition and passes no connection to any callback.
            Commands["CloseCommand"] =
                new DelegateCommand(() =>
                {
                    _cancelAction?.Invoke();
                    CanCloseDialog = true;
                });
            RaisePropertyChanged(() => Commands);
        }
    }
}
