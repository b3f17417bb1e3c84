/*
 * Drives a dialog for choosing activity areas. Configure wraps each area in a checkable adapter,
 * pre-checks those already selected, and registers the confirm and close commands, so it must run
 * before either command fires. Confirming passes the checked areas to the caller's callback and
 * then marks the dialog closable. Closing only sets that flag.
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
    internal class FsrarActivityAreasSelectingViewModel : WithCommandsViewModel, IFsrarActivityAreasSelectingViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
    {
        private Action<IEnumerable<IActivityArea>> _confirmAction;
        private bool _canClose;

        public FsrarActivityAreasSelectingViewModel()
        {
        }

        /// <summary>
        /// Returning false tells the Prism region not to keep this view model alive once its view
        /// is deactivated.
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

        public IEnumerable<ISelectingAreaAdapter> AreasAdapters { get; private set; }

        public void Configure(IEnumerable<IActivityArea> selectedAreas, IEnumerable<IActivityArea> allAreas, Action<IEnumerable<IActivityArea>> confirmAction)
        {
            // ToList fixes one adapter per area, so checkbox changes persist; a deferred Select
            // would build fresh adapters on every enumeration. A null selectedAreas leaves every
            // area unchecked. Example: all = A, B, C with B selected gives A off, B on, C off.
            AreasAdapters = allAreas.Select(a => new SelectingAreaAdapter(a, selectedAreas != null && selectedAreas.Contains(a))).Cast<ISelectingAreaAdapter>().ToList();
            _confirmAction = confirmAction;

            ConfigureCommands();
            RaisePropertyChanged(() => AreasAdapters);
        }

        private void ConfigureCommands()
        {
            ((ICommandCollection<string>)_commands)["ConfirmCommand"] = new DelegateCommand(ConfirmHandle);
            ((ICommandCollection<string>)_commands)["CloseCommand"] = new DelegateCommand(CloseHandle);

            RaisePropertyChanged(() => Commands);
        }

        private void ConfirmHandle()
        {
            // The result keeps allAreas order, so also checking C yields B, C. The callback runs
            // before CloseHandle, so if it throws, the dialog is not marked closable.
            _confirmAction(AreasAdapters.Where(a => a.IsChecked).Select(a => a.AdaptedItem).ToList());
            CloseHandle();
        }

        private void CloseHandle()
        {
            CanCloseDialog = true;
        }
    }
}
