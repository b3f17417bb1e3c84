/*
 * Backs a certificate picker dialog. It loads X509 certificates from the personal store (those
 * with a private key) and/or the address book through ICertificateStoreService, wraps each one in
 * a CertStoreAdapter row, and exposes the rows for binding with text filtering and column sorting.
 * The shared state is the raw certificate sequence in _primaryCertificates: GetStoreFrom rebuilds
 * it, each sort setter reorders it, and every result is projected to rows and assigned to
 * CertificateInfoStore, whose getter applies the current filter on each read. Commands cancel,
 * select, show properties, clear the filter and install a certificate, either from a .cer or .p7b
 * file into the address book or through a key carrier view hosted in a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Crypto.Extensions;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// The dialog outcome is read from CanCloseDialog together with SelectedCertificate: Cancel
    /// closes with a null selection, while SelectCertificate closes and keeps the chosen row.
    /// </summary>
    public class CertificateStoreViewModel : BaseViewModel, ICertificateStoreViewModel
    {
        private ICertificateStoreService _certStoreSrv;
        private IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;
        protected ILoggerFacade _logger;
        private ICommandCollection _commands;
        private bool _canClose;
        private StoreType _storeType;
        private string _filterKey;
        /// <summary>
        /// Holds the filter text exactly as the user typed it, for binding back to the view,
        /// whereas _filterKey holds the trimmed, lower-cased form that is actually matched.
        /// </summary>
        protected string _filter;
        private bool _showValidCertificates;
        private CertStoreAdapter _certificate;
        private IEnumerable<CertStoreAdapter> _certificateInfoStore;
        /// <summary>
        /// Certificates in their current display order, kept separately from the adapter rows so
        /// that each sort can reorder the source and project it again.
        /// </summary>
        protected IEnumerable<X509Certificate2> _primaryCertificates;
        private bool _showSerialNumber;
        private bool _showThumbprint;
        /// <summary>
        /// Set by ConfigureCommands; the SelectedCertificate setter invokes it, so no selection may
        /// be assigned before the commands are configured.
        /// </summary>
        private Action _updateCertCommands;

        /// <summary>
        /// Each sort flag means ascending when true and descending when false; setting a flag
        /// re-sorts even if its value has not changed.
        /// </summary>
        protected bool _isSortBySubject;
        protected bool _isSortByIssuer;
        protected bool _isSortBySerial;
        protected bool _isSortByStamp;
        protected bool _isSortByDateFrom;
        protected bool _isSortByDateTo;

        public CertificateStoreViewModel(
            ICertificateStoreService certStoreSrv,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            StoreType storeType,
            ILoggerFacade logger,
            bool showSerialNumber = false,
            bool showThumbprint = true
            )
        {
            _certStoreSrv = certStoreSrv;
            _hostFactory = hostFactory;
            _regionManager = regionManager;

            _commands = new CommandCollection();

            _logger = logger;

            // Must run before SetupViewModel and ConfigureCommands: the setter loads
            // _primaryCertificates, which the initial sort reorders, and ConfigureCommands reads
            // _storeType to decide which install command to create.
            StoreType = storeType;

            _showSerialNumber = showSerialNumber;
            _showThumbprint = showThumbprint;

            ErrorDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            YesNoDialog = new UserDialogRequest();
            KeyCarrierDialog = new CanCloseUserDialogRequestt();

            SetupViewModel();
            ConfigureCommands();
        }

        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest YesNoDialog { get; private set; }
        public CanCloseUserDialogRequestt KeyCarrierDialog { get; private set; }

        public ICommandCollection Commands
        {
            get { return _commands; }

            set
            {
                _commands = value;
                RaisePropertyChanged(() => Commands);
            }
        }

        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public StoreType StoreType
        {
            get { return _storeType; }
            // Reloads the rows only when the type actually changes, and also notifies
            // NeedPrivateKey because that value is derived from the store type.
            set
            {
                if (_storeType == value)
                    return;

                _storeType = value;

                CertificateInfoStore = GetStoreFrom(_storeType);

                RaisePropertyChanged(() => StoreType);
                RaisePropertyChanged(() => NeedPrivateKey);
            }
        }

        public bool NeedPrivateKey
        {
            get
            {
                // True only for exactly Private; a value that also carries the Public flag yields
                // false.
                return _storeType == StoreType.Private;
            }
        }

        public CertStoreAdapter SelectedCertificate
        {
            get { return _certificate; }
            set
            {
                _certificate = value;
                // Re-queries CanExecute of SelectCertificate and ViewProperties, which depend on
                // whether a row is selected.
                _updateCertCommands();
                RaisePropertyChanged(() => SelectedCertificate);
            }
        }

        /// <summary>
        /// Write-only switch; every assignment reloads the store, passing the flag on to
        /// LoadFromStore as ValidCertificates.
        /// </summary>
        public bool ShowValidCertificates
        {
            set
            {
                _showValidCertificates = value;
                CertificateInfoStore = GetStoreFrom(_storeType);
            }
        }

        public IEnumerable<CertStoreAdapter> CertificateInfoStore
        {
            // Filtering happens on each read, so a filter change only needs to raise a change
            // notification for the bound list to refresh; the unfiltered rows stay in
            // _certificateInfoStore.
            get
            {
                if (string.IsNullOrEmpty(_filterKey))
                    return _certificateInfoStore;
                else
                    return Filtrate(_certificateInfoStore, _filterKey);
            }

            private set
            {
                _certificateInfoStore = value;
                RaisePropertyChanged(() => CertificateInfoStore);
            }
        }

        public string FilterKey
        {
            get
            {
                return _filter;
            }

            set
            {
                // For example, "  ABC " is stored in _filterKey as "abc", while _filter keeps the
                // untrimmed text. A value that is empty after trimming clears the filter, but only
                // if one was set.
                string filterKeyTemp = value.Trim();

                if (filterKeyTemp == string.Empty && !string.IsNullOrEmpty(_filterKey))
                {
                    _filterKey = null;
                    RaisePropertyChanged(() => CertificateInfoStore);
                }
                if (filterKeyTemp != string.Empty && _filterKey != filterKeyTemp)
                {
                    _filterKey = filterKeyTemp.ToLower();
                    RaisePropertyChanged(() => CertificateInfoStore);
                }

                // The setter never raises FilterKey itself, which is why the ClearFilter command
                // notifies it explicitly.
                _filter = value;
            }
        }

        public bool ShowSerialNumber
        {
            get { return _showSerialNumber; }
            set
            {
                if (_showSerialNumber != value)
                {
                    _showSerialNumber = value;
                    RaisePropertyChanged(() => ShowSerialNumber);
                }
            }
        }

        public bool ShowThumbprint
        {
            get { return _showThumbprint; }
            set
            {
                if (_showThumbprint != value)
                {
                    _showThumbprint = value;
                    RaisePropertyChanged(() => ShowThumbprint);
                }
            }
        }

        public bool IsSortBySubject
        {
            get
            {
                return _isSortBySubject;
            }

            set
            {
                _isSortBySubject = value;
                // Assigning the re-sorted rows raises CertificateInfoStore, so the view re-reads
                // the list in the new order with the current filter still applied.
                CertificateInfoStore = SortBySubject();
                RaisePropertyChanged(() => IsSortBySubject);
            }
        }

        public bool IsSortByIssuer
        {
            get
            {
                return _isSortByIssuer;
            }

            set
            {
                _isSortByIssuer = value;
                CertificateInfoStore = SortByIssuer();
                RaisePropertyChanged(() => IsSortByIssuer);
            }
        }

        public bool IsSortBySerial
        {
            get
            {
                return _isSortBySerial;
            }

            set
            {
                _isSortBySerial = value;
                CertificateInfoStore = SortBySerial();
                RaisePropertyChanged(() => IsSortBySerial);
            }
        }

        public bool IsSortByStamp
        {
            get { return _isSortByStamp; }
            set
            {
                _isSortByStamp = value;
                CertificateInfoStore = SortByStamp();
                RaisePropertyChanged(() => IsSortByStamp);
            }
        }

        public bool IsSortByDateFrom
        {
            get { return _isSortByDateFrom; }
            set
            {
                _isSortByDateFrom = value;
                CertificateInfoStore = SortByDateFrom();
                RaisePropertyChanged(() => IsSortByDateFrom);
            }
        }

        public bool IsSortByDateTo
        {
            get { return _isSortByDateTo; }
            set
            {
                _isSortByDateTo = value;
                CertificateInfoStore = SortByDateTo();
                RaisePropertyChanged(() => IsSortByDateTo);
            }
        }

        private IEnumerable<CertStoreAdapter> SortBySubject()
        {
            // OrderBy is a stable sort, so certificates whose names compare equal keep the order
            // left by the previous sort, letting earlier sorts act as tie-breakers.
            _primaryCertificates = _isSortBySubject ? _primaryCertificates.OrderBy(c => Helper.GetFioFromNameComponent(c.Subject))
                                                    : _primaryCertificates.OrderByDescending(c => Helper.GetFioFromNameComponent(c.Subject));
            // Rows are built lazily, so every enumeration of the result creates new
            // CertStoreAdapter objects.
            return _primaryCertificates.Select(x => CreateRow(x));
        }

        private IEnumerable<CertStoreAdapter> SortByIssuer()
        {
            _primaryCertificates = _isSortByIssuer ? _primaryCertificates.OrderBy(c => Helper.GetFioFromNameComponent(c.Issuer))
                                                   : _primaryCertificates.OrderByDescending(c => Helper.GetFioFromNameComponent(c.Issuer));
            return _primaryCertificates.Select(x => CreateRow(x));
        }

        private IEnumerable<CertStoreAdapter> SortBySerial()
        {
            if (_isSortBySerial)
            {
                // The comparison is ordinal on the serial number string, not numeric.
                _primaryCertificates = _primaryCertificates.OrderBy(c => c.SerialNumber);
            }
            else
            {
                _primaryCertificates = _primaryCertificates.OrderByDescending(c => c.SerialNumber);
            }

            return _primaryCertificates.Select(x => CreateRow(x));
        }

        private IEnumerable<CertStoreAdapter> SortByStamp()
        {
            if (_isSortByStamp)
            {
                _primaryCertificates = _primaryCertificates.OrderBy(c => c.Thumbprint);
            }
            else
            {
                // The thumbprint is compared as a string, just as the serial number is.
                _primaryCertificates = _primaryCertificates.OrderByDescending(c => c.Thumbprint);               
            }

            return _primaryCertificates.Select(x => CreateRow(x));
        }

        private IEnumerable<CertStoreAdapter> SortByDateFrom()
        {
            if (_isSortByDateFrom)
            {
                // NotBefore and NotAfter compare as DateTime values, so this order is
                // chronological rather than textual.
                _primaryCertificates = _primaryCertificates.OrderBy(c => c.NotBefore);
            }
            else
            {
                _primaryCertificates = _primaryCertificates.OrderByDescending(c => c.NotBefore);
            }

            return _primaryCertificates.Select(x => CreateRow(x));
        }

        private IEnumerable<CertStoreAdapter> SortByDateTo()
        {
            if (_isSortByDateTo)
            {
                _primaryCertificates = _primaryCertificates.OrderBy(c => c.NotAfter);
            }
            else
            {
                _primaryCertificates = _primaryCertificates.OrderByDescending(c => c.NotAfter);
            }

            return _primaryCertificates.Select(x => CreateRow(x));
        }

        private void SetupViewModel()
        {
            // Gives the list its initial order, NotBefore descending (the most recently issued
            // first). This relies on StoreType having already loaded _primaryCertificates.
            IsSortByDateFrom = false;
        }

        private void ConfigureCommands()
        {
            // Clears the selection before closing, so the caller can treat a null
            // SelectedCertificate as a cancellation.
            _commands["Cancel"] = new DelegateCommand(() =>
                {
                    SelectedCertificate = null;
                    CanCloseDialog = true;
                });

            // Only a store type exactly equal to Private or Public gets an InstallCertificate
            // command; any other value gets none.
            if (_storeType == StoreType.Private)
            {
                _commands["InstallCertificate"] = new DelegateCommand(() =>
                    {
                        // Private certificates are not read from a file here; a key carrier view
                        // is opened instead, and the list is reloaded when that host reports a
                        // property change.
                        HandleUserDialogShow(ViewNames.KeyCarrierView);
                    });
            }

            if (_storeType == StoreType.Public)
            {
                _commands["InstallCertificate"] = new DelegateCommand(() =>
                {
                    OpenFileDialog fileDialog = new OpenFileDialog
                    {
                        Title = Text.AddCertificate,
                        CheckFileExists = true,
                        CheckPathExists = true,
                        Multiselect = false,
                        Filter = Text.FileDialogCertificateFilter
                    };
                    
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        InstallCertificateFromFile(fileDialog.FileName, cert =>
                            {
                                X509Store store = null;

                                try
                                {
                                    // Public certificates always go into the AddressBook store, at
                                    // the store location taken from the crypto library's settings,
                                    // which is also where GetStoreFrom reads them.
                                    store = new X509Store(StoreName.AddressBook, TORDALOR.Crypto.Properties.Settings.Default.StoreLocation);
                                    store.Open(OpenFlags.ReadWrite);
                                    store.Add(cert);
                                    store.Close();

                                    InfoDialog.Raise(String.Format(Text.CertificateInstallFromFileSuccess, Helper.GetFioFromNameComponent(cert.Subject), fileDialog.FileName));
                                }
                                catch (CryptographicException)
                                {
                                    ErrorDialog.Raise(String.Format(Text.CertificateFromFileCryptographicError, fileDialog.FileName));
                                }
                                catch (Exception ex)
                                {
                                    ErrorDialog.Raise(String.Format(Text.CertificateFromFileError, fileDialog.FileName, ex.Message));
                                }

                                if (store != null)
                                    store.Close();

                                // Reloads whether or not the add succeeded, so a newly installed
                                // certificate appears in the list.
                                CertificateInfoStore = GetStoreFrom(_storeType);
                            });
                    }
                });
            }

            // Enabled only while a row is selected; _updateCertCommands refreshes this state
            // whenever the selection changes.
            DelegateCommand viewPropertiesCommand = new DelegateCommand(
                () => SelectedCertificate.AdaptedItem.ShowProperties(),
                () => SelectedCertificate != null
                );

            _commands["ViewProperties"] = viewPropertiesCommand;

            DelegateCommand selectCertCommand = new DelegateCommand(
                () => CanCloseDialog = true,
                () => SelectedCertificate != null
                );

            _commands["SelectCertificate"] = selectCertCommand;

            _updateCertCommands = () =>
            {
                selectCertCommand.RaiseCanExecuteChanged();
                viewPropertiesCommand.RaiseCanExecuteChanged();
            };

            _commands["ClearFilter"] = new DelegateCommand(() =>
            {
                FilterKey = "";
                RaisePropertyChanged(() => FilterKey);
            });
        }

        private IEnumerable<CertStoreAdapter> Filtrate(IEnumerable<CertStoreAdapter> rows, string key)
        {
            // The pattern has no anchors, so any key that contains at least one digit enables the
            // comparison against the string from Helper.GetInnFromCertificate; for example, both
            // "123" and "ab1" enable it.
            bool isInnFilter = Regex.IsMatch(key, @"\s*[0-9]{1,12}\s*", RegexOptions.IgnoreCase);

            return rows.Where(row =>
            {
                var cert = row.AdaptedItem;
                string subjectName = row.SubjectFullName, issuerName = row.IssuerFullName, innStr = null;
                // A certificate whose value cannot be extracted is logged and still takes part in
                // the other comparisons, with innStr left null.
                try
                {
                    innStr = Helper.GetInnFromCertificate(cert);
                }
                catch (Exception ex)
                {
                    string errorMessage = subjectName + ": " + ex.Message;
                    _logger.Log(string.Format(Text.CertificateFilterError, errorMessage), Category.Exception, Priority.Low);
                }

                // A row matches if the key appears in any field. The key is already lower-case, so
                // each text field is lowered before the comparison. The dates are formatted as
                // dd.MM.yyyy, so typing ".03." matches certificates that become valid or expire in
                // March.
                return (isInnFilter && innStr != null) && innStr.Contains(key)
                || (cert.SerialNumber.ToLower().Contains(key))
                || (cert.Thumbprint.ToLower().Contains(key))
                || (cert.NotBefore.ToString("dd.MM.yyyy").Contains(key))
                || (cert.NotAfter.ToString("dd.MM.yyyy").Contains(key))
                || (subjectName.ToLower().Contains(key))
                || (issuerName.ToLower().Contains(key));

            });
        }

        private void HandleUserDialogShow(string viewName)
        {
            // Each call creates a new host. Its PropertyChanged is wired to
            // KeyCarrierDialogClosed, and the key carrier view is then navigated into the region
            // the host names.
            var modalContent = _hostFactory.CreateHost();

            KeyCarrierDialog.Raise(modalContent);
            modalContent.PropertyChanged += KeyCarrierDialogClosed;

            _regionManager.RequestNavigate(modalContent.RegionName, viewName);
        }

        private void InstallCertificateFromFile(string FileName, Action<X509Certificate2> saveToStoreAction)
        {
            try
            {
            // Only .cer and .p7b are recognised; a file with any other extension is ignored
            // without a message.
            switch (Path.GetExtension(FileName).ToLower())
            {
                case ".cer":
                    X509Certificate2 cert = new X509Certificate2(FileName);
                    UseCertificateIfNotActive(cert, saveToStoreAction);
                    break;
                case ".p7b":
                    byte[] p7bBinary = File.ReadAllBytes(FileName);
                    // SignedCms is built around the file's bytes, and Decode then parses them as a
                    // PKCS#7 message; only the embedded certificate collection is used.
                    ContentInfo binaryContent = new ContentInfo(p7bBinary);
                    SignedCms p7b = new SignedCms(binaryContent);

                    p7b.Decode(p7bBinary);

                    foreach (var certInPackage in p7b.Certificates)
                    {
                        // Each certificate in the package is checked and saved on its own, so a
                        // package can raise several prompts, and each save triggers its own list
                        // reload.
                        UseCertificateIfNotActive(certInPackage, saveToStoreAction);
                    }

                    break;
            }
            }
            catch (Exception ex)
            {
                // A file that cannot be read or decoded is reported as holding no valid
                // certificates.
                ErrorDialog.Raise(String.Format(Text.CertificateFromFileError, FileName, ex.Message));
            }
        }

        /// <summary>
        /// Compares against local time, as do the X509Certificate2 validity dates. A certificate
        /// that is not yet valid or already expired is saved only if the user confirms the prompt.
        /// A currently valid one is saved at once.
        /// </summary>
        private void UseCertificateIfNotActive(X509Certificate2 Certificate, Action<X509Certificate2> saveToStoreAction)
        {
            if (Certificate.NotBefore > DateTime.Now)
            {
                YesNoDialog.Raise(
                     String.Format(Text.CertificateNotBeforeError,
                     Helper.GetFioFromNameComponent(Certificate.Subject),
                     Certificate.NotBefore.ToString("dd.MM.yyyy")),
                     CommandInfo.GetInfo("utility:OKCommand", () =>
                     {
                         saveToStoreAction(Certificate);
                     }));
            }
            else if (Certificate.NotAfter < DateTime.Now)
            {
                YesNoDialog.Raise(
                     String.Format(Text.CertificateNotAfterError,
                     Helper.GetFioFromNameComponent(Certificate.Subject),
                     Certificate.NotAfter.ToString("dd.MM.yyyy")),
                     CommandInfo.GetInfo("utility:OKCommand", () =>
                     {
                         saveToStoreAction(Certificate);
                     }
                     ));
            }
            else
            {
                saveToStoreAction(Certificate);
            }
        }

        private IEnumerable<CertStoreAdapter> GetStoreFrom(StoreType storeType)
        {
            // Starts empty so that a store type with neither flag produces an empty list rather
            // than the previous contents.
            _primaryCertificates = Enumerable.Empty<X509Certificate2>();

            // Tested as bit flags against the current StoreType, so a value that carries both
            // Private and Public concatenates both stores, personal certificates first.
            if ((StoreType & StoreType.Private) == StoreType.Private)
            {
                _primaryCertificates = _primaryCertificates.Concat(_certStoreSrv.LoadFromStore(StoreName.My, PrivateKeyRequired: true, ValidCertificates: _showValidCertificates));
            }
            if ((StoreType & StoreType.Public) == StoreType.Public)
            {
                _primaryCertificates = _primaryCertificates.Concat(_certStoreSrv.LoadFromStore(StoreName.AddressBook, PrivateKeyRequired: false, ValidCertificates: _showValidCertificates));
            }

            return _primaryCertificates.Select(x => CreateRow(x));
        }

        private CertStoreAdapter CreateRow(X509Certificate2 x)
        {
            return new CertStoreAdapter(x);
        }

        /// <summary>
        /// Runs on any property change of the key carrier host, not only on closing, and each time
        /// reloads the whole store.
        /// </summary>
        private void KeyCarrierDialogClosed(object sender, PropertyChangedEventArgs e)
        {
            CertificateInfoStore = GetStoreFrom(_storeType);
        }
    }
}
