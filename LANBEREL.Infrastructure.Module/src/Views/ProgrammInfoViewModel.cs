/*
 * Backs the program information page. At construction it fills read-only text from the entry
 * assembly's product information and the settings service. It then loads and verifies the license
 * for a fixed product, derives the license state and expiry text, and registers three commands.
 * FillLicense opens serial-number entry for the installed product and refreshes the license fields
 * afterwards. ViewChangesList raises a dialog host and places the changes list view into that
 * host's region, and FollowLink opens a hyperlink's address. Navigation is always accepted, and
 * the navigated-to and navigated-from hooks do nothing.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Documents;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.License;
using LANBEREL.Infrastructure.Module.Services;
using LANBEREL.Repository;
using LANBEREL.Resources.Infrastructure;
using TORDALOR.Utility.Misc;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System.Windows.Interop;
using System.Windows;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class ProgrammInfoViewModel : BaseViewModel, IProgrammInfoViewModel
    {
        #region fields

        protected IApplicationSettingsService _settingsService;
        protected ICommandCollection _commands;
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;
        protected readonly IInfrastructureViewFactory _viewFactory;
        protected IVariableResources _varRes;

        protected License _license;
        protected Product _product;

        private bool _hasExpireDate;
        private LicenseState _licenseState;
        private string _licenseExpireDate;
        #endregion

        #region ctor
        /// <summary>
        /// Order matters: _commands and _license must exist before SetupViewModel and
        /// ConfigureCommands use them. The two dialog requests are created afterwards, which
        /// suffices because they are used only when a command executes.
        /// </summary>
        public ProgrammInfoViewModel(IApplicationSettingsService settingsService, IRegionManager regionManager, IHostContentFactory hostFactory, IInfrastructureViewFactory viewFactory, IVariableResources varRes )
        {
            _settingsService = settingsService;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _viewFactory = viewFactory;
            _varRes = varRes;

            _commands = new CommandCollection();

            // The product is fixed here; both license loads in this class use it.
            _product = Product.SPSClient4;

            _license = new License();
            
            this.SetupViewModel();
            this.ConfigureCommands();

            this.ErrorDialog = new UserDialogRequest();
            this.ChangesDialogRequest = new CanCloseUserDialogRequestt();
        }

        

        #endregion

        #region ProgrammInfo

        /// <summary>
        /// These are set once in SetupViewModel and never announced through PropertyChanged, so
        /// they hold whatever construction assigned.
        /// </summary>
        public String ProgrammName { get; private set; }

        public String ProgrammVersion { get; private set; }

        public String CompanyName { get; private set; }

        public String CompanyEmail { get; private set; }

        public String CompanyPhone { get; private set; }

        public String CompanySite { get; private set; }

        public String Copyright { get; private set; }

        public Boolean IsCERepMode { get; private set; }

        /// <summary>
        /// The three license properties notify on every assignment, even of an equal value. This
        /// lets them change after construction, when SetLicenseInfo runs again after serial-number
        /// entry.
        /// </summary>
        public LicenseState LicenseState { 
            get
            {
                return _licenseState;
            }
            set
            {
                _licenseState = value;
                RaisePropertyChanged( () => LicenseState );
            }
        }

        public String LicenseExpireDate { 
            get
            {
                return _licenseExpireDate;
            }
            set
            {
                _licenseExpireDate = value;
                RaisePropertyChanged( () => LicenseExpireDate );
            }
        }

        public Boolean HasExpireDate { 
            get
            {
                return _hasExpireDate;
            }
            set
            {
                _hasExpireDate = value;
                RaisePropertyChanged( () => HasExpireDate );
            }
        }

        #endregion

        public ICommandCollection Commands
        {
            get
            {
                return _commands;
            }
            set
            {
                _commands = value;
                RaisePropertyChanged(() => Commands);
            }
        }

        public UserDialogRequest ErrorDialog { get; set; }

        public CanCloseUserDialogRequestt ChangesDialogRequest { get; private set; }

        #region INavigatable

        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }
        

        /// <summary>
        /// Always continues immediately: nothing on this page needs confirming.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion

        #region privates

        private void SetupViewModel()
        {
            // Product data comes from the entry assembly, that is the started executable, not from
            // this module's assembly.
            var vers = new ProductInfo(Assembly.GetEntryAssembly());
            
            this.ProgrammName = vers.Name;

            var programmVersion = vers.Version.ToString();
            // The version and phone labels are set only when there is text; otherwise they stay
            // null.
            if (!String.IsNullOrEmpty(programmVersion))
                this.ProgrammVersion = String.Format("Версия: {0}", programmVersion);

            this.CompanyName = vers.Company;

            var phone = vers.CompanyPhone;
            if (!String.IsNullOrEmpty(phone))
            {
                this.CompanyPhone = String.Format("Телефон: {0}", phone);
            }

            this.CompanySite = "http://www.vendor.example";

            this.Copyright = vers.Copyright;

            this.IsCERepMode = _settingsService.GetSetting<Boolean>( "inf:IsCERepMode" );

            SetLicenseInfo();

        }

        private void SetLicenseInfo()
        {
            // Reset first, so a refresh after entering a serial number clears a previously set
            // flag.
            HasExpireDate = false;
            LicenseState = _license.LoadAndVerifyLicense(_product);
            
            // HasExpireDate stays false for an active license, and for an expired license of beta
            // or evaluation type. Any other state, or an expired license of another type, sets it.
            // Example: ExpiredLicense with Evaluation leaves false, while ExpiredLicense with any
            // other type gives true.
            if (LicenseState != LicenseState.ActiveLicense
                && (LicenseState != LicenseState.ExpiredLicense
                   || (_license.LicenseType != LicenseType.TypeBeta
                      && _license.LicenseType != LicenseType.Evaluation)))
            {
                HasExpireDate = true;

                // A DateTime.MinValue expiry is shown as a fixed text instead of a date; other
                // dates use the current culture's short date format.
                if (DateTime.MinValue == _license.ExpireDate)
                    LicenseExpireDate = "Неограничен";
                else
                    LicenseExpireDate = _license.ExpireDate.ToShortDateString();
            }
        }

        private void ConfigureCommands()
        {
            Commands["ViewChangesList"] = new DelegateCommand(this.ViewChangesList);
            Commands["FillLicense"] = new DelegateCommand(this.FillLicense);
            // FollowLink is the only command taking a parameter: the Hyperlink whose NavigateUri
            // is opened.
            Commands["FollowLink"] = new DelegateCommand<Hyperlink>(this.FolowsLink);
        }

        private void FolowsLink(Hyperlink arg)
        {
            // Starts a process with the absolute URI, leaving the shell to open it with its
            // default handler.
            Process.Start(new ProcessStartInfo(arg.NavigateUri.AbsoluteUri));
        }

        private void FillLicense()
        {
            // Reloaded here to read MSIProductCode. The returned state is ignored, because
            // SetLicenseInfo loads again after serial-number entry.
            _license.LoadAndVerifyLicense( _product );
            var productCode = _license.MSIProductCode ?? String.Empty;
            // A null code becomes empty, so a missing code and an uninstalled product both end in
            // the error dialog.
            if (!String.IsNullOrEmpty(productCode) && License.IsProductInstalled(productCode))
            {
                // The main window's handle is passed along with the product code to serial-number
                // entry.
                var currentHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
                License.EnterSerialNumber(productCode, currentHandle);
                SetLicenseInfo();
            }
            else
            {
                ErrorDialog.Raise( Text.ErrLicenseDialogInit );
            }
        }

        private void ViewChangesList()
        {
            // The host is raised through ChangesDialogRequest first, and the view is then added to
            // the region named by that host. The view is built with an empty first argument and
            // the product version from the variable resources.
            var host = _hostFactory.CreateHost();
            
            ChangesDialogRequest.Raise( host );

            var view = _viewFactory.GetChangesListView( string.Empty, _varRes.ProductVersion );

            _regionManager.AddToRegion(host.RegionName, view);
        }
        #endregion
    }
}
