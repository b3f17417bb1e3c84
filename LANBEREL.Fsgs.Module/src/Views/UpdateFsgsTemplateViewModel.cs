/*
 * Backs a dialog that offers an automatic or a manual template update. Initialize wires three
 * commands: automatic and manual call the matching caller-supplied action, and close calls
 * neither. Each command then sets CanCloseDialog, which raises change notification. The commands
 * exist only after Initialize, which also notifies Commands.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using System;

namespace LANBEREL.Fsgs.Module.Views
{
    internal class UpdateFsgsTemplateViewModel : WithCommandsViewModel, IUpdateFsgsTemplateViewModel
    {
        private bool _canCloseDialog;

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

        public void Initialize(Action manuallyUpdate, Action automaticallyUpdate)
        {
            Commands["AutomaticallyCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
            {
                // The actions are called without a null check, so Initialize needs non-null
                // delegates. If an action throws, CanCloseDialog is not set.
                automaticallyUpdate();
                CanCloseDialog = true;
            }));

            Commands["ManuallyCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
            {
                manuallyUpdate();
                CanCloseDialog = true;
            }));

            Commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
            {
                CanCloseDialog = true;
            }));

            RaisePropertyChanged(() => Commands);
        }
    }
}
