/*
 * Holds a list of forms and a callback given by Init. Both commands go through Close, which marks
 * the dialog closable and passes either the selected form or null to the callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Lets the user pick one form out of several; Select hands the chosen form on, Cancel hands null.
    /// </summary>
    internal class PribevioChooseFormTypeViewModel : WithCommandsViewModel, IPribevioChooseFormTypeViewModel
    {
        private Action<IPribevioReportingInfo> _closeAction;
        private IPribevioReportingInfo _selectedForm;
        private bool _canCloseDialog;

        public PribevioChooseFormTypeViewModel()
        {
            // Select stays disabled while nothing is selected.
            _commands["Select"] = new DelegateCommand(() => Close(SelectedForm), () => SelectedForm != null);
            _commands["Cancel"] = new DelegateCommand(() => Close(null));
        }

        public ObservableCollection<IPribevioReportingInfo> Forms { get; } = new ObservableCollection<IPribevioReportingInfo>();

        public IPribevioReportingInfo SelectedForm
        {
            get { return _selectedForm; }
            set
            {
                _selectedForm = value;
                RaisePropertyChanged(() => SelectedForm);
            }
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

        public void Init(IEnumerable<IPribevioReportingInfo> fromsToSelect, Action<IPribevioReportingInfo> closeAction)
        {
            _closeAction = closeAction;
            // The same Forms collection is reused and refilled, so bindings to it stay valid
            // across Init calls; the selection is not reset.
            Forms.Clear();
            foreach (var form in fromsToSelect)
            {
                Forms.Add(form);
            }
        }

        internal void Close(IPribevioReportingInfo form)
        {
            // Set before the callback runs and never reset to false; without an Init, the callback
            // is skipped but the flag still changes.
            CanCloseDialog = true;
            _closeAction?.Invoke(form);
        }
    }
}
