/*
 * Backs a dialog that shows which certificate holder a key carrier is being chosen for, and
 * reports the user's answer through callbacks. The constructor extracts a display name and the CN
 * value from the requisite's subject, stores the requisite and both callbacks, and then registers
 * the Ok and Cancel commands. Each command calls its callback first and only then sets
 * CanCloseDialog, whose change notification tells the hosting dialog it may close.
 */
using System;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Crypto;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public class ChooseKeyCarrierViewModel : WithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        private bool _canClose;
        public bool KeepAlive
        {
            // Returning false lets the region drop this view model when it is deactivated, instead
            // of keeping it for reuse.
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        private string _fio;
        public string Fio
        {
            get { return _fio; }
            set
            {
                _fio = value;
                RaisePropertyChanged(() => Fio);
            }
        }

        private string _user;
        public string User
        {
            get { return _user; }
            set
            {
                _user = value;
                RaisePropertyChanged(() => User);
            }
        }

        /// <summary>
        /// A copy of the struct passed in, handed back unchanged to onOk.
        /// </summary>
        private CertificatesRequisites.Requisite _requisite;
        private Action<CertificatesRequisites.Requisite> _onOk;
        private Action _onCancel;

        public ChooseKeyCarrierViewModel(CertificatesRequisites.Requisite requisite,
                                         Action<CertificatesRequisites.Requisite> onOk, Action onCancel)
        {
            if (onOk == null)
                throw new ArgumentNullException("onOk");
            if (onCancel == null)
                throw new ArgumentNullException("onCancel");

            // Double quotes are stripped from both display values.
            _fio = TORDALOR.Crypto.Helper.GetFioFromNameComponent(requisite.Subject).Replace("\"", "");
            _user = TORDALOR.Crypto.Helper.GetNameComponent(requisite.Subject, "CN").Replace("\"", "");

            _requisite = requisite;
            _onOk = onOk;
            _onCancel = onCancel;

            ConfigureCommands();
        }

        private void ConfigureCommands()
        {
            _commands["Ok"] = new DelegateCommand(() =>
            {
                _onOk(_requisite);
                // Set only after the callback returns, so if onOk throws, the dialog is not marked
                // closable.
                this.CanCloseDialog = true;
            });

            _commands["Cancel"] = new DelegateCommand(() =>
            {
                _onCancel();
                this.CanCloseDialog = true;
            });
        }

    }
}
