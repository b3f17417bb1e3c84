/*
 * Dialog view model for entering a six-character PIN twice. CanSetPin tells the view when both
 * entries match and have the required length. The Ok and Cancel commands record the outcome in
 * IsPressOK before setting CanCloseDialog.
 */
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public class PinCodeViewModel : WithCommandsViewModel, IPinCodeViewModel, IRegionMemberLifetime
    {
        private bool _canClose = false;
        public bool KeepAlive
        {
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

        private string _pin1;
        public string Pin
        {
            get { return _pin1; }
            set
            {
                _pin1 = value;
                RaisePropertyChanged(() => Pin);
                // CanSetPin depends on both PIN fields, so each setter also announces it.
                RaisePropertyChanged(() => CanSetPin);
            }
        }
        private string _pin2;
        public string Pin2
        {
            get { return _pin2; }
            set
            {
                _pin2 = value;
                RaisePropertyChanged(() => Pin2);
                RaisePropertyChanged(() => CanSetPin);
            }
        }

        public bool CanSetPin
        {
            get
            {
                // The && chain reads Pin.Length only after IsNullEmpty has returned false. For
                // example, "123456" in both fields gives true, while "12345" in both fails the
                // length test and gives false.
                return Pin == Pin2 && !Pin.IsNullEmpty() && Pin.Length == 6;
            }
        }

        public bool IsPressOK { get; set; }

        public PinCodeViewModel()
        {
            ConfigureCommands();
        }
        private void ConfigureCommands()
        {
            _commands["Ok"] = new DelegateCommand(() =>
            {
                IsPressOK = true;
                // IsPressOK is set before CanCloseDialog so it already holds the outcome when the
                // close notification is raised.
                CanCloseDialog = true;
            });
            _commands["Cancel"] = new DelegateCommand(() =>
            {
                IsPressOK = false;
                CanCloseDialog = true;
            });
        }
    }
}
