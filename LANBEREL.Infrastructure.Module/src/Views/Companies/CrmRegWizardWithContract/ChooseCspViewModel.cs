/*
 * Dialog view model that lists integer-keyed names and hands the chosen key, or a close request,
 * back to the caller through callbacks given to Initialize. Both commands end by setting
 * CanCloseDialog, whose setter raises a change notification.
 */
using System;
using LANBEREL.Utility.WPF.Commands;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    internal class ChooseCspViewModel : WithCommandsViewModel, IChooseCspViewModel, IRegionMemberLifetime
    {

        private bool _canCloseDialog;

        /// <summary>
        /// Called with the key taken from SelectedCrm, and null until Initialize runs.
        /// </summary>
        private Action<int> _selectCrm;

        private Action _closeAction;

        public ChooseCspViewModel()
        {
            ConfigureCommands();
        }

        public IDictionary<int, string> Crms { get; private set; }

        /// <summary>
        /// Passed to the callback unchanged, so if nothing sets it, the callback receives 0.
        /// </summary>
        public int SelectedCrm { get; set; }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public void Initialize(IDictionary<int, string> crms, Action<int> selectCrm, Action closeAction)
        {
            Crms = crms;
            _selectCrm = selectCrm;
            _closeAction = closeAction;
            // Crms has a private setter with no notification of its own, so its change is raised
            // here after the callbacks are stored.
            RaisePropertyChanged(() => Crms);
        }

        private void ConfigureCommands()
        {
            Commands["SelectCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(() =>
                    {
                        _selectCrm(SelectedCrm);
                        CanCloseDialog = true;
                    })); ;
            Commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(() =>
                    {
                        _closeAction();
                        CanCloseDialog = true;
                    })); ;
            // Raised after both entries are added so bindings read the filled command dictionary.
            RaisePropertyChanged(() => Commands);
        }
    }
}
