/*
 * Backs a dialog that creates or edits a department. An existing IDepartment is copied into
 * bindable properties; a null one means a new entity with a fresh Guid and default values.
 * GetParams can fill the fields from a remote info service by registration number. SaveDepartment
 * writes the fields back to the entity, validates it, and saves it in a new unit-of-work scope
 * only if the registration number is unused, or unchanged in edit mode. Validation messages reach
 * the view through IDataErrorInfo backed by _errorsInfo, which Validate fills and each field
 * setter clears.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Interop;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Fsgs;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using InfoService = LANBEREL.InfoServiceProxy.InfoService;
using IText = LANBEREL.Resources.Infrastructure.Text;
namespace LANBEREL.Fsgs.Module.Views
{
    public class CreateEditDepartmentViewModel : WithCommandsViewModel, ICreateEditDepartmentViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Stored through the PackageVer setter, so it must match a PackageVersion description,
        /// compared case-insensitively.
        /// </summary>
        private const string defaultPackageVersion = "Стат:1.0";
        /// <summary>
        /// Used for new departments, and on save when WorkMode is null.
        /// </summary>
        private const int defaultWorkMode = 0;

        private IFsgsSettingsService _settingsService;
        private IWcfFactory _wcfFactory;
        private ICertificateBoxFactory _certBoxFactory;
        private IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IHostContentFactory _hostFactory;
        private readonly ICertStoreDialogFactory _certDlgFactory;
        private IRegionManager _regionManager;

        public CreateEditDepartmentViewModel(Action commitChangesAction, IDepartment department, ICertificateBoxFactory certBoxFactory,
        IFsgsSettingsService settingsService, IFsgsDalFacade dalFacade, IFsgsUoWService uowService,
        IHostContentFactory hostFactory, ICertStoreDialogFactory certDlgFactory, IRegionManager regionManager, IViewModelErrorsInfo errorsInfo, IWcfFactory wcfFactory)
        {
            ErrorDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            _hostFactory = hostFactory;
            _commitChangesAction = commitChangesAction;
            _department = department;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _settingsService = settingsService;
            _certBoxFactory = certBoxFactory;
            _certDlgFactory = certDlgFactory;
            _regionManager = regionManager;
            _errorsInfo = errorsInfo;
            _wcfFactory = wcfFactory;
            // Must exist before SetupViewModel runs, because edit mode adds to this field
            // directly.
            _certificates = new ObservableCollection<X509Certificate2>();

            ConfigureCommands();
            // Runs last because it reads _department and the factories assigned above.
            SetupViewModel(_department);
        }

        public UserDialogRequest ErrorDialog { get; set; }
        public CanCloseUserDialogRequestt DialogRequest { get; set; }
        public UserDialogRequest InfoDialog { get; set; }

        private bool _canClose;

        /// <summary>
        /// Set to true by CloseView and after a successful save; the setter raises change
        /// notification so the bound view can react.
        /// </summary>
        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            private set
            {
                _canClose = value;
                this.RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        private string _regNum;

        public string RegNum
        {
            get
            {
                return _regNum;
            }
            set
            {
                _regNum = value;
                // ClearErrorFor drops any stored validation message for this property and raises
                // PropertyChanged, so editing a field hides its error until the next Validate.
                ClearErrorFor(() => RegNum);
            }
        }

        private string _name;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                ClearErrorFor(() => Name);
            }
        }

        private string _email;

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                ClearErrorFor(() => Email);
            }
        }

        private short? _timeZone;

        public short? TimeZone
        {
            get
            {
                return _timeZone;
            }
            set
            {
                _timeZone = value;
                this.RaisePropertyChanged(() => TimeZone);
            }
        }

        private PackageVersion _packageVersion;

        /// <summary>
        /// Exposes the enum as its description text; the setter parses a description back, so
        /// defaults, loaded values and server values all pass through this string form.
        /// </summary>
        public string PackageVer
        {
            get
            {
                return _packageVersion.ToDescription();
            }
            set
            {
                _packageVersion = value.FromDescription<PackageVersion>(StringComparison.OrdinalIgnoreCase);
                this.RaisePropertyChanged(() => PackageVer);
            }
        }

        private int? _workMode;

        public int? WorkMode
        {
            get
            {
                return _workMode;
            }
            set
            {
                _workMode = value;
                this.RaisePropertyChanged(() => WorkMode);
            }
        }

        private bool _isFocused;
        public bool IsTextBoxFocused
        {
            get
            {
                return _isFocused;
            }
            set
            {
                _isFocused = value;
                RaisePropertyChanged((() => IsTextBoxFocused));
            }
        }

        private Action _commitChangesAction;
        private ObservableCollection<X509Certificate2> _certificates;
        public ObservableCollection<X509Certificate2> Certificates
        {
            get
            {
                return _certificates;
            }
            set
            {
                // The assigned sequence is converted with ToObservableCollection before it is
                // stored and announced.
                _certificates = value.ToObservableCollection();
                this.RaisePropertyChanged(() => Certificates);
            }
        }

        /// <summary>
        /// Assigned only in create mode; in edit mode it stays null.
        /// </summary>
        public ICertificateBoxViewModel FsgsCertificateBox
        {
            get; private set;
        }

        private void CloseView()
        {
            CanCloseDialog = true;
        }

        private IDepartment _department;
        private InfoService.PFRInfo serverInfo;

        private string _errors;

        public string Errors
        {
            get
            {
                return _errors;
            }
            set
            {
                _errors = value;
                this.RaisePropertyChanged(() => Errors);
            }
        }

        private void ConfigureCommands()
        {
            // Each key is the name under which the inherited _commands table exposes the command;
            // the two certificate commands take the certificate as their parameter.
            _commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseView));
            _commands["GetParamsCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(GetParams));
            _commands["SaveCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SaveDepartment));
            _commands["AddCert"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(AddCert));
            _commands["RemoveCerts"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<X509Certificate2>((cert) => RemoveCerts(cert)));
            _commands["DisplayCertProperties"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<X509Certificate2>(cert => DisplayCertProperties(cert)));
        }

        private void RemoveCerts(X509Certificate2 cert)
        {
            Certificates.Remove(cert);
        }

        private void SetupViewModel(IDepartment department)
        {
            // A null department selects create mode; otherwise the dialog edits the given one.
            if (department != null)
            {
                // Kept so SaveDepartment can let an edited department keep its own number past the
                // duplicate check.
                _originalRegNumber = _department.RegNumber;
                _isEditMode = true;

                foreach (var cert in department.Certificates)
                {
                    // Entries with no certificate are skipped.
                    if (cert.Certificate != null)
                    {
                        _certificates.Add(cert.Certificate);
                    }
                }
                // Adding to the backing field bypasses the Certificates setter, so the change is
                // raised here.
                this.RaisePropertyChanged(() => Certificates);

                Name = _department.Name;
                RegNum = _department.RegNumber;
                Email = _department.Email;
                TimeZone = _department.TimeZone;
                PackageVer = _department.PackageVersion.ToDescription();
                // Requires a stored WorkMode; calling Value on a null nullable throws
                // InvalidOperationException.
                WorkMode = _department.WorkMode.Value;
            }
            else
            {
                _isEditMode = false;

                FsgsCertificateBox = _certBoxFactory.CreateCertificateBox(string.Empty, StoreType.Public);

                // The new entity comes from the repository and gets a fresh Guid; package version
                // and work mode take the defaults.
                _department = _dalFacade.Repositories.DepartmentRepository.CreateNew().Done();
                _department.Identifier = Guid.NewGuid();
                PackageVer = defaultPackageVersion;
                WorkMode = defaultWorkMode;
                Certificates = new ObservableCollection<X509Certificate2>(_department.Certificates.Select(c => c.Certificate));
            }
        }

        private void DisplayCertProperties(X509Certificate2 cert)
        {
            // The main window's handle becomes the owner of the certificate dialog, so
            // Application.Current.MainWindow must be set.
            IntPtr handle = new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle;
            X509Certificate2UI.DisplayCertificate(cert, handle);
        }

        private void GetParams()
        {
            // A null number returns without contacting the server; an empty string is not checked
            // here.
            if (RegNum == null)
            {
                return;
            }

            var serverHost = _settingsService.GetSetting<string>("fsgs:FsgsServerHost");
            var serverPort = _settingsService.GetSetting<int>("fsgs:FsgsServerPort");

            // The using block disposes the proxy on every exit, including the early return after a
            // connection error.
            using (var infoProxy = _wcfFactory.CreateInfoServiceProxy(serverHost, serverPort,
                    _settingsService.ServerAlternativeHost, _settingsService.ServerAlternativePort))
            {
                // Opening happens inside the try block, so failures while opening are caught
                // by the EndpointNotFoundException handler.
                try
                {
                    infoProxy.Proxy.Open();
                    serverInfo = infoProxy.Proxy.GetFsgsInfo(RegNum);
                }
                catch (EndpointNotFoundException)
                {
                    ErrorDialog.Raise(string.Format(Text.Update_ConnectionFailed, serverHost));
                    return;
                }

                // A null reply means the server knows no department with this number.
                if (serverInfo != null)
                {
                    // Name is filled with the registration number, not with a value from the
                    // reply.
                    Name = RegNum;
                    Email = serverInfo.Email;
                    TimeZone = serverInfo.TimeZone;
                    // The numeric value is cast to the enum and turned into its description, which
                    // the PackageVer setter parses back.
                    PackageVersion packageVer = (PackageVersion)serverInfo.PackageVersion;
                    PackageVer = packageVer.ToDescription();
                    WorkMode = serverInfo.Flags;
                    // The current list is replaced only when the server sends at least one
                    // certificate; an empty array keeps what is already there.
                    if (serverInfo.Certificates.Length > 0)
                    {
                        Certificates.Clear();
                        for (int i = 0; i < serverInfo.Certificates.Length; i++)
                        {
                            X509Certificate2 cert = new X509Certificate2(serverInfo.Certificates[i]);
                            // Each certificate is installed through InstallToAll under the store
                            // name "AddressBook" before it is listed.
                            cert.InstallToAll("AddressBook");
                            Certificates.Add(cert);
                        }
                    }
                }
                else
                {
                    ErrorDialog.Raise(string.Format(Text.Update_FsgsDepartmentNotFound, RegNum));
                }
            }
        }

        private void SaveDepartment()
        {
            // Values are copied into the entity first because Validate checks the entity, not
            // these properties; the entity keeps them even if validation fails.
            _department.Name = this.Name;
            _department.Email = this.Email;
            _department.PackageVersion = _packageVersion;
            // A null WorkMode is saved as defaultWorkMode, that is 0.
            if (WorkMode.HasValue)
            {
                _department.WorkMode = this.WorkMode;
            }
            else
            {
                _department.WorkMode = defaultWorkMode;
            }
            _department.TimeZone = this.TimeZone;
            _department.RegNumber = this.RegNum;

            // Example: editing a department numbered 123 and saving it as 123 gives true, skipping
            // the duplicate check; changing it to 456 gives false, so no existing 456 may be
            // found.
            bool keepsRegNumber = _isEditMode && _originalRegNumber == _department.RegNumber;

            // The certificate list is rebuilt before validation so the certificate count check
            // sees the current selection.
            _department.ClearCertificates();
            foreach (var cert in Certificates)
            {
                _department.AddCertificate(cert);
            }

            if (Validate())
            {
                Errors = "";
                using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    FsgsDepartmentQueryParam param = new FsgsDepartmentQueryParam();
                    param.RegNumber = _department.RegNumber;
                    // Saving is allowed when no department has this number, or when an edited
                    // department keeps its own number.
                    if (_dalFacade.Repositories.DepartmentRepository.Query(param).FirstOrDefault() == null || keepsRegNumber)
                    {
                        _dalFacade.Repositories.DepartmentRepository.Save(_department);
                        scope.Commit();
                    }
                    else
                    {
                        // On a duplicate the method returns without committing the scope and
                        // without calling the commit callback, leaving the dialog open.
                        InfoDialog.Raise(string.Format(Text.FsgsDepartmentExists, _department.RegNumber));
                        return;
                    }
                }
                // After a successful save the callback runs and the dialog is allowed to close.
                _commitChangesAction();
                CanCloseDialog = true;
            }
            else
            {
                // On failed validation the callback still runs, but CanCloseDialog is not set, so
                // the dialog stays open.
                _commitChangesAction();
            }
        }

        /// <summary>
        /// Maps the first validation message for RegNum and Name into _errorsInfo, and a fixed
        /// message for Email. Returns true only when those three fields have no errors and at least
        /// one certificate is attached. Errors on other entity properties change only the Errors
        /// text, not the result.
        /// </summary>
        private bool Validate()
        {
            bool hasErrorsNum = false;
            bool hasErrorsEmail = false;
            bool hasErrorsName = false;

            var result = Validation.Validate(_department);
            if (!result.IsValid)
            {
                hasErrorsNum = result.GetValidationResultsFor(() => _department.RegNumber).Any();
                if (hasErrorsNum)
                {
                    _errorsInfo[() => RegNum] = result.GetValidationResultsFor(() => _department.RegNumber).FirstOrDefault().Message;
                }

                hasErrorsEmail = result.GetValidationResultsFor(() => _department.Email).Any();
                if (hasErrorsEmail)
                {
                    _errorsInfo[() => Email] = IText.WrongEmail;
                }

                hasErrorsName = result.GetValidationResultsFor(() => _department.Name).Any();
                if (hasErrorsName)
                {
                    _errorsInfo[() => Name] = result.GetValidationResultsFor(() => _department.Name).FirstOrDefault().Message;
                }
            }

            // Raised so the view re-reads the IDataErrorInfo indexer for each field.
            RaisePropertyChanged(() => RegNum);
            RaisePropertyChanged(() => Email);
            RaisePropertyChanged(() => Name);

            // Any validation result gives the first message; with none, an empty certificate list
            // gives the second; otherwise the text is cleared.
            Errors = (result.Count() != 0) ? "Корректно заполните необходимые поля" :
                (_department.Certificates.Count() < 1) ? "Выберите хотя бы один сертификат" : "";

            return (!hasErrorsNum && !hasErrorsEmail && !hasErrorsName && _department.Certificates.Count() > 0);
        }

        private void AddCert()
        {
            // DialogRequest is raised with the host before the certificate dialog is added to the
            // region named by that host.
            var newWrap = _hostFactory.CreateHost();
            var host = _certDlgFactory.Create(StoreType.Public, (cert) =>
            {
                // A null pick or a certificate already in the list is ignored.
                if (cert != null && !Certificates.Contains(cert))
                {
                    Certificates.Add(cert);
                }
            });
            DialogRequest.Raise(newWrap);
            _regionManager.AddToRegion(newWrap.RegionName, host);
        }

        #region Implementation ICreateEditDepartmentViewModel

        /// <summary>
        /// Both IDataErrorInfo members delegate to _errorsInfo.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        private void ClearErrorFor(Expression<Func<object>> expression)
        {
            _errorsInfo.ClearDataFor(expression);
            this.RaisePropertyChanged(expression);
        }

        #endregion

        /// <summary>
        /// Holds per-property messages written by Validate and cleared by ClearErrorFor.
        /// </summary>
        private IViewModelErrorsInfo _errorsInfo;
        private bool _isEditMode;
        /// <summary>
        /// Null in create mode; in edit mode, the number the department had when it was loaded.
        /// </summary>
        private string _originalRegNumber;
    }
}
