/*
 * Backs the contractor edit form: it exposes the contractor's legal details, addresses, contacts,
 * requisites, representatives and group as bindable properties, and reports validation messages
 * through IDataErrorInfo. Each sub-editor is opened by raising a dialog request with a freshly
 * created host and then adding a configured view part to that host's region; the parts write their
 * results back through callbacks. An abonent code can be looked up by INN through the event
 * aggregator, and choosing a server entry fills the code, names, KPP and OGRN, while a prefix
 * lookup in the OED dictionary yields the operator. Saving validates on the calling thread, then
 * on a background task checks inner contractors against the server and hands the contractor to
 * SaveAction. Callers must set SaveAction and UpdateAbonentIdentifierActions before assigning
 * Contractor, and must call SetupObserver before cancel or save can run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.Module.Helpers;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.GetInnServiceProxy.Utils;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Repository;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.WpfFormEngine.VOC;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Commands are stored by name in the inherited _commands map, and IsBusy and RunBusy come from
    /// the base class; no command field is declared here.
    /// </summary>
    internal class ContractorEditViewModel : DelayBusyViewModel, IContractorEditViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;

        private readonly IHostContentFactory _hostFactory;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private readonly IShellExecuteHelper _externalHelper;
        private readonly IContractorPartBuilder _partBuilder;
        private readonly IDictionaryViewModelFactory _dictionaryViewModelFactory;

        private readonly IOgrnFactory _ogrnFactory;
        private readonly IInnFactory _innFactory;

        private readonly IEdoActivitiesSet _activities;

        private readonly ILoggerFacade _logger;

        private readonly IDictionaryFabric _dicFabric;

        private readonly IDispatcherService _dispatcherService;

        private readonly IApplicationSettingsService _appSettings;
        private readonly IApplicationDataState _appState;

        /// <summary>
        /// Stays null until SetupObserver runs; CancelHandler reads HasChanges and a successful
        /// save calls Reset on it.
        /// </summary>
        private PropertyChangeObserver _changeObserver;

        /// <summary>
        /// Read by the CanExecute delegates of Save and SaveAndClose, so view mode disables both.
        /// </summary>
        private bool _isViewMode;

        private bool _canCloseDialog;
        private IEnumerable<IRepresentative> _representatives;
        private IContractingParty _contractorField;

        private IContractorViewsPartFactory _viewPartsFactory;

        private ObservableCollection<IContractorGroup> _groups;

        private readonly ICounterAgentWcfService _contractorsWcfService;
        /// <summary>
        /// Holds the last non-null server entry picked by the user or auto-selected when a search
        /// returns exactly one result.
        /// </summary>
        private EdoAbonentInfo _selectedContractorFromServer;
        private IEnumerable<EdoAbonentInfo> _contractorsFromServer;
        private string _operator;
        private string _newContractorCode;
        /// <summary>
        /// Pairs of OED dictionary key and its "Specification" value, built once in
        /// ConfigureViewModel and scanned by prefix to derive Operator.
        /// </summary>
        private IEnumerable<DictionaryAdapter> _oeds;

        /// <summary>
        /// Every dependency is stored before ConfigureViewModel runs, because that call already
        /// uses _uowService, _dalFacade, _dicFabric and ErrorsInfo.
        /// </summary>
        [InjectionConstructor]
        public ContractorEditViewModel(IRegionManager regionManager, 
            IHostContentFactory hostFactory, 
            IEdoDalFacade dalFacade,
            IEdoUoWService uowService, 
            IShellExecuteHelper externalHelper,
            IContractorPartBuilder partBuilder,
            IOgrnFactory ogrnFactory, 
            IInnFactory innFactory,
            IDictionaryViewModelFactory dictionaryViewModelFactory,
            IEdoActivitiesSet activities, IViewModelErrorsInfo errorsInfo,
            IContractorViewsPartFactory partsFactory,
            ILoggerFacade logger,
            IEventAggregator eventAggregator,
            IApplicationSettingsService appSettings,IApplicationDataState appState,
            IDictionaryFabric dicFabric,
            IDispatcherService dispatcherService,
            ICounterAgentWcfService contractorsWcfService)
        {
            Groups = new ObservableCollection<IContractorGroup>();
            ErrorsInfo = errorsInfo;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _partBuilder = partBuilder;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _externalHelper = externalHelper;
            _ogrnFactory = ogrnFactory;
            _innFactory = innFactory;
            _dictionaryViewModelFactory = dictionaryViewModelFactory;
            _activities = activities;
            _viewPartsFactory = partsFactory;
            _logger = logger;
            _appSettings = appSettings;
            _appState = appState;
            _dicFabric = dicFabric;
            _dispatcherService = dispatcherService;
            _contractorsWcfService = contractorsWcfService;
            


            ConfigureViewModel();
            
        }

        ~ContractorEditViewModel()
        {

        }

        /// <summary>
        /// The value must be non-null: the setter immediately reads its Representatives and
        /// AbonentIdentifier, and setting NewContractorCode invokes UpdateAbonentIdentifierActions,
        /// which therefore must already be assigned.
        /// </summary>
        public IContractingParty Contractor
        {
            get { return _contractorField; }
            set
            {
                _contractorField = value;
                FillViewModelByContractor();
                // After the derived state is filled, UpdateBindings tells the view to re-read
                // every property for the new contractor.
                UpdateBindings();

            }
        }

        /// <summary>
        /// The setter raises a change notice only for this property; the save commands read the
        /// backing field through their CanExecute delegates.
        /// </summary>
        public bool IsViewMode
        {
            get { return _isViewMode; }
            set
            {
                _isViewMode = value;
                RaisePropertyChanged(() => IsViewMode);
            }
        }

        /// <summary>
        /// Invoked from a background task inside SaveHandler, after validation and the optional
        /// server check have passed.
        /// </summary>
        public Action<IContractingParty> SaveAction { get; set; }

        public Action CancelAction { get; set; }

        /// <summary>
        /// Called with the current abonent code whenever NewContractorCode or
        /// SelectedContractorFromServer changes it, and again on the UI thread after each save
        /// attempt.
        /// </summary>
        public Action<string> UpdateAbonentIdentifierActions { get; set; }

        #region idataerrorinfo impl

        public IViewModelErrorsInfo ErrorsInfo { get; set; }

        /// <summary>
        /// Both IDataErrorInfo members forward to ErrorsInfo, whose entries IsValid fills under the
        /// same property names the view binds to.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get
            {
                return ErrorsInfo.Error;
            }
        }

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                return ErrorsInfo[columnName];
            }
        }

        #endregion

        #region Диалоги

        /// <summary>
        /// Each dialog request is created once in ConfigureViewModel and raised with a new host
        /// whenever its editor is opened.
        /// </summary>
        public CanCloseUserDialogRequestt PhonesDialogRequest { get; protected set; }

        public CanCloseUserDialogRequestt EditAddressDialogRequest { get; protected set; }

        public CanCloseUserDialogRequestt AddressesDialogRequest { get; protected set; }

        public CanCloseUserDialogRequestt RequisitesDialogRequest { get; protected set; }

        public CanCloseUserDialogRequestt RepresentativesDialogRequest { get; protected set; }

        public UserDialogRequest ErrorDialog { get; protected set; }
        
        public CanCloseUserDialogRequestt SiteDialogRequest { get; protected set; }

        public CanCloseUserDialogRequestt EmailDialogRequest { get; protected set; }

        public CanCloseUserDialogRequestt GroupDialogRequest { get; protected set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public CanCloseUserDialogRequestt LicensesDialogRequest { get; private set; }
        public CanCloseUserDialogRequestt ActivitiesDialogRequest { get; private set; }

        public UserDialogRequest ConfirmCloseDialog { get; private set; }
        #endregion

        #region Свойства

        //Вспомогательные

        public string OrganizationName
        {
            get
            {
                // The getter reads LegalInfo.Title while the setter writes
                // LegalInfo.OrganizationName; IsValid also reads Title when checking a private
                // person's name.
                return Contractor.With(c => c.LegalInfo.Title);
            }
            set
            {
                // Writing requires a non-null Contractor, as do the other name and code setters
                // below.
                Contractor.LegalInfo.OrganizationName = value;
                ErrorsInfo.ClearDataFor(() => OrganizationName);
                RaisePropertyChanged(() => OrganizationName);
            }
        }

        public string FirstName
        {
            get
            {
                return Contractor.With(c => c.LegalInfo.FirstName);
            }
            set
            {
                Contractor.LegalInfo.FirstName = value;
                ErrorsInfo.ClearDataFor(() => FirstName);
                RaisePropertyChanged(() => FirstName);
            }
        }

        public string MiddleName
        {
            get
            {
                return Contractor.With(c => c.LegalInfo.MiddleName);
            }
            set
            {
                Contractor.LegalInfo.MiddleName = value;
                ErrorsInfo.ClearDataFor(() => MiddleName);
                RaisePropertyChanged(() => MiddleName);
            }
        }
        
        public string LastName
        {
            get
            {
                return Contractor.With(c => c.LegalInfo.LastName);
            }
            set
            {
                Contractor.LegalInfo.LastName = value;
                ErrorsInfo.ClearDataFor(() => LastName);
                RaisePropertyChanged(() => LastName);
            }
        }

        /// <summary>
        /// Besides binding, this value drives the INN length check and duplicate lookup in IsValid
        /// and the abonent search in SearchCommandHandler.
        /// </summary>
        public string InnVal
        {
            get
            {
                return Contractor.With(c => c.LegalInfo.Inn);

            }
            set
            {
                Contractor.LegalInfo.Inn = value;
                ErrorsInfo.ClearDataFor(() => InnVal);
                RaisePropertyChanged(() => InnVal);
            }
        }

        public string OgrnVal
        {
            get
            {
                return Contractor.With(c => c.LegalInfo.Ogrn);

            }
            set
            { Contractor.LegalInfo.Ogrn = value;
                ErrorsInfo.ClearDataFor(() => OgrnVal);
                RaisePropertyChanged(() => OgrnVal);
            }
        }

        public string KppVal
        {
            get
            {
                return Contractor.With(c => c.LegalInfo.Kpp);
            }
            set
            {
                Contractor.LegalInfo.Kpp = value;
                ErrorsInfo.ClearDataFor(() => KppVal);
                RaisePropertyChanged(() => KppVal);
            }
        }

        /// <summary>
        /// No change notice is raised here on its own; UpdateBindings raises it when a new
        /// contractor is assigned. With no contractor it returns true, so the legal-entity branches
        /// are taken by default.
        /// </summary>
        public bool IsJuridical
        {
            get
            {
                if (Contractor.IsNull())
                {
                    return true;
                }

                return Contractor.LegalInfo.PartyLawType == LawType.Legal;
            }
        }

        /// <summary>
        /// Null-safe in both directions; with no contractor reads return false and writes are
        /// dropped, and no change notice is raised on write.
        /// </summary>
        public bool IsImporter
        {
            get
            {
                if (Contractor == null)
                {
                    return false;
                }

                return Contractor.IsImporter;
            }
            set
            {
                if (Contractor != null)
                {
                    Contractor.IsImporter = value;
                }
            }
        }

        public bool IsProvider
        {
            get
            {
                if (Contractor == null)
                {
                    return false;
                }

                return Contractor.IsProvider;
            }
            set
            {
                if (Contractor != null)
                {
                    Contractor.IsProvider = value;
                }
            }
        }

        /// <summary>
        /// Справочник тихих групп
        /// </summary>
        public ObservableCollection<IContractorGroup> Groups
        {
            get { return _groups; }
            set
            {
                _groups = value;
                RaisePropertyChanged(() => Groups);
            }
        }


        /// <summary>
        /// Выбранная группа контрагента
        /// </summary>
        public IContractorGroup SelectedGroup
        {
            get
            {
                if (Contractor == null || Contractor.ContractorGroup == null)
                {
                    return null;
                }
                // The group is matched by Identifier against the loaded Groups list, so the
                // selector receives the very instance held in that list rather than the
                // contractor's own object.
                return _groups.FirstOrDefault(
                    g => g.Identifier == Contractor.ContractorGroup.Identifier);
            }

            set
            {
                // Assigns the chosen group directly to the contractor; a null value clears it, and
                // Contractor itself must be set.
                Contractor.ContractorGroup = value;
                RaisePropertyChanged(() => SelectedGroup);
            }
        }
       
        public string NewGroupName { get; set; }
        
        public string JuridicalAddress
        {
            get
            {
                // The address object is formatted by AddressHelper into one display string; a
                // missing address yields null rather than an empty string.
                return
                    Contractor.With(c => c.JuridicalAddress).IsNotNull()
                    ? AddressHelper.GetAddressString(
                            Contractor.JuridicalAddress) : null;
                
            }
        }

        public string RealAddress
        {
            get
            {
                return
                    Contractor.With(c => c.RealAddress).IsNotNull()
                    ? AddressHelper.GetAddressString(
                            Contractor.RealAddress) : null;
                
            }
        }

        public string EmailAddress
        {
            get { return Contractor.With(c => c.Email) != null ? Contractor.Email : null; }
        }

        public string Site
        {
            get { return Contractor.With(c => c.Site) != null ? Contractor.Site : null; }
        }

        public IEnumerable<IPhoneNumberWithNote> Phones
        {
            get
            {
                // Returns an empty sequence when no contractor is set, so the phone list binding
                // always has something to enumerate.
                if (Contractor.IsNull())
                {
                    return Enumerable.Empty<IPhoneNumberWithNote>();
                }

                return Contractor.PhoneNumbers;
            }
            private set
            {
                // The incoming sequence is copied into a new list before it replaces the
                // contractor's numbers.
                Contractor.PhoneNumbers = new List<IPhoneNumberWithNote>(value);
                RaisePropertyChanged(() => Phones);
            }
        }

        public IRequisites Requisites
        {
            get { return Contractor.With(c => c.LegalInfo.Requisites); }

        }

        public IEnumerable<IRepresentative> Representatives
        {
            get { return _representatives; }
            protected set
            {
                // A new list is built on every assignment, so what the view last received is a
                // separate instance from the contractor's own representatives list.
                _representatives = new List<IRepresentative>(value);
                RaisePropertyChanged(() => Representatives);
            }
        }

        public bool KeepAlive => false;

        #endregion

        /// <summary>
        /// Set to true, always through the dispatcher service, to let the hosting dialog close; the
        /// setter also wipes ErrorText and all stored field errors.
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            protected set
            {
                _canCloseDialog = value;
                ClearError();
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public EdoAbonentInfo SelectedContractorFromServer
        {
            get { return _selectedContractorFromServer; }
            set
            {

                // A null selection is ignored, so the previous selection and the values it filled
                // stay in place.
                if (value.IsNotNull())
                {
                    _selectedContractorFromServer = value;
                    // The first OED key that the identifier starts with, compared in lower case,
                    // supplies Operator; for example a key "ab" matches an identifier "AB123".
                    // With no match Operator becomes null.
                    Operator = _oeds.FirstOrDefault(t =>
                           _selectedContractorFromServer.AbonentIdentifier.ToLower().StartsWith(t.Key.ToLower())
                       )?.Value;

                    Contractor.AbonentIdentifier = _selectedContractorFromServer.AbonentIdentifier;
                    UpdateAbonentIdentifierActions.Invoke(Contractor.AbonentIdentifier);
                    if (IsJuridical)
                    {
                        OrganizationName = _selectedContractorFromServer.Name;
                    }
                    else
                    {
                        // A private person's name from the server is split into last, first and
                        // middle names; if parsing throws, the message is logged at low priority
                        // and the name fields keep their old values.
                        try
                        {
                            FioEntity fio = new FioEntity(_selectedContractorFromServer.Name);
                            LastName = fio.Фамилия;
                            FirstName = fio.Имя;
                            MiddleName = fio.Отчество;
                        }
                        catch (Exception ex)
                        {
                            _logger.Log(ex.Message, Category.Exception, Priority.Low);
                        }
                    }

                    // KPP and OGRN are overwritten with the server values even when those are
                    // null.
                    KppVal = _selectedContractorFromServer.MainKpp;
                    OgrnVal = _selectedContractorFromServer.Ogrn;

                    RaisePropertyChanged(() => SelectedContractorFromServer);
                    
                }
            }
        }
        public string NewContractorCode
        {
            get { return _newContractorCode;}
            // Writes the code straight into Contractor.AbonentIdentifier and notifies the listener
            // before deriving Operator; a null code clears Operator.
            set
            {
                _newContractorCode = value;
                Contractor.AbonentIdentifier = value;
                UpdateAbonentIdentifierActions.Invoke(Contractor.AbonentIdentifier);
                if (_newContractorCode.IsNotNull())
                {
                    // Same prefix rule as in SelectedContractorFromServer: the first OED key the
                    // code starts with, ignoring case, wins.
                    Operator = _oeds.FirstOrDefault(t =>
                           _newContractorCode.ToLower().StartsWith(t.Key.ToLower())
                       )?.Value;
                }
                else
                {
                    Operator = null;
                }
              
              
                RaisePropertyChanged(() => NewContractorCode);
            }
        }

        public string Operator
        {
            get { return _operator; }
            private set
            {
                _operator = value;
                RaisePropertyChanged(() => Operator);
            }
        }

        public IEnumerable<EdoAbonentInfo> ContractorsFromServer
        {
            get { return _contractorsFromServer;}
            set
            {
                _contractorsFromServer = value;
                // Exactly one result is selected automatically, which fills the contractor fields
                // and then repeats the identifier through NewContractorCode; zero or several
                // results leave the choice to the user.
                if (_contractorsFromServer.IsNotNull() && _contractorsFromServer.Count() == 1)
                {
                    SelectedContractorFromServer = _contractorsFromServer.First();
                    NewContractorCode = _selectedContractorFromServer.AbonentIdentifier;
                    
                }

                RaisePropertyChanged(() => ContractorsFromServer);
            }
        }

        public string ErrorText { get; private set; }

        #region Методы

        /// <summary>
        /// Creates every dialog request, loads the groups, builds the OED lookup list, clears stale
        /// errors and finally registers the commands.
        /// </summary>
        private void ConfigureViewModel()
        {
            PhonesDialogRequest = new CanCloseUserDialogRequestt();
            AddressesDialogRequest = new CanCloseUserDialogRequestt();
            RepresentativesDialogRequest = new CanCloseUserDialogRequestt();
            RequisitesDialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            EditAddressDialogRequest = new CanCloseUserDialogRequestt();
            SiteDialogRequest = new CanCloseUserDialogRequestt();
            EmailDialogRequest = new CanCloseUserDialogRequestt();
            GroupDialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            LicensesDialogRequest = new CanCloseUserDialogRequestt();
            ActivitiesDialogRequest = new CanCloseUserDialogRequestt();
            ConfirmCloseDialog = new UserDialogRequest();
            LoadGroups();
            var oedDictionary = _dicFabric.GetDictionary(new ItemDictionary()
            {
                DictionaryName = "OED"
            });

            // Each OED item becomes a key/Specification pair; the cast expects the "Specification"
            // value to be a string.
            _oeds = oedDictionary.GetItems().Select(i => new DictionaryAdapter(i.KeyValue, (string)i.GetValueByName("Specification"))).ToList();

            ErrorsInfo.Clear();
            ConfigureCommands();
        }

        private void LoadGroups()
        {
            // The unit-of-work scope only spans the query; the backing field is assigned directly,
            // which is why the change notice for Groups is raised by hand afterwards.
            using (_uowService.GetScope())
                _groups = _dalFacade.Repositories.ContractorsGroupRepository.Query(new ContractorGroupQueryParam()).ToObservableCollection();
            RaisePropertyChanged(() => Groups);
        }

        private void FillViewModelByContractor()
        {

            // Resets the search results and reloads the code field from the contractor; going
            // through NewContractorCode also recomputes Operator and notifies
            // UpdateAbonentIdentifierActions.
            Representatives = Contractor.Representatives;
            ContractorsFromServer = new List<EdoAbonentInfo>();
            NewContractorCode = Contractor.AbonentIdentifier;
        }

        private void ConfigureCommands()
        {
            _commands[ContractorViewCommandNames.AddGroup] =
                new DelegateCommand(AddGroupHandler);
            _commands[ContractorViewCommandNames.EditPhones] =
                new DelegateCommand(EditPhonesHandler);
            _commands[ContractorViewCommandNames.RemovePhone] =
                new DelegateCommand<IPhoneNumberWithNote>(RemovePhoneHandler);
            // Save keeps the form open, SaveAndClose passes true so a successful save also closes
            // it; both are disabled in view mode.
            _commands[ContractorViewCommandNames.Save] =
                new AutoCanExecuteCommandWrapper(
                    new DelegateCommand(()=>SaveHandler(), () => !_isViewMode));
            _commands[ContractorViewCommandNames.SaveAndClose] =
                new AutoCanExecuteCommandWrapper(
                    new DelegateCommand(() => SaveHandler(true), () => !_isViewMode));
            _commands[ContractorViewCommandNames.Cancel] = new DelegateCommand(CancelHandler);
            _commands[ContractorViewCommandNames.EditAddresses] = new DelegateCommand(EditAddressesHandler);
            _commands[ContractorViewCommandNames.RemoveJuridicalAddress] =
                new DelegateCommand(RemoveJuridicalAddressHandler);
            _commands[ContractorViewCommandNames.RemoveRealAddress] = new DelegateCommand(RemoveRealAddressHandler);
            _commands[ContractorViewCommandNames.RemoveEmailAddress] = new DelegateCommand(RemoveEmailAddressHandler);
            _commands[ContractorViewCommandNames.RemoveSite] = new DelegateCommand(RemoveSiteHandler);
            _commands[ContractorViewCommandNames.OpenJuridicalAddress] =
                new DelegateCommand(OpenJuridicalAddressHandler);
            _commands[ContractorViewCommandNames.OpenRealAddress] = new DelegateCommand(OpenRealAddressHandler);
            _commands[ContractorViewCommandNames.OpenEmailAddress] = new DelegateCommand(EditEmailHandler);
            _commands[ContractorViewCommandNames.OpenSite] = new DelegateCommand(EditSiteHandler);
            _commands[ContractorViewCommandNames.EditRequisites] = new DelegateCommand(EditRequisites);
            _commands[ContractorViewCommandNames.RemoveRequisites] = new DelegateCommand(RemoveRequisites);
            _commands[ContractorViewCommandNames.EditRepresentative] =
                new DelegateCommand<IRepresentative>(EditRepresentativeHandler);
            _commands[ContractorViewCommandNames.AddRepresentative] = new DelegateCommand(AddRepresentativeHandler);
            _commands[ContractorViewCommandNames.RemoveRepresentative] =
                new DelegateCommand<IRepresentative>(RemoveRepresentativeHandler);

           
            // The search runs inside RunBusy, and every dialog it raises is marshalled to the UI
            // thread through the dispatcher service.
            _commands[ContractorViewCommandNames.SearchCommand] =
                    new DelegateCommand(() => RunBusy(() => SearchCommandHandler()));
            _commands[ContractorViewCommandNames.OpenLicenses] =
                new DelegateCommand(OpenLicensesHandler);
        }

        /// <summary>
        /// Blank or whitespace names do nothing; otherwise a group entity is built first and only
        /// stored when no existing group has exactly the same name.
        /// </summary>
        private void AddGroupHandler()
        {
            if (!NewGroupName.IsNullEmptyOrWhiteSpace())
            {
                var newGroup = _dalFacade.Repositories.ContractorsGroupRepository.CreateNew()
                    .SetGroupName(NewGroupName)
                    .Done();

                // The name comparison is a plain case-sensitive equality, so "Group" and "group"
                // count as different groups.
                if (!Groups.Any(g => g.GroupName == NewGroupName))
                {
                    Groups.Add(newGroup);

                    // The new group is added to the bound list before it is saved in its own
                    // unit-of-work scope and committed.
                    using (IUnitOfWorkScope scope = _uowService.GetScope())
                    {
                        _dalFacade.Repositories.ContractorsGroupRepository.Save(newGroup);
                        scope.Commit();
                    }
                }

                // The input is cleared, the list is refreshed and GroupsChangedEvent is published
                // even when a duplicate name meant nothing was added.
                NewGroupName = string.Empty;
                RaisePropertyChanged(() => Groups);

                _eventAggregator.GetEvent<GroupsChangedEvent>().Publish(null);

                RaisePropertyChanged(() => NewGroupName);
            }
        }
        

        /// <summary>
        /// The addresses view edits the contractor directly and calls RefreshAddresses when done;
        /// the view is added to the host's region after the host's dialog request is raised.
        /// </summary>
        protected void EditAddressesHandler()
        {
            var addressesView = _viewPartsFactory.GetConfiguredAddressesView(Contractor,
                RefreshAddresses);

            var host = _hostFactory.CreateHost();
            AddressesDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, addressesView);
        }

        /// <summary>
        /// Raises change notices for all four contact strings, so whatever the addresses dialog
        /// changed is shown again.
        /// </summary>
        protected void RefreshAddresses()
        {
            RaisePropertyChanged(() => JuridicalAddress);
            RaisePropertyChanged(() => RealAddress);
            RaisePropertyChanged(() => Site);
            RaisePropertyChanged(() => EmailAddress);
        }

        private void EditSiteHandler()
        {
            var site = Contractor.Site;

            // The dialog starts from the current site and its callback writes the new value into
            // the contractor and refreshes the Site binding.
            var siteView = _viewPartsFactory.GetConfiguredSiteView(Site, newSite =>
                {
                    Contractor.Site = newSite;
                    RaisePropertyChanged(() => Site);
                });

            var host = _hostFactory.CreateHost();
            SiteDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, siteView);
        }

        private void EditEmailHandler()
        {
            var email = Contractor.Email;

            // Follows the same pattern as the site editor: the callback stores the new email and
            // refreshes EmailAddress.
            var emailView = _viewPartsFactory.GetConfiguredEmailView(email, newEmail =>
            {
                Contractor.Email = newEmail;
                RaisePropertyChanged(() => EmailAddress);
            });

            var host = _hostFactory.CreateHost();
            EmailDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, emailView);
        }

        /// <summary>
        /// Both open commands show the same combined addresses editor.
        /// </summary>
        private void OpenRealAddressHandler()
        {
            EditAddressesHandler();
        }

        private void OpenJuridicalAddressHandler()
        {
            EditAddressesHandler();
        }

        private void RemoveJuridicalAddressHandler()
        {
            // The removal handlers clear one field on the contractor and raise the change notice
            // for its display property; nothing is persisted until save.
            Contractor.JuridicalAddress = null;
            RaisePropertyChanged(() => JuridicalAddress);
        }

        private void RemoveRealAddressHandler()
        {
            Contractor.RealAddress = null;
            RaisePropertyChanged(() => RealAddress);
        }

        private void RemoveEmailAddressHandler()
        {
            Contractor.Email = null;
            RaisePropertyChanged(() => EmailAddress);
        }

        private void RemoveSiteHandler()
        {
            Contractor.Site = null;
            RaisePropertyChanged(() => Site);
        }

        /// <summary>
        /// The dialog edits a fresh representative entity; for an edit the existing one is copied
        /// into it first, so the contractor's list changes only if saveAction runs.
        /// </summary>
        protected void OpenRepresentative(IRepresentative representative, Action<IRepresentative> saveAction)
        {
            var currentRepresentative = _partBuilder.GetRepresentativeEntity();

            if (representative != null)
            {
                CopyRepresentative(representative, currentRepresentative);
            }

            var representativesView =
                _viewPartsFactory.GetConfiguredRepresentativesView(currentRepresentative, ErrorsInfo, saveAction);

            var host = _hostFactory.CreateHost();

            RepresentativesDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, representativesView);
        }

        /// <summary>
        /// Copies the scalar fields and rebuilds the phone list with new phone entities, so the two
        /// representatives never share phone objects.
        /// </summary>
        protected void CopyRepresentative(IRepresentative from, IRepresentative to)
        {
            to.Email = from.Email;
            to.FirstName = from.FirstName;
            to.Identifier = from.Identifier;
            to.LastName = from.LastName;
            to.Note = from.Note;
            to.Patronymic = from.Patronymic;
            // The target's phones are cleared before copying, otherwise editing an existing
            // representative would append duplicate numbers.
            to.PhoneNumbers.Clear();

            foreach (var phone in @from.PhoneNumbers)
            {
                var newPhone = _partBuilder.GetPhoneNumberEntity();
                newPhone.Identifier = phone.Identifier;
                newPhone.PhoneNumber = phone.PhoneNumber;
                newPhone.Note = phone.Note;
                to.PhoneNumbers.Add(newPhone);
            }

            to.Post = from.Post;

        }

        protected void RemoveRepresentativeHandler(IRepresentative representative)
        {
            // Removes the representative from the contractor and republishes the list so the view
            // receives a new copy.
            Contractor.Representatives.Remove(representative);
            Representatives = Contractor.Representatives;
        }

        protected void AddRepresentativeHandler()
        {
            OpenRepresentative(null, rep =>
                {
                    Contractor.Representatives.Add(rep);
                    Representatives = Contractor.Representatives;
                });
        }

        protected void EditRepresentativeHandler(IRepresentative representative)
        {
            OpenRepresentative(representative, rep =>
                {
                    // The edited copy is matched back by Identifier; First throws if no
                    // representative in the contractor's list has that identifier.
                    var toEdit = Contractor.Representatives.First(r => r.Identifier == rep.Identifier);
                    CopyRepresentative(rep, toEdit);
                    Representatives = Contractor.Representatives;
                });
        }
        
        /// <summary>
        /// The dialog works on a copy of the requisites; only its save callback replaces the
        /// contractor's requisites and refreshes the binding.
        /// </summary>
        private void EditRequisites()
        {

            Action<IRequisites> saveAction = savedRequisites =>
                {
                    Contractor.LegalInfo.Requisites = savedRequisites;
                    RaisePropertyChanged(() => Requisites);
                };

            var req = _partBuilder.GetRequisitesEntity();
            // A contractor without requisites receives an empty requisites entity here, before the
            // dialog opens, so the copy always has a source.
            if (Contractor.LegalInfo.Requisites == null)
            {
                Contractor.LegalInfo.Requisites = _partBuilder.GetRequisitesEntity();
            }
            CopyRequisites(this.Contractor.LegalInfo.Requisites, req);

            var requisitesView = _viewPartsFactory.GetConfiguredRequisitesView(req, ErrorsInfo, saveAction);

            var host = _hostFactory.CreateHost();
            RequisitesDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, requisitesView);
        }

        private void RemoveRequisites()
        {

            // Clears the requisites on the contractor; the change is kept only in memory until the
            // contractor is saved.
            Contractor.LegalInfo.Requisites = null;

            RaisePropertyChanged(() => Requisites);
        }

        /// <summary>
        /// Copies eight fields from one requisites entity into another.
        /// </summary>
        private void CopyRequisites(IRequisites from, IRequisites to)
        {
            if (from != null)
            {
                to.Account = from.Account;
                to.KorrAccount = from.KorrAccount;
                to.BankName = from.BankName;
                to.BIK = from.BIK;
                to.Identifier = from.Identifier;
                to.OKPO = from.OKPO;
                to.OKTMO = from.OKTMO;
                to.OKVED = from.OKVED;
            }
            else
            {
                to = _partBuilder.GetRequisitesEntity();
            }
        }

        /// <summary>
        /// With unsaved tracked changes the user is asked to confirm: OK saves and closes, Cancel
        /// closes without saving. Without changes the dialog closes at once.
        /// </summary>
        private void CancelHandler()
        {
            if (_changeObserver.HasChanges)
            {
                ConfirmCloseDialog.Raise(
                    CommandInfo.GetInfo("utility:OKCommand", () => SaveHandler(true)),
                    CommandInfo.GetInfo("utility:CancelCommand",
                        () => _dispatcherService.ExecuteInUIThread(() => CanCloseDialog = true)));
            }
            else
            {
                _dispatcherService.ExecuteInUIThread(() => CanCloseDialog = true);
            }
        }
        /// <summary>
        /// The contractor is validated on the calling thread; the server check and SaveAction then
        /// run on a background task while IsBusy is true.
        /// </summary>
        private void SaveHandler(bool closeAfter = false)
        {
            // A null abonent code is replaced with an empty string before validation runs.
            if (Contractor.AbonentIdentifier == null)
                Contractor.AbonentIdentifier = string.Empty;
           
            if (IsValid())
            {
                IsBusy = true;
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Only inner contractors are checked against the server; if no settings
                        // exist for the code, an error naming the code is shown and the save
                        // stops.
                        if (_contractorsWcfService.IsInnerContractor(Contractor))
                        {
                            if (_contractorsWcfService.GetSettingsFromServerByCode(Contractor.AbonentIdentifier) == null)
                            {
                                _dispatcherService.ExecuteInUIThread(() =>
                                {
                                    ErrorDialog.Raise($"Абонент с кодом {Contractor.AbonentIdentifier} не найден на сервере");
                                });
                                // Returning here still runs the finally block, so the busy flag is
                                // cleared and the identifier listener notified.
                                return;
                            } 
                        }

                        SaveAction(Contractor);

                        // After a successful save the observer is reset, so a following cancel
                        // closes without asking for confirmation.
                        _changeObserver.Reset();

                        if (closeAfter)
                        {
                            _dispatcherService.ExecuteInUIThread(() =>
                            {
                                CanCloseDialog = true;
                            });
                           
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the check or in SaveAction shows the short message to the
                        // user and logs the full message at medium priority; the form stays open.
                        _dispatcherService.ExecuteInUIThread(() =>
                        {
                            ErrorDialog.Raise(ex.Message);
                        });
                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                    }
                    finally
                    {
                        // Runs whether the save succeeded, failed or stopped early, restoring the
                        // busy flag and passing the current code to the listener on the UI thread.
                        _dispatcherService.ExecuteInUIThread(() =>
                        {
                            IsBusy = false;
                            UpdateAbonentIdentifierActions(Contractor.AbonentIdentifier);
                        });
                    }

                });
            }
        }

        private void EditPhonesHandler()
        {
            // The phones editor starts from the contractor's current numbers and, on save,
            // replaces them with a new list built from the dialog's result.
            var phones = _viewPartsFactory.GetConfiguredPhonesView(Contractor.PhoneNumbers, ErrorsInfo,
                phonesList =>
                    {
                        Contractor.PhoneNumbers = phonesList.ToList();
                        RaisePropertyChanged(() => Phones);
                    });
            var host = _hostFactory.CreateHost();
            PhonesDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, phones);
        }

        /// <summary>
        /// Removes the number and reassigns it through the private Phones setter, which copies the
        /// list and raises the change notice.
        /// </summary>
        private void RemovePhoneHandler(IPhoneNumberWithNote phone)
        {
            Contractor.PhoneNumbers.Remove(phone);
            Phones = Contractor.PhoneNumbers;
        }

        private void SearchCommandHandler()
        {
            // Without an INN the user is told to enter one and no search is made.
            if (InnVal.IsNull())
            {
                _dispatcherService.ExecuteInUIThread(()=>
                {InfoDialog.Raise("Для поиска кода абонента необходимо ввести ИНН");});
                
                return;
            }
            // The results are read straight after Publish, so the code relies on a subscriber
            // filling Contractors and IsSuccess during that call.
            var arg = new GetContractorsArg(InnVal);
            _eventAggregator.GetEvent<GetContractorsEvent>().Publish(arg);
            // Assigning the results auto-selects a single match; the following checks then handle
            // the empty and multiple-result cases.
            ContractorsFromServer = arg.Contractors;
            RaisePropertyChanged(()=> ContractorsFromServer);
            if (arg.IsSuccess)
            {
                // A successful search with no results tells the user to get the EDO code from the
                // contractor and enter it by hand.
                if (ContractorsFromServer.IsNull() || ContractorsFromServer.Count() == 0)
                {
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        InfoDialog.Raise(
                            "Абонент с указанным ИНН не найден в базе Пример-Связь. Для приглашения контрагента, пожалуйста, уточните у него код абонента ЭДО и введите его вручную.");
                    });
                    
                    return;
                }
                // With several results the user is told to pick one from the list; nothing is
                // selected automatically.
                if (ContractorsFromServer.Count() > 1)
                {
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        InfoDialog.Raise("Поиск завершен. Выберите идентификатор из списка. ");
                    });
                    
                }
            }
            else
            {
                _dispatcherService.ExecuteInUIThread(() => { InfoDialog.Raise("Произошла ошибка при поиске кода абонента ЭДО"); });
            }
        }

        private void OpenLicensesHandler()
        {
            var licenses = _viewPartsFactory.GetConfiguredLicensesView(Contractor);
            var host = _hostFactory.CreateHost();
            LicensesDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, licenses);
        }

        /// <summary>
        /// Combines three groups of checks: attribute validation of the contractor, length checks
        /// on KPP, INN and OGRN, and duplicate and name checks that run only when attribute
        /// validation passed.
        /// </summary>
        private bool IsValid()
        {
            ErrorsInfo.Clear();
            // Attribute-based validation of the whole contractor; its per-property results are
            // turned into messages for the bound fields below.
            var validationResult = Validation.Validate(Contractor);

            if (IsJuridical)
            {
                var firstIdentResults =
                    validationResult.GetValidationResultsFor((() => Contractor.LegalInfo.OrganizationName));

                // Only the first message per property is shown; a property without results gets an
                // empty string.
                ErrorsInfo[() => OrganizationName] =
                    firstIdentResults.Any() ? firstIdentResults.First().Message : string.Empty;
            }
            else
            {
                var firstIdentResults =
                    validationResult.GetValidationResultsFor((() => Contractor.LegalInfo.FirstName));

                ErrorsInfo[() => FirstName] =
                    firstIdentResults.Any() ? firstIdentResults.First().Message : string.Empty;

                var secondIdentResults =
           validationResult.GetValidationResultsFor((() => Contractor.LegalInfo.LastName));

                ErrorsInfo[() => LastName] =
                    secondIdentResults.Any() ? secondIdentResults.First().Message : string.Empty;
                var thirdIdentResults =
            validationResult.GetValidationResultsFor((() => Contractor.LegalInfo.MiddleName));

                ErrorsInfo[() => MiddleName] =
                    thirdIdentResults.Any() ? thirdIdentResults.First().Message : string.Empty;
            }


            var kppResults = validationResult.GetValidationResultsFor(() => Contractor.LegalInfo.Kpp);
            bool secondStepPart = true;
            // Any KPP validation result is reported with the same wrong-length message.
            if (kppResults.Any())
            {
                ErrorsInfo[() => KppVal] = "Неверная длина КПП";
                secondStepPart = false;
            }

            // A legal entity needs a 10-character INN and a private person 12; for example a
            // 9-character INN on a legal entity fails. A null INN skips this check.
            if (InnVal != null && (IsJuridical && InnVal.Length != 10 || !IsJuridical && InnVal.Length != 12))
            {
                ErrorsInfo[() => InnVal] = "Неверная длина ИНН";
                secondStepPart = false;
            }
            
            // OGRN must be 13 characters for a legal entity and 15 for a private person; a null
            // value is not checked.
            if (OgrnVal != null && (IsJuridical && OgrnVal.Length !=13 || !IsJuridical && OgrnVal.Length != 15))
            {
                ErrorsInfo[() => OgrnVal] = "Неверная длина ОГРН";
                secondStepPart = false;
            }
            bool thirdPart = true;
            if (validationResult.IsValid)
            {
                // The duplicate check starts from true and may set INN or OGRN messages, returning
                // false if any duplicate is found.
                thirdPart = ValidateForDuplicates(thirdPart);

                // For a private person the Title must split on single spaces into at least two
                // parts; a one-word title fails and "A B" passes.
                if (!IsJuridical && Contractor.LegalInfo.Title.Split(' ').Count() < 2)
                {
                    ErrorsInfo[() => OrganizationName] = "Необходимо указать имя и фамилию";
                    thirdPart = false;
                }

                // An abonent code without an INN blocks saving and shows an info dialog instead of
                // a field error.
                if (!Contractor.AbonentIdentifier.IsNullEmptyOrWhiteSpace() && InnVal.IsNullEmptyOrWhiteSpace())
                {
                    InfoDialog.Raise("Для сохранения контрагента с возможностью проведения документооборота \r\n необходимо указать ИНН");
                    thirdPart = false;
                }

                

            }


            // All bound fields are re-raised so the view re-queries IDataErrorInfo and shows or
            // clears the messages just stored.
            RaisePropertyChanged(() => OrganizationName);
            RaisePropertyChanged(() => FirstName);
            RaisePropertyChanged(() => LastName);
            RaisePropertyChanged(() => MiddleName);
            RaisePropertyChanged(() => InnVal);
            RaisePropertyChanged(() => OgrnVal);
            RaisePropertyChanged(() => KppVal);
            // Attribute validation, the length checks and the later checks must all pass; any
            // failure also sets the shared ErrorText.
            bool isValid = validationResult.IsValid && thirdPart && secondStepPart;

            ErrorText = !isValid ? "Корректно заполните необходимые поля" : String.Empty;
            RaisePropertyChanged(() => ErrorText);

            return isValid;
        }

        /// <summary>
        /// Must be called after the contractor is set and before cancel or save run, since both use
        /// the observer this creates; it tracks the name, code and abonent code properties.
        /// </summary>
        public void SetupObserver()
        {
            _changeObserver = new PropertyChangeObserver(() =>
            {
            });
            _changeObserver.Create(() => OrganizationName);
            _changeObserver.Create(() => FirstName);
            _changeObserver.Create(() => LastName);
            _changeObserver.Create(() => MiddleName);
            _changeObserver.Create(() => InnVal);
            _changeObserver.Create(() => OgrnVal);
            _changeObserver.Create(() => LastName);
            _changeObserver.Create(() => KppVal);
            _changeObserver.Create(() => NewContractorCode);
        }

        /// <summary>
        /// Queries stored contractors that share INN, KPP or OGRN with this one, excluding the
        /// contractor itself, and flags INN and OGRN matches separately.
        /// </summary>
        private bool ValidateForDuplicates(bool isAdditionalCheckPassed)
        {
            List<IContractingParty> contractingPartyCollection = new List<IContractingParty>();
            using (_uowService.GetScope())
            {
                // The query receives this contractor's identifier to exclude, and the three unique
                // values to match against.
                var param = new EdoContractorQueryParam()
                {
                    WithoutIdentifier = Contractor.Identifier.ToString(),
                    ConsistParameters = new Dictionary<UniqueParameters, string>()
                    {
                        {UniqueParameters.INN, Contractor.LegalInfo.Inn},
                        {UniqueParameters.KPP, Contractor.LegalInfo.Kpp},
                        {UniqueParameters.OGRN_IP, Contractor.LegalInfo.Ogrn},
                    },

                };
                // The same identifier is filtered out again in memory after the query returns.
                contractingPartyCollection = _dalFacade.Repositories.ContractingPartyRepository.Query(param)
                    .Where(c => c.Identifier != Contractor.Identifier).ToList();
            }

            // Matching is plain string equality, so a null value on both sides also counts as a
            // match.
            if (contractingPartyCollection.Any(c => c.LegalInfo.Inn == Contractor.LegalInfo.Inn))
            {
                ErrorsInfo[() => InnVal] = "Контрагент с таким ИНН уже существует";
                isAdditionalCheckPassed = false;
            }

            if (contractingPartyCollection.Any(c => c.LegalInfo.Ogrn == Contractor.LegalInfo.Ogrn))
            {
                // The OGRN message names OGRN for a legal entity and OGRNIP for a private person.
                ErrorsInfo[() => OgrnVal] = IsJuridical
                    ? "Контрагент с таким ОГРН уже существует"
                    : "Контрагент с таким ОГРНИП уже существует";
                isAdditionalCheckPassed = false;
            }
            return isAdditionalCheckPassed;
        }

        private void UpdateBindings()
        {
            RaisePropertyChanged(() => IsJuridical);
            // An empty property name tells WPF bindings that every property changed, so the view
            // re-reads all values for the new contractor.
            RaisePropertyChanged("");
            RaisePropertyChanged(() => IsImporter);
            RaisePropertyChanged(() => IsProvider);
        }

        /// <summary>
        /// Called from the CanCloseDialog setter, so closing the form leaves no error text or field
        /// errors behind.
        /// </summary>
        private void ClearError()
        {
            ErrorText = string.Empty;
            ErrorsInfo.Clear();            
        }
        #endregion
        
    }
}
