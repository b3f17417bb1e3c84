/*
 * Drives an SMS confirmation dialog for a certificate requisite. Configure must run first: it
 * splits the certificate subject into surname, first name and patronymic and stores them with the
 * contract number. It then builds the dialog message, synchronously requests an SMS code through
 * the SPS WCF proxy, and creates the Ok, Cancel and SendSecondSms commands. Later, when a
 * four-character ConfirmCode is entered, a background task checks the code with the same stored
 * name and contract values and sets SmsValidationState. Each service call reads the server host
 * and port from settings anew.
 */
using System;
using System.Threading.Tasks;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using SPSClientServiceProxy.SPSClientServiceReference;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    internal class SmsConfirmViewModel : WithCommandsViewModel, ISmsConfirmViewModel
    {
        private bool _canClose;
        private string _message;
        private readonly IApplicationSettingsService _settingsService;
        private readonly IWcfFactory _wcfFactory;
        private string _confirmCode;
        private string _firstName;
        private string _lastName;
        private string _middleName;
        private string _contractN;
        private ValidationState _smsValidationState;
        private IErrorsHandlerService _errorsHandlerService;

        public SmsConfirmViewModel(IApplicationSettingsService settingsService, IWcfFactory wcfFactory, IErrorsHandlerService errorsHandlerService)
        {
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _errorsHandlerService = errorsHandlerService;
        }

        #region ISmsConfirmViewModel Members

        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool KeepAlive { get { return false; } }

        public string DialogMessage
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged(() => DialogMessage);
            }
        }

        public string ConfirmCode
        {
            get
            {
                return _confirmCode;
            }
            set
            {
                _confirmCode = value;
                // Validation starts only when exactly four characters are entered; shorter or
                // longer input leaves SmsValidationState unchanged, and no change notification is
                // raised for ConfirmCode itself.
                if (value.Length == 4)
                    ValidateCode();
            }
        }

        public ValidationState SmsValidationState
        {
            get
            {
                return _smsValidationState;
            }
            set
            {
                _smsValidationState = value;
                RaisePropertyChanged(() => SmsValidationState);
            }
        }

        public void Configure(string message, CertificatesRequisites.Requisite requisite, Action<CertificatesRequisites.Requisite> onOk, Action onCancel, string contractN)
        {

            // Double quotes are stripped from the name text extracted from the subject before
            // FioEntity splits it into its three parts.
            var fioEntity = new FioEntity(TORDALOR.Crypto.Helper.GetFioFromNameComponent(requisite.Subject).Replace("\"", ""));
            _lastName = fioEntity.Фамилия;
            _firstName = fioEntity.Имя;
            _middleName = fioEntity.Отчество;
            _contractN = contractN;
            // Resetting here keeps a result from an earlier Configure call from carrying over.
            SmsValidationState = ValidationState.NotValidate;
            DialogMessage = String.Format("{0}\r\nНа ваш номер телефона {1} отправлено SMS-сообщение с кодом. Пожалуйста, введите код из SMS:", message, requisite.Phone);
            // The send is synchronous, so Configure does not return until the service call
            // completes.
            SendSmsCode(requisite);
            ConfigureCommands(requisite, onOk, onCancel);
        }

        private void ConfigureCommands(CertificatesRequisites.Requisite requisite, Action<CertificatesRequisites.Requisite> onOk, Action onCancel)
        {
            // Commands are stored by name in _commands, replacing any set by an earlier Configure.
            // Both Ok and Cancel set CanCloseDialog after running their callback.
            _commands["Ok"] = new DelegateCommand(() =>
            {
                onOk(requisite);
                CanCloseDialog = true;
            });

            _commands["Cancel"] = new DelegateCommand(() =>
            {
                onCancel();
                CanCloseDialog = true;
            });

            // A resend reuses the same requisite and the contract and name fields already stored
            // by Configure.
            _commands["SendSecondSms"] = new DelegateCommand(() => SendSmsCode(requisite));

            // Notifying Commands lets bindings pick up the replaced command objects.
            RaisePropertyChanged(()=>Commands);
        }

        private void SendSmsCode(CertificatesRequisites.Requisite requisite)
        {
            var host = _settingsService.GetSetting<string>("inf:UpdateServerHost");
            var port = _settingsService.GetSetting<int>("inf:UpdateServerPort");

            using (var client = _wcfFactory.CreateSPSClientServiceProxy(host, port))
            {
                // The final argument is always passed as an empty string here.
                client.Proxy.SendSMSCode(_contractN, _lastName, _firstName, _middleName, "");
            }
        }

        private void ValidateCode()
        {
            var host = _settingsService.GetSetting<string>("inf:UpdateServerHost");
            var port = _settingsService.GetSetting<int>("inf:UpdateServerPort");

            // The state is set to Validation on the calling thread before the task is queued.
            SmsValidationState = ValidationState.Validation;
            // The work is wrapped through CreateAction under the name ValidateSms. _confirmCode is
            // read only when the task runs, so a later edit can change the code that gets checked.
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "ValidateSms", "Start Task", () => {
                using (var client = _wcfFactory.CreateSPSClientServiceProxy(host, port))
                    SmsValidationState = client.Proxy.CheckSMSCode(_contractN, _lastName, _firstName, _middleName, _confirmCode) ? ValidationState.Valid : ValidationState.NotValidate;
            }));
        }

        #endregion
    }
}
