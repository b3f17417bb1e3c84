/*
 * Lists the base's companies for the admin, either all of them or only those with one INN, and
 * opens the add-user dialog for a chosen company. The constructor subscribes to
 * CompanyUsersChangedEvent, starts the first load and registers the AddUser command. Every load
 * runs on a background task inside an admin UoW scope, keeps IsBusy true while it runs, and hands
 * its result to the bound CompanyInfos. The base class's apply and clear filter hooks copy the
 * bound INN into a private filter and reload. Adding a user creates a dialog host, navigates the
 * add-user view into it and publishes the chosen company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.Module.Events;
using LANBEREL.Admin.Module.Views;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Threading.Tasks;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Services;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Admin.Module.Views
{
    public class AccessSettingsViewModel : BaseFilterViewModel, IAccessSettingsViewModel
    {
        //------------------------------------
        public UserDialogRequest ErrorDialog { get; } = new UserDialogRequest();

        //-------------------------------------
        public UserDialogRequest InfoDialog { get; } = new UserDialogRequest();

        #region Fields

        private IEventAggregator _eventAggregator;
        private IAdminUoWService _uowService;
        private IAdminDalFacade _dalFacade;

        private readonly IWindowsIdentifyService _windowsIdentifyService;
        private readonly IApplicationSettingsService _settingsService;
        private readonly IUserManager _userManager;

        private IEnumerable<ICompanyInfoAdapter> _companyInfos;
        private bool _isBusy;
        
        private IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;

        /// <summary>
        /// The INN that LoadCompanies filters on. It is copied from SelectedInn only when a filter
        /// is applied, so editing SelectedInn alone does not change the list. Null or empty means
        /// no filter.
        /// </summary>
        private string _filterInn;

        private int _currentPageNumber;
        private int _totalItemsCount;
        private int _itemsPerPage;
        private string _selectedInn;
        #endregion

        #region Constructor

        public AccessSettingsViewModel(IRegionManager regionManager,
                                       IHostContentFactory hostFactory,
                                       IEventAggregator eventAggregator,
                                       IAdminUoWService uowService,
                                       IAdminDalFacade dalFacade,
                                       IWindowsIdentifyService windowsIdentifyService,
                                       IApplicationSettingsService settingsService,
                                       IUserManager userManager)
        {
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _windowsIdentifyService = windowsIdentifyService;
            _settingsService = settingsService;
            _userManager = userManager;

            // LoadCompanies returns at once: the list arrives later from the background task, and
            // IsBusy stays true until then. AddUserDialog is set afterwards, and the AddUser
            // command only uses it when the command runs.
            SubscribeEvents();
            LoadCompanies();
            ConfigureCommands();

            AddUserDialog = new CanCloseUserDialogRequestt();
        }

        #endregion

        #region Properties

        //----------------------------
        public string SelectedInn
        {
            get
            {
                return _selectedInn;
            }
            set
            {
                _selectedInn = value;
                RaisePropertyChanged(() => SelectedInn);
            }
        }

        //----------------------------
        public IEnumerable<ICompanyInfoAdapter> CompanyInfos
        {
            get { return _companyInfos; }
            set
            {
                _companyInfos = value;
                RaisePropertyChanged(() => CompanyInfos);
            }
        }

        //----------------------------
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);

            }
        }

        //------------------------------
        public CanCloseUserDialogRequestt AddUserDialog { get; private set; }
        
        #endregion

        #region Private methods
       
        //----------------------------
        private void ConfigureCommands()
        {
            // The command parameter is the company row the command runs for, and it is passed on
            // unchanged to AddUserDialogShow.
            Commands["AddUser"] = new DelegateCommand<ICompanyInfoAdapter>(AddUserDialogShow);
        }

        //----------------------------
        private void SubscribeEvents()
        {
            // Any change to a company's users reloads the whole list, using whatever filter is
            // currently applied.
            _eventAggregator.GetEvent<CompanyUsersChangedEvent>().Subscribe(CompanyUsersChangedEventHandler);
        }

        //----------------------------
        private void CompanyUsersChangedEventHandler(CompanyUsersChangedEvent obj)
        {
            LoadCompanies();
        }

        //------------------------------------
        private void LoadCompanies()
        {
            // Set before the task starts; the continuation clears it on both success and failure.
            IsBusy = true;

            // A default token is never signalled, so the load and its continuation always run.
            var cancellationToken = new CancellationToken();
            Task.Factory.StartNew(() =>
                                    {
                                        // ToList inside the using block reads all rows before the
                                        // scope is disposed.
                                        using (_uowService.GetScope())
                                        {
                                            IEnumerable<ICompanyInfoAdapter> adapters;
                                            // No filter applied, or the filter was cleared: every
                                            // company is listed.
                                            if (string.IsNullOrEmpty(_filterInn))
                                            {
                                                adapters = _dalFacade.Repositories.CompanyRepository.Query(
                                                    new GetAllSpecification<ICompany>()).Select(x => new CompanyInfoAdapter(x)).
                                                                     ToList();
                                            }
                                            else
                                            {
                                                // Exact match on InnString. For example, with "123"
                                                // applied as the filter, a company whose InnString
                                                // is "1234" is not listed, because a partial INN
                                                // matches nothing.
                                                adapters = _dalFacade.Repositories.CompanyRepository.Query(
                                                    new GetAllSpecification<ICompany>()).Where(t => t.InnString == _filterInn).Select(x => new CompanyInfoAdapter(x)).
                                                                     ToList();

                                            }

                                            return adapters;
                                        }
                                    }, cancellationToken).ContinueWith(t =>
                                                                            {
                                                                                // A continuation without options runs whether the
                                                                                // load succeeded or failed. On failure, Handle(e =>
                                                                                // true) marks every inner exception as handled, and
                                                                                // CompanyInfos keeps its previous list.
                                                                                if (t.IsFaulted)
                                                                                {
                                                                                    t.Exception.Handle(e => true);
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Result is read only on the path where the task did
                                                                                    // not fault. The setter raises PropertyChanged, so
                                                                                    // the bound list refreshes.
                                                                                    CompanyInfos = t.Result;
                                                                                }
                                                                                IsBusy = false;
                                                                            }, cancellationToken);

        }

        //------------------------------------
        private void AddUserDialogShow(ICompanyInfoAdapter adapter)
        {
            // Each call creates a new host, so every dialog gets its own region.
            var content = _hostFactory.CreateHost();

            // The dialog that displays the host is raised first. The navigation then fills the
            // host's region by its name, and the chosen company is published last so a view model
            // created by that navigation can receive it. A null adapter throws at adapter.Company.
            AddUserDialog.Raise(content);

            _regionManager.NavigateView<AddUserDialogView>(content.RegionName);

             _eventAggregator.GetEvent<CompanySelectedEvent>().Publish(adapter.Company);
        }

        //------------------------------------
        protected override void OnApplyFilter()
        {
            // An empty SelectedInn leaves the earlier filter in place; only OnClearFilter resets
            // it.
            if (!string.IsNullOrEmpty(SelectedInn))
            {
                _filterInn = SelectedInn;
            } 
            LoadCompanies();
        }
 
        //------------------------------------
        protected override void OnClearFilter()
        {
            // An empty string and null are treated alike by the check in LoadCompanies, so after
            // this every company is listed again.
            _filterInn = string.Empty;
            LoadCompanies();
        }

        //------------------------------------
        protected override bool IsFoldAfterAccept()
        {
            return false;
        }

        #endregion 
    }
}
