/*
 * Backs a dialog for picking licenses. Configure wraps every license in a checkable adapter, marks
 * those found in the current selection, and registers ConfirmCommand and CloseCommand. Confirming
 * hands the checked licenses to the supplied callback and then sets CanCloseDialog, while closing
 * sets only the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Fsrar.Module.Views
{
    internal class FsrarLicensesSelectingViewModel : WithCommandsViewModel, IFsrarLicensesSelectingViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        private Action<IEnumerable<ILicense>> _confirmAction;
        private bool _canClose;

        public FsrarLicensesSelectingViewModel()
        {
        }

        /// <summary>
        /// Set to false, so the Prism region does not retain this instance after deactivation.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            protected set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public IEnumerable<ISelectingLicenseAdapter> LicensesAdapters { get; private set; }

        public void Configure(IEnumerable<ILicense> selectedLicenses, IEnumerable<ILicense> allLicenses, Action<IEnumerable<ILicense>> confirmAction)
        {
            // Materialised with ToList so each license keeps a single adapter whose IsChecked the
            // view toggles. A license starts checked only when selectedLicenses is non-null and
            // Contains finds it there, which depends on how licenses compare for equality.
            LicensesAdapters = allLicenses.Select(a => new SelectingLicenseAdapter(a, selectedLicenses != null && selectedLicenses.Contains(a))).Cast<ISelectingLicenseAdapter>().ToList();
            _confirmAction = confirmAction;

            ConfigureCommands();
            RaisePropertyChanged(() => LicensesAdapters);
        }

        private void ConfigureCommands()
        {
            ((ICommandCollection<string>)_commands)["ConfirmCommand"] = new DelegateCommand(ConfirmHandle);
            ((ICommandCollection<string>)_commands)["CloseCommand"] = new DelegateCommand(CloseHandle);

            RaisePropertyChanged(() => Commands);
        }

        private void ConfirmHandle()
        {
            // Takes a snapshot of the checked licenses in allLicenses order before CloseHandle
            // runs, so the caller receives it while the dialog is still open.
            _confirmAction(LicensesAdapters.Where(a => a.IsChecked).Select(a => a.AdaptedItem).ToList());
            CloseHandle();
        }

        private void CloseHandle()
        {
            CanCloseDialog = true;
        }
    }
}
