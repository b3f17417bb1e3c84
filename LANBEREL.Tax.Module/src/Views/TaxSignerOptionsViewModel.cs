/*
 * Dialog model for choosing the certificate that signs a connection's documents. Initialize must
 * run first: it stores the connection and the close callback and puts the company head's
 * thumbprint into the certificate box. OK either returns the box's thumbprint or, with
 * IsNotUseCustomSign, saves the connection with CanCustomSign off and returns the head's
 * thumbprint. Cancel returns null, and Close hands over a result at most once.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using Microsoft.Practices.Prism.Commands;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Choice of the certificate that signs documents of a connection allowing custom signing. The
    /// action given in Initialize gets the chosen thumbprint on OK and null on Cancel; with
    /// IsNotUseCustomSign the head's certificate is used and the connection stops asking.
    /// </summary>
    internal class TaxSignerOptionsViewModel : WithCommandsViewModel, ITaxSignerOptionsViewModel
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private IConnection _connection;
        private Action<string> _onCloseAction;
        private bool _isNotUseCustomSign;
        private bool _canCloseDialog;

        public TaxSignerOptionsViewModel(ICertificateBoxFactory certBoxFactory, ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            CertificateBox = certBoxFactory.CreateCertificateBox();
            DialogRequest = new CanCloseUserDialogRequestt();

            // OK is enabled when custom signing is declined or the box holds a non-empty
            // thumbprint.
            _commands["OK"] = new DelegateCommand(OnOk, () => IsNotUseCustomSign || !string.IsNullOrEmpty(CertificateBox.CertificateThumbprint));
            _commands["Cancel"] = new DelegateCommand(() => Close(null));
        }

        public ICertificateBoxViewModel CertificateBox { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public bool IsNotUseCustomSign
        {
            get { return _isNotUseCustomSign; }
            set
            {
                _isNotUseCustomSign = value;
                RaisePropertyChanged(() => IsNotUseCustomSign);
            }
        }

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

        public void Initialize(IConnection currentConnection, Action<string> onCloseAction)
        {
            _connection = currentConnection;
            _onCloseAction = onCloseAction;
            // The head's certificate is preselected, so OK can be pressed at once when that
            // thumbprint is set.
            CertificateBox.CertificateThumbprint = currentConnection.Company.CeoCertificateThumbprint;
        }

        private void OnOk()
        {
            // A thumbprint chosen in the box is returned as is, and the connection is left
            // unchanged.
            if (!IsNotUseCustomSign)
            {
                Close(CertificateBox.CertificateThumbprint);
                return;
            }

            // Turning CanCustomSign off is written and committed in a read-write scope before the
            // dialog closes.
            using (var scope = _uowService.GetReadWriteScope())
            {
                _connection.CanCustomSign = false;
                _dalFacade.Repositories.ConnectionRepository.Save(_connection);
                scope.Commit();
            }

            Close(_connection.Company.CeoCertificateThumbprint);
        }

        private void Close(string thumbprint)
        {
            CanCloseDialog = true;
            // The callback is cleared before it runs, so a second Close, for example Cancel after
            // OK, finds null and calls nothing.
            var action = _onCloseAction;
            _onCloseAction = null;
            action?.Invoke(thumbprint);
        }
    }
}
