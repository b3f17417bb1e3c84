/*
 * Backs a certificate picker that keeps a thumbprint and the certificate found for it in step,
 * exposes the certificate's dates, expiry state and subject for display, and runs
 * caller-registered validators. A certificate is chosen either by setting CertificateThumbprint,
 * which looks it up through the injected delegate, or through SetSertificate. SetSertificate
 * raises DialogRequest with a new host and places the store dialog in that host's region.
 * SetupViewModel and ConfigureCommands must both run before any property is set, because the
 * setters and AddValidator depend on the list and refresh action they create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Repository.Enums;
using System.Windows.Input;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Utility.Crypto.Extensions;
using TORDALOR.Crypto;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Infrastructure.Module.Services
{
    ///<inheritdoc cref="LANBEREL.Infrastructure.Interface.Services.ICertificateBoxViewModel"/>
    public class CertificateBoxViewModel : BaseViewModel, ICertificateBoxViewModel
    {
        private ICertificateStoreService _certStoreSrv;
        private IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;
        private ICertStoreDialogFactory _certDlgFactory;

        /// <summary>
        /// Lookup from thumbprint and store type to a certificate, supplied by the factory. Every
        /// assignment to CertificateThumbprint goes through it.
        /// </summary>
        private readonly Func<string, StoreType, X509Certificate2> _getCertFunc;
        private string _certificateThumbprint;
        private X509Certificate2 _certificate;
        private StoreType _storeType;

        private ICommand _viewProperties;
        private ICommand _setSertificate;
        private ICommand _unsetSertificate;

        //Действие вызывается после изменения сертификата (установки, сброса) для переоценки доступности команд.
        private Action _updateCertCommands;

        //Валидаторы с предустановленными сообщениями об ошибке.
        private List<Func<bool>> _validatorsList;
        //Сообщение валидации для диалога
        private string _error;

        private bool _isReadOnly;

        public CertificateBoxViewModel(ICertificateStoreService certStoreSrv, 
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            ICertStoreDialogFactory certDlgFactory,
            StoreType storeType,
            Func<string, StoreType, X509Certificate2> getCertFunc)
        {
            _certStoreSrv = certStoreSrv;
            _hostFactory = hostFactory;
            _certDlgFactory = certDlgFactory;
            _regionManager = regionManager;

            _storeType = storeType;
            _getCertFunc = getCertFunc;

            // Order matters here. AddValidator needs the list created in SetupViewModel, and the
            // Certificate setter calls _updateCertCommands, which stays null until
            // ConfigureCommands assigns it.
            SetupViewModel();
            ConfigureCommands();
        }

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }

            set
            {
                _isReadOnly = value;
                RaisePropertyChanged(() => IsReadOnly);
            }
        }

        #region Certificate props

        public DateTime? NotBefore
        {
            get
            {
                if (_certificate.IsNull())
                {
                    return null;
                }

                return _certificate.NotBefore;
            }
        }

        public DateTime? NotAfter
        {
            get
            {
                if (_certificate.IsNull())
                {
                    return null;
                }

                return _certificate.NotAfter;
            }
        }

        public CertificateStatus CertificateState
        {
            get
            {
                if (_certificate.IsNull())
                {
                    return CertificateStatus.NoCertificate;
                }

                #region Проверка пограничных значений
                // Only NotAfter is compared. For example, with CertificateExpireCheckDays = 30, a
                // certificate ending in 10 days is Expiring, one ending in 40 days is Valid, and
                // one that ended yesterday is Expired. The state is recomputed against the current
                // time on every read.
                var expireDays = DAL.Properties.Settings.Default.CertificateExpireCheckDays;
                if (DateTime.Now >= _certificate.NotAfter)
                {
                    return CertificateStatus.Expired;
                }
                else if (DateTime.Now.AddDays(expireDays) >= _certificate.NotAfter)
                {
                    return CertificateStatus.Expiring;
                }
                else
                {
                    return CertificateStatus.Valid;
                }
                #endregion
            }
        }

        public string Subject
        {
            get
            {
                if (_certificate.IsNull())
                {
                    //Если установленного сертификата нет, но указан thumbprint, значит в хранилище по thumbprint сертификат не был найден.
                    if (!_certificateThumbprint.IsNullEmptyOrWhiteSpace())
                    {
                        return "Сертификат не найден в хранилище!";
                    }
                    else
                    {
                        return String.Empty;
                    }
                }

                // The display text is taken from the certificate's Subject through
                // Helper.GetFioFromNameComponent rather than shown raw.
                return Helper.GetFioFromNameComponent(_certificate.Subject);
            }
        }
        #endregion

        #region ICertificateBoxViewModel interface implimentation
        ///<inheritdoc/>
        public void AddValidator(Func<X509Certificate2, bool> validate, string errorMessage)
        {
            // The closure reads _certificate when Validate runs, not when the validator is added,
            // so each check sees the current certificate. A null certificate is passed straight to
            // the validator.
            _validatorsList.Add(() =>
            {
                var isValid = validate(_certificate);
                if (!isValid) _error = errorMessage;
                return isValid;
            });
        }

        ///<inheritdoc/>
        public bool Validate()
        {
            // All stops at the first validator that returns false, so Error holds that validator's
            // message. _error is cleared only by the Certificate and CertificateThumbprint
            // setters, so a message stays after a later passing Validate until one of those
            // setters runs.
            var isValid = _validatorsList.Count == 0 || _validatorsList.All(valid => valid.Invoke());
            // Raising CertificateThumbprint makes bindings on it re-read their value, which lets a
            // binding that validates through the indexer pick up the current Error.
            RaisePropertyChanged(() => CertificateThumbprint);
            return isValid;
        }

        public CanCloseUserDialogRequestt DialogRequest
        {
            get;
            private set;
        }
        #endregion

        public X509Certificate2 Certificate
        {
            get
            {
                return _certificate;
            }
            set
            {
                _certificate = value;
                _error = null;
                // With yields the thumbprint, or null for a null certificate, which keeps both
                // fields in step without a store lookup.
                _certificateThumbprint = _certificate.With(c => c.Thumbprint);
                RaisePropertyChanged(() => Certificate);
                RaisePropertyChanged(() => CertificateThumbprint);
                RaisePropertyChanged(() => Subject);
                RaisePropertyChanged(() => NotBefore);
                RaisePropertyChanged(() => NotAfter);
                RaisePropertyChanged(() => CertificateState);
                _updateCertCommands();
                if (OnCertificateChanged.IsNotNull()) OnCertificateChanged(this, new EventArgs());
            }
        }

        public string CertificateThumbprint
        {
            get
            {
                return _certificateThumbprint;
            }
            set
            {
                _certificateThumbprint = value;
                _error = null;
                // The certificate is always re-read through the lookup here. If nothing is found
                // and the lookup returns null, the thumbprint stays set while _certificate is
                // null, which is the case Subject reports as not found. This setter does not
                // refresh the commands, so callers run _updateCertCommands afterwards.
                _certificate = _getCertFunc(_certificateThumbprint, _storeType);
                RaisePropertyChanged(() => CertificateThumbprint);
                RaisePropertyChanged(() => Certificate);
                RaisePropertyChanged(() => Subject);
                RaisePropertyChanged(() => NotBefore);
                RaisePropertyChanged(() => NotAfter);
                RaisePropertyChanged(() => CertificateState);
                if (OnCertificateChanged.IsNotNull()) OnCertificateChanged(this, new EventArgs());
            }
        }

        public event EventHandler OnCertificateChanged;

        public ICommand ViewProperties
        {
            get { return _viewProperties; }
        }

        public ICommand SetSertificate
        {
            get { return _setSertificate; }
        }

        public ICommand UnsetSertificate
        {
            get { return _unsetSertificate; }
        }

        private void SetupViewModel()
        {
            DialogRequest = new CanCloseUserDialogRequestt();
            _validatorsList = new List<Func<bool>>();
        }

        private void ConfigureCommands()
        {
            // Selecting has no can-execute check, so it is always enabled.
            _setSertificate = new DelegateCommand(HandleCertStoreDialogShow);
            
            // Properties can be shown only while a certificate is loaded. The inner null check
            // also covers an Execute call made without consulting CanExecute.
            var viewProperties = new DelegateCommand(() => 
            { 
                if (_certificate.IsNotNull()) 
                {
                    _certificate.ShowProperties();
                }
            }, 
                () => _certificate.IsNotNull());

            _viewProperties = viewProperties;

            // Unset is enabled while any non-blank thumbprint is set, including one the store
            // could not resolve. Setting the thumbprint to null still goes through the lookup
            // delegate.
            var unsetSertificate = new DelegateCommand(() =>
            {
                CertificateThumbprint = null;
                _updateCertCommands();
            },
                () => CertificateThumbprint.IsNullEmptyOrWhiteSpace().Not());

            _unsetSertificate = unsetSertificate;

            // Both can-execute checks depend on the certificate and thumbprint, so callers run
            // this after changing them.
            _updateCertCommands = () =>
            {
                viewProperties.RaiseCanExecuteChanged();
                unsetSertificate.RaiseCanExecuteChanged();
            };
        }

        private void HandleCertStoreDialogShow()
        {
            var host = _hostFactory.CreateHost();

            // The callback ignores null, so closing the dialog without a selection keeps the
            // current certificate. A chosen certificate is applied through its thumbprint, which
            // re-reads it from _storeType instead of keeping the returned object.
            var viewModel = _certDlgFactory.Create(_storeType, cert =>
            {
                if (cert != null)
                {
                    CertificateThumbprint = cert.With(c => c.Thumbprint);
                    _updateCertCommands();
                }
            });
            DialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, viewModel);
        }

        public string Error
        {
            get
            {
                return _error;
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the Certificate and CertificateThumbprint columns carry a validation error.
                if (columnName == "Certificate" || columnName == "CertificateThumbprint")
                {
                    return Error;
                }
                return null;
            }
        }
    }
}
