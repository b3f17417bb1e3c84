/*
 * Backs the WPF view where a worker's personal data is edited, by reading and writing the IWorker
 * that arrives with SelectWorkerTabsEvent. Each editable property writes into the worker, drops
 * that field's stale error and raises a change notification. Event subscriptions exist only
 * between Prism's OnNavigatedTo and OnNavigatedFrom, or until OnWorkerCloseEvent, and only the
 * first worker published is taken. When ValidateWorkerEvent fires, IsValid fills _errorsInfo,
 * which the view reads through IDataErrorInfo. The two address boxes report their selections
 * through ReceiveWeakEvent, which copies them into the worker's address entities, and the FillInn
 * command queries the INN service off the UI thread and then stores and shows the result back on
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.GetInnServiceProxy.Entities;
using LANBEREL.GetInnServiceProxy.Services;
using LANBEREL.GetInnServiceProxy.Utils;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.LogicLayer.Zodiac;
using LANBEREL.OrgStructure.Module.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.UI;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.WpfFormEngine.VOC;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Getters such as SelectedGender, DateBirth and Status check _worker for null explicitly, but
    /// every setter writes to _worker without a check. Setters therefore need a worker already
    /// opened by OpenWorkerHandler.
    /// </summary>
    internal class PersonalDataWorkerViewModel : WithCommandsViewModel, IPersonalDataWorkerViewModel,
        IDataErrorInfo, IRegionMemberLifetime, IConfirmNavigationRequest, IWeakEventListener
    {
        /// <summary>
        /// Holds the per-property error messages. IsValid fills it, each setter clears its own
        /// entry, and RefreshVisualData clears it all. It is created in SetupViewModel, and the
        /// IDataErrorInfo members rely on that.
        /// </summary>
        protected IViewModelErrorsInfo _errorsInfo;
        /// <summary>
        /// Stays null until the first SelectWorkerTabsEvent and is never replaced after that,
        /// because OpenWorkerHandler only assigns it while it is null.
        /// </summary>
        protected IWorker _worker;
        /// <summary>
        /// Backing flag for IsAddressesEqual. OpenWorkerHandler sets it directly, so opening a
        /// worker does not run the copy logic in the property setter.
        /// </summary>
        protected bool _isAddressesEqual;
        /// <summary>
        /// These three zodiac texts are computed only by RefreshZodiac and exposed read-only.
        /// </summary>
        protected string _zodiacName;
        protected string _zodiacDescription;
        protected string _zodiacPeriod;

        protected readonly IEventAggregator _eventAggregator;
        protected readonly IZodiacRepository _zodiacRepository;
        protected readonly IWorkerPartBuilder _workerPartBuilder;
        private readonly ILoggerFacade _logger;
        protected IHostContentFactory _hostFactory;
        protected IRegionManager _regionManager;

        /// <summary>
        /// Guards SubscribeEvents and UnSubscribeEvents, so handlers are never added twice and
        /// never removed when they were not added.
        /// </summary>
        private bool _subscribed;
        protected IDictionaryFabric _dicFabric;
        private IAddressBoxViewModelFactory _addressBoxFactory;

        private System.Threading.Tasks.TaskFactory _taskFactory;
        /// <summary>
        /// False while an INN request is in flight. CanFillInn returns it as the FillInn command's
        /// can-execute result.
        /// </summary>
        private bool _enabledFillInn;

        private IInfrastructureUoWService _uowService;
        private IInfrastructureDalFacade _dalFacade;
        private readonly IInnService _innService;

        /// <summary>
        /// Only stores the services. SetupViewModel then loads the dictionaries, creates the
        /// address boxes and dialogs, and registers the commands, so everything is ready before any
        /// navigation.
        /// </summary>
        public PersonalDataWorkerViewModel(IEventAggregator eventAggregator, IZodiacRepository zodiacRepository,
            IHostContentFactory hostFactory, IRegionManager regionManager, IDictionaryFabric dicFabric,
            IAddressBoxViewModelFactory addressBoxFactory, IWorkerPartBuilder workerPartBuilder, ILoggerFacade logger,
            IInnService innService, IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _zodiacRepository = zodiacRepository;
            _hostFactory = hostFactory;
            _regionManager = regionManager;

            _dicFabric = dicFabric;
            _addressBoxFactory = addressBoxFactory;
            _workerPartBuilder = workerPartBuilder;
            _logger = logger;
            _innService = innService;
            // Shared message dialog, raised by FillInn, InnRequestResutProcessing and RememberInn.
            InfoDialog = new UserDialogRequest();
            EnabledFillInn = true;
            SetupViewModel();
        }

        public UserDialogRequest InfoDialog { get; }


        #region Prism navigation

        /// <summary>
        /// Returning false lets Prism remove this view from its region once navigation leaves it.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Navigation away is never vetoed; the callback is invoked at once with true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext,
                                             Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Accepting every navigation context lets Prism reuse an existing instance of this view
        /// instead of creating another.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Leaving the view drops the event handlers, so a view that is no longer shown does not
        /// react to worker events or validation.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            UnSubscribeEvents();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            SubscribeEvents();
        }

        #endregion

        /// <summary>
        /// Both IDataErrorInfo members forward to _errorsInfo. IsValid uses the same aggregate
        /// Error to decide the result.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        #region Worker

        /// <summary>
        /// Same pattern as the other text fields: write into the worker, remove this field's
        /// message so the view stops showing it until the next validation, then notify.
        /// </summary>
        public string LastName
        {
            get { return _worker.With(w => w.LastName); }
            set
            {
                _worker.LastName = value;
                _errorsInfo.ClearDataFor(() => LastName);
                RaisePropertyChanged(() => LastName);
            }
        }

        public string FirstName
        {
            get { return _worker.With(w => w.FirstName); }
            set
            {
                _worker.FirstName = value;
                _errorsInfo.ClearDataFor(() => FirstName);
                RaisePropertyChanged(() => FirstName);
            }
        }

        public string Patronymic
        {
            get { return _worker.With(w => w.Patronymic); }
            set
            {
                _worker.Patronymic = value;
                _errorsInfo.ClearDataFor(() => Patronymic);
                RaisePropertyChanged(() => Patronymic);
            }
        }

        /// <summary>
        /// Read-only text built from the birthplace parts. Country, Region and District each get a
        /// trailing space when non-blank, and blank parts are skipped. For example, Country "A",
        /// Region blank, District "B" and City "C" give "A B C". It changes only through the
        /// SelectBirthPlace and RemoveBirthPlace commands.
        /// </summary>
        public string Birthplace
        {
            get
            {
                return _worker.With(w => w.Birthplace == null
                    ? null
                    : string.Format("{0}{1}{2}{3}",
                        w.Birthplace.Country.IsNullEmptyOrWhiteSpace() ? "" : w.Birthplace.Country + " ",
                        w.Birthplace.Region.IsNullEmptyOrWhiteSpace() ? "" : w.Birthplace.Region + " ",
                        w.Birthplace.District.IsNullEmptyOrWhiteSpace() ? "" : w.Birthplace.District + " ",
                        w.Birthplace.City.IsNullEmptyOrWhiteSpace() ? "" : w.Birthplace.City));
            }
        }

        public string Snils
        {
            get { return _worker.With(w => w.SNILS); }
            set
            {
                _worker.SNILS = value;
                _errorsInfo.ClearDataFor(() => Snils);
                RaisePropertyChanged(() => Snils);
            }
        }

        public string Inn
        {
            get { return _worker.With(w => w.INN); }
            set
            {
                _worker.INN = value;
                _errorsInfo.ClearDataFor(() => Inn);
                RaisePropertyChanged(() => Inn);
            }
        }

        public string PhoneWork
        {
            get { return _worker.With(w => w.OfficePhoneNumber); }
            set
            {
                _worker.OfficePhoneNumber = value;
                _errorsInfo.ClearDataFor(() => PhoneWork);
                RaisePropertyChanged(() => PhoneWork);
            }
        }

        public string PhoneHome
        {
            get { return _worker.With(w => w.PersonalPhoneNumber); }
            set
            {
                _worker.PersonalPhoneNumber = value;
                _errorsInfo.ClearDataFor(() => PhoneHome);
                RaisePropertyChanged(() => PhoneHome);
            }
        }

        /// <summary>
        /// Filled in SetupViewModel with every value of the Gender enum.
        /// </summary>
        public IEnumerable<Gender> Genders { get; protected set; }

        /// <summary>
        /// Gender is not checked by IsValid, so the setter has no error entry to clear.
        /// </summary>
        public Gender SelectedGender
        {
            get { return _worker == null ? default(Gender) : _worker.Gender; }
            set
            {
                _worker.Gender = value;
                RaisePropertyChanged(() => SelectedGender);
            }
        }

        /// <summary>
        /// The zodiac depends on the birthday, so RefreshZodiac runs before the date change is
        /// announced.
        /// </summary>
        public DateTime? DateBirth
        {
            get { return _worker == null ? null : _worker.Birthday; }
            set
            {
                _worker.Birthday = value;
                RefreshZodiac();
                RaisePropertyChanged(() => DateBirth);
            }
        }

        public IEnumerable<DictionaryAdapter> Citizenships { get; protected set; }

        /// <summary>
        /// Maps the stored citizenship code back to its list entry by Value. First throws if the
        /// code is absent from Citizenships, so stored codes must come from the same dictionary.
        /// </summary>
        public DictionaryAdapter SelectedCitizenship
        {
            get
            {
                return _worker == null || string.IsNullOrEmpty(_worker.Citizenship)
                    ? null
                    : Citizenships.First(c => c.Value == _worker.Citizenship);
            }
            set
            {
                if (value != null)
                    _worker.Citizenship = value.Value;
                else
                    _worker.Citizenship = null;
                RaisePropertyChanged(() => SelectedCitizenship);
            }
        }

        public IEnumerable<DictionaryAdapter> CitizenshipsForForeign { get; protected set; }

        /// <summary>
        /// Reads the country from the foreign address entity and looks it up in
        /// CitizenshipsForForeign. Setting a country creates that entity on demand. Setting null
        /// removes the whole foreign address, including its free text, so both error entries are
        /// cleared and ForeignAddress is notified as well.
        /// </summary>
        public DictionaryAdapter ForeignCountry
        {
            get
            {
                return _worker == null || _worker.ForeignAddress == null ||
                       string.IsNullOrEmpty(_worker.ForeignAddress.Country)
                    ? null
                    : CitizenshipsForForeign.First(c => c.Value == _worker.ForeignAddress.Country);
            }
            set
            {
                if (value != null)
                {
                    if (_worker.ForeignAddress == null)
                        _worker.ForeignAddress = _workerPartBuilder.GetAddressEntity(AddressType.Foreign);
                    _worker.ForeignAddress.Country = value.Value;
                }
                else
                {
                    _worker.ForeignAddress = null;
                    _errorsInfo.ClearDataFor(() => ForeignAddress);
                    _errorsInfo.ClearDataFor(() => ForeignCountry);
                    RaisePropertyChanged(() => ForeignAddress);
                }
                RaisePropertyChanged(() => ForeignCountry);
            }
        }

        /// <summary>
        /// The setter creates the foreign address entity on demand even when the value is null.
        /// This keeps the entity alive with only text in it.
        /// </summary>
        public string ForeignAddress
        {
            get { return _worker.With(w => w.ForeignAddress == null ? null : w.ForeignAddress.ForeignAddress); }
            set
            {
                if (_worker.ForeignAddress == null)
                    _worker.ForeignAddress = _workerPartBuilder.GetAddressEntity(AddressType.Foreign);
                _worker.ForeignAddress.ForeignAddress = value;

                _errorsInfo.ClearDataFor(() => ForeignAddress);
                RaisePropertyChanged(() => ForeignAddress);
            }
        }

        public string RegNumberForForeignPerson
        {
            get { return _worker.With(w => w.RegNumberForForeignPerson); }
            set
            {
                _worker.RegNumberForForeignPerson = value;
                _errorsInfo.ClearDataFor(() => RegNumberForForeignPerson);
                RaisePropertyChanged(() => RegNumberForForeignPerson);
            }
        }

        public IEnumerable<DictionaryAdapter> IdentityDocuments { get; protected set; }

        /// <summary>
        /// The setter first makes sure an identity document exists. A null selection then removes
        /// the whole document, and all six document fields are notified so the view shows them
        /// empty.
        /// </summary>
        public DictionaryAdapter SelectedIdentityDocumentType
        {
            get
            {
                return _worker.With(w => w.IdentityDocument == null || string.IsNullOrEmpty(w.IdentityDocument.DocumentType)
                    ? null
                    : IdentityDocuments.First(d => d.Value == w.IdentityDocument.DocumentType));
            }
            set
            {
                if (_worker.IdentityDocument == null) _worker.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                if (value != null)
                    _worker.IdentityDocument.DocumentType = value.Value;
                else
                {
                    _worker.IdentityDocument = null;
                    RaisePropertyChanged(() => IdentityDocumentSeriesPart1);
                    RaisePropertyChanged(() => IdentityDocumentSeriesPart2);
                    RaisePropertyChanged(() => IdentityDocumentSerialNumber);
                    RaisePropertyChanged(() => IdentityDocumentDate);
                    RaisePropertyChanged(() => IdentityDocumentDepartmentCode);
                    RaisePropertyChanged(() => IdentityDocumentDepartmentName);
                }
                _errorsInfo.ClearDataFor(() => SelectedIdentityDocumentType);
                RaisePropertyChanged(() => SelectedIdentityDocumentType);
            }
        }

        /// <summary>
        /// Like the other document fields, this creates the document on demand. Its error entry is
        /// not cleared here, so a message stays until the next IsValid.
        /// </summary>
        public string IdentityDocumentSeriesPart1
        {
            get { return _worker.With(w => w.IdentityDocument == null ? null : w.IdentityDocument.SeriesPart1); }
            set
            {
                if (_worker.IdentityDocument == null) _worker.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                _worker.IdentityDocument.SeriesPart1 = value;

                RaisePropertyChanged(() => IdentityDocumentSeriesPart1);
            }
        }

        public string IdentityDocumentSeriesPart2
        {
            get { return _worker.With(w => w.IdentityDocument == null ? null : w.IdentityDocument.SeriesPart2); }
            set
            {
                if (_worker.IdentityDocument == null) _worker.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                _worker.IdentityDocument.SeriesPart2 = value;

                RaisePropertyChanged(() => IdentityDocumentSeriesPart2);
            }
        }

        public string IdentityDocumentSerialNumber
        {
            get { return _worker.With(w => w.IdentityDocument == null ? null : w.IdentityDocument.SerialNumber); }
            set
            {
                if (_worker.IdentityDocument == null) _worker.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                _worker.IdentityDocument.SerialNumber = value;

                RaisePropertyChanged(() => IdentityDocumentSerialNumber);
            }
        }

        /// <summary>
        /// Spelled out with explicit null checks because ReceiptDate is nullable and a missing
        /// worker or document must yield null.
        /// </summary>
        public DateTime? IdentityDocumentDate
        {
            get
            {
                return _worker == null
                    ? null
                    : (_worker.IdentityDocument == null ? null : _worker.IdentityDocument.ReceiptDate);
            }
            set
            {
                if (_worker.IdentityDocument == null) _worker.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                _worker.IdentityDocument.ReceiptDate = value;

                RaisePropertyChanged(() => IdentityDocumentDate);
            }
        }

        public string IdentityDocumentDepartmentCode
        {
            get { return _worker.With(w => w.IdentityDocument == null ? null : w.IdentityDocument.GivenOutCode); }
            set
            {
                if (_worker.IdentityDocument == null) _worker.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                _worker.IdentityDocument.GivenOutCode = value;

                RaisePropertyChanged(() => IdentityDocumentDepartmentCode);
            }
        }

        public string IdentityDocumentDepartmentName
        {
            get
            {
                return _worker.With(w => w.IdentityDocument == null ? null : w.IdentityDocument.GivenOutDepartmentName);
            }
            set
            {
                if (_worker.IdentityDocument == null)
                    _worker.IdentityDocument = _workerPartBuilder.GetIIdentityDocumentEntity();
                _worker.IdentityDocument.GivenOutDepartmentName = value;

                RaisePropertyChanged(() => IdentityDocumentDepartmentName);
            }
        }

        /// <summary>
        /// Both boxes are created in SetupViewModel with this view model as owner. Their selection
        /// changes come back through IWeakEventListener.ReceiveWeakEvent.
        /// </summary>
        public IAddressBoxViewModel RegistarationAddress { get; private set; }

        public IAddressBoxViewModel ActualAddress { get; private set; }

        /// <summary>
        /// Turning the flag on while a registration address exists copies all fields into the real
        /// address, creating it with the same address type if needed, and pushes a mapped copy into
        /// the ActualAddress box. Turning it off only changes the flag and leaves the real address
        /// as it is.
        /// </summary>
        public bool IsAddressesEqual
        {
            get { return _isAddressesEqual; }
            set
            {
                _isAddressesEqual = value;
                if (value && _worker.RegistrationAddress != null)
                {
                    if (_worker.RealAddress == null)
                        _worker.RealAddress = _workerPartBuilder.GetAddressEntity(_worker.RegistrationAddress.AddressType);
                    var source = _worker.RegistrationAddress;
                    var dest = _worker.RealAddress;
                    dest.AddressType = source.AddressType;
                    dest.Apartment = source.Apartment;
                    dest.City = source.City;
                    dest.Country = source.Country;
                    dest.District = source.District;
                    dest.ForeignAddress = source.ForeignAddress;
                    dest.House = source.House;
                    dest.Housing = source.Housing;
                    dest.Postcode = source.Postcode;
                    dest.Region = source.Region;
                    dest.Street = source.Street;
                    dest.InhabitedLocality = source.InhabitedLocality;
                    dest.PlanningStructure = source.PlanningStructure;
                    dest.FiasIdentifier = source.FiasIdentifier;
                    dest.KladrCode = source.KladrCode;

                    // The box gets a fresh IAddressData built by MapAddress from the copied
                    // entity, not the registration box's own data object.
                    ActualAddress.Data = MapAddress(dest);
                }
                RaisePropertyChanged(() => IsAddressesEqual);
                RaisePropertyChanged(() => RealAddressCode);
            }
        }

        /// <summary>
        /// Taken from the box's current data rather than the worker entity, and null when the box
        /// has no data or no FIAS identifier.
        /// </summary>
        public string RegistarationAddressCode
        {
            get
            {
                var code = RegistarationAddress?.Data?.FiasIdentifier;
                return code?.ToString();
            }
        }

        public string RealAddressCode
        {
            get
            {
                var code = ActualAddress?.Data?.FiasIdentifier;
                return code?.ToString();
            }
        }

        /// <summary>
        /// Filled in SetupViewModel with every value of the Status enum.
        /// </summary>
        public IEnumerable<Status> Statuses { get; protected set; }

        public Status Status
        {
            get { return _worker == null ? default(Status) : _worker.Status; }
            set
            {
                _worker.Status = value;
                RaisePropertyChanged(() => Status);
            }
        }

        /// <summary>
        /// Clears this field's error entry after writing the document requisites into the worker.
        /// </summary>
        public string StatusConfirmDocument
        {
            get { return _worker == null ? null : _worker.ReqiusiteOfDocumentForStatusConfirm; }
            set
            {
                _worker.ReqiusiteOfDocumentForStatusConfirm = value;
                _errorsInfo.ClearDataFor(() => StatusConfirmDocument);
                RaisePropertyChanged(() => Status);
            }
        }

        #endregion

        #region Zodiac

        public string ZodiacDescription { get { return _zodiacDescription; } }

        public string ZodiacName { get { return _zodiacName; } }

        public string ZodiacPeriod { get { return _zodiacPeriod; } }

        #endregion

        /// <summary>
        /// Raised by ChooseBirthPlace with the birthplace entity to edit and an OK callback.
        /// </summary>
        public UserDialogRequest BirthPlaceDialog { get; protected set; }

        public CanCloseUserDialogRequestt AddressDialogRequest { get; protected set; }

        /// <summary>
        /// Raising a change here lets the view track whether an INN request is running.
        /// </summary>
        public bool EnabledFillInn
        {
            get { return _enabledFillInn; }
            set
            {
                _enabledFillInn = value;
                RaisePropertyChanged(() => EnabledFillInn);
            }
        }

        /// <summary>
        /// True only when last name, first name and patronymic are non-blank, a document type is
        /// chosen, both series parts and the number are filled, and both the birth date and the
        /// issue date are set. Because the preceding check already ensures a type is selected, the
        /// bracketed test comes down to the type's Value being non-blank. FillInn uses this as its
        /// gate.
        /// </summary>
        public bool CanGetInn
        {
            get
            {
                if (!FirstName.IsNullEmptyOrWhiteSpace() && !LastName.IsNullEmptyOrWhiteSpace() &&
                    !Patronymic.IsNullEmptyOrWhiteSpace() && !SelectedIdentityDocumentType.IsNull() &&
                    (!SelectedIdentityDocumentType.IsNotNull() ||
                     !SelectedIdentityDocumentType.Value.IsNullEmptyOrWhiteSpace()) &&
                    !IdentityDocumentSeriesPart1.IsNullEmptyOrWhiteSpace() &&
                    !IdentityDocumentSeriesPart2.IsNullEmptyOrWhiteSpace() &&
                    !IdentityDocumentSerialNumber.IsNullEmptyOrWhiteSpace() && DateBirth.HasValue &&
                    IdentityDocumentDate.HasValue)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Must run before any getter that searches Citizenships, CitizenshipsForForeign or
        /// IdentityDocuments. Those getters call First on these lists.
        /// </summary>
        private void SetupViewModel()
        {
            _errorsInfo = new ViewModelErrorsInfo();

            Genders = Enum.GetValues(typeof(Gender)).Cast<Gender>().ToList();
            Statuses = Enum.GetValues(typeof(Status)).Cast<Status>().ToList();

            // Each dictionary item becomes an adapter whose key is the item's KeyValue and whose
            // display text is its "Specification" field.
            var dic = _dicFabric.GetDictionary(new ItemDictionary() { DictionaryName = "OKCM" });
            Citizenships =
                dic.GetItems().Select(i => new DictionaryAdapter(i.KeyValue, (string)i.GetValueByName("Specification")))
                    .ToList();
            // Foreign countries are the citizenship entries minus the one keyed "643". The same
            // literal, in numeric form, decides RU versus Foreign address type in FillAddress and
            // ReceiveWeakEvent.
            CitizenshipsForForeign = Citizenships.Where(c => c.Key != "643").ToList();

            var identyDic = _dicFabric.GetDictionary(new ItemDictionary() { DictionaryName = "IdentyDocCode" });
            IdentityDocuments =
                identyDic.GetItems()
                    .Select(i => new DictionaryAdapter(i.KeyValue, (string)i.GetValueByName("Specification")))
                    .ToList();

            // Each box is given this instance as its owner, which is how ReceiveWeakEvent can tell
            // the two apart by sender.
            RegistarationAddress = _addressBoxFactory.CreateAddressBox(this);
            ActualAddress = _addressBoxFactory.CreateAddressBox(this);
            BirthPlaceDialog = new UserDialogRequest();
            AddressDialogRequest = new CanCloseUserDialogRequestt();

            ConfigureCommands();
        }

        #region Subscribe and UnSubscribe events


        /// <summary>
        /// Called on OnNavigatedTo. The flag makes repeated navigation to the same instance
        /// harmless.
        /// </summary>
        private void SubscribeEvents()
        {
            if (!_subscribed)
            {
                _eventAggregator.GetEvent<SelectWorkerTabsEvent>().Subscribe(OpenWorkerHandler);
                // UnSubscribeEvents serves both as the close-event handler and as the navigation
                // hook, which is why its argument is optional.
                _eventAggregator.GetEvent<OnWorkerCloseEvent>().Subscribe(UnSubscribeEvents);
                _eventAggregator.GetEvent<ValidateWorkerEvent>().Subscribe(ValidateHandler);
                _subscribed = true;
            }
        }

        private void UnSubscribeEvents(EventArgs args = null)
        {
            if (_subscribed)
            {
                _eventAggregator.GetEvent<SelectWorkerTabsEvent>().Unsubscribe(OpenWorkerHandler);
                _eventAggregator.GetEvent<OnWorkerCloseEvent>().Unsubscribe(UnSubscribeEvents);
                _eventAggregator.GetEvent<ValidateWorkerEvent>().Unsubscribe(ValidateHandler);
                _subscribed = false;
            }
        }

        #endregion

        /// <summary>
        /// Only ever sets IsValid to false and never back to true, so a false already set by
        /// another subscriber is not overwritten.
        /// </summary>
        private void ValidateHandler(ValidateWorkerEventArg arg)
        {
            if (!IsValid())
            {
                arg.IsValid = false;
            }
        }

        #region Open worker

        /// <summary>
        /// Only the first worker is taken; later events are ignored while _worker is set. Address
        /// boxes are filled only for addresses that exist, and then the whole view is refreshed.
        /// </summary>
        private void OpenWorkerHandler(SelectWorkerTabsEventArg args)
        {
            IWorker worker = args.Worker;
            if (_worker == null)
            {
                _worker = worker;

                // The addresses count as equal when both references are the same, which includes
                // both being null, or when the registration address's Equals says so.
                _isAddressesEqual = _worker.RegistrationAddress == _worker.RealAddress ||
                                    (_worker.RegistrationAddress != null &&
                                     _worker.RegistrationAddress.Equals(_worker.RealAddress));

                if (_worker.RegistrationAddress != null)
                    RegistarationAddress.Data = MapAddress(_worker.RegistrationAddress);
                if (_worker.RealAddress != null)
                    ActualAddress.Data = MapAddress(_worker.RealAddress);

                RefreshVisualData();
            }
        }

        #endregion

        /// <summary>
        /// Commands are stored by name in the base class's _commands map, where the view binds to
        /// them.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["FillInn"] = new DelegateCommand(FillInn, CanFillInn);
            _commands["SelectBirthPlace"] = new DelegateCommand(ChooseBirthPlace);
            _commands["RemoveBirthPlace"] = new DelegateCommand(RemoveBirthPlace);
        }

        private bool CanFillInn()
        {
            return EnabledFillInn;
        }

        /// <summary>
        /// Fails fast with a message when CanGetInn is false. Otherwise it takes a snapshot of the
        /// inputs, disables the command, runs the service call on a pool thread and handles the
        /// outcome on the UI thread.
        /// </summary>
        private void FillInn()
        {
            if (!CanGetInn)
            {
                var newLine = Environment.NewLine;
                InfoDialog.Raise(
                    $"Необходимо заполнить: {newLine}ФИО{newLine}Дату рождения{newLine}Данные документа, удостоверяющего личность");
                return;
            }

            SearchInnParams getInnInput = GetInnInput();

            EnabledFillInn = false;

            // The continuation runs whatever the outcome. If GetInn threw, reading prevTask.Result
            // inside the try rethrows the error, which is logged, and finally re-enables the
            // command.
            var getInnTask = Task.Factory.StartNew(() => _innService.GetInn(getInnInput));
            var getInnTaskWithPostProcessing = getInnTask.ContinueWith(prevTask =>
            {
                UIThreadDispatcher.Instance.Invoke(() =>
                {
                    try
                    {
                        // Built from the snapshot rather than the current properties, so edits
                        // made while the request ran are not mixed into the stored record.
                        var currentFIO = new FioEntity(getInnInput.LastName, getInnInput.FirstName, getInnInput.MiddleName);
                        // BirthDate.Value is present here because CanGetInn required DateBirth,
                        // and GetInnInput copies it when present.
                        InnRequestResutProcessing(prevTask.Result, currentFIO, getInnInput.BirthDate.Value);
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                    }
                    finally
                    {
                        EnabledFillInn = true;
                    }
                }, DispatcherPriority.Normal);
            });
        }

        /// <summary>
        /// On success it stores the INN record first and only then sets Inn. If storing throws, Inn
        /// stays unchanged and the exception reaches FillInn's catch. The EnabledFillInn = false
        /// here is undone by FillInn's finally.
        /// </summary>
        private void InnRequestResutProcessing(SearchInnResult searchInnResult, FioEntity currentFIO,
            DateTime birthDate)
        {
            EnabledFillInn = false;
            if (searchInnResult.IsSuccess)
            {
                var receivedInn = new ReceivedInnEntity(currentFIO)
                {
                    BirthDate = birthDate,
                    Inn = searchInnResult.Inn
                };
                RememberInn(receivedInn);
                Inn = searchInnResult.Inn;
            }
            else
            {
                InfoDialog.Raise(searchInnResult.ErrorMessage);
            }
        }

        /// <summary>
        /// The record is written in its own RequiresNew unit of work and committed before the
        /// success message. The message therefore appears only after a commit that did not throw.
        /// </summary>
        private void RememberInn(IReceivedInn receivedInn)
        {
            using (var unitOfWork = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                _dalFacade.Repositories.ReceivedInnRepository.AddReseivedInn(receivedInn);
                unitOfWork.Commit();
            }
            InfoDialog.Raise($"ИНН {receivedInn.Inn} найден успешно и занесен в таблицу");
        }

        /// <summary>
        /// The document number joins the two series parts and the number with no separators. For
        /// example, "45", "06" and "123456" give "4506123456". The dates are copied only when set
        /// and otherwise keep their defaults.
        /// </summary>
        private SearchInnParams GetInnInput()
        {
            var result = new SearchInnParams();
            result.FirstName = FirstName;
            result.LastName = LastName;
            result.MiddleName = Patronymic;
            result.DocumentType = DocumentTypeMapper.MapIdentityDocumentTypeToServiceDocumentType(SelectedIdentityDocumentType);
            result.DocumentNumber = $"{IdentityDocumentSeriesPart1}{IdentityDocumentSeriesPart2}{IdentityDocumentSerialNumber}";

            if (DateBirth.HasValue)
            {
                result.BirthDate = DateBirth.Value;
            }

            if (IdentityDocumentDate.HasValue)
            {
                result.DocumentIssueDate = IdentityDocumentDate.Value;
            }

            return result;
        }

        /// <summary>
        /// Opens the dialog with the worker's current birthplace, or a new entity when there is
        /// none. On OK, a birthplace with all four parts blank is stored as null; otherwise the
        /// edited entity is stored.
        /// </summary>
        private void ChooseBirthPlace()
        {
            BirthPlaceDialog.Raise(
                _worker.Birthplace == null ? _workerPartBuilder.GetBirthplaceEntity() : _worker.Birthplace,
                CommandInfo.GetInfo<IBirthplace>("utility:OKCommand", birthPlace =>
                {
                    if (birthPlace.City.IsNullEmptyOrWhiteSpace() && birthPlace.Country.IsNullEmptyOrWhiteSpace()
                        && birthPlace.District.IsNullEmptyOrWhiteSpace() && birthPlace.Region.IsNullEmptyOrWhiteSpace())
                        _worker.Birthplace = null;
                    else
                        _worker.Birthplace = birthPlace;
                    _errorsInfo.ClearDataFor(() => Birthplace);
                    RaisePropertyChanged(() => Birthplace);
                }));
        }

        /// <summary>
        /// Notifies only when a birthplace was actually removed.
        /// </summary>
        private void RemoveBirthPlace()
        {
            if (_worker.Birthplace != null)
            {
                _worker.Birthplace = null;
                RaisePropertyChanged(() => Birthplace);
            }
        }

        /// <summary>
        /// Starts from an empty error set and validates the worker with Enterprise Library
        /// validation. The first message for each member is mapped onto the matching view property.
        /// A later assignment to the same key replaces an earlier one, so for Snils and Inn a
        /// validator message wins over the hand-written check. The result is true when no error
        /// remains.
        /// </summary>
        private bool IsValid()
        {
            _errorsInfo.Clear();
            var results = Validation.Validate(_worker);
            var firstNameResult = results.GetValidationResultsFor(() => _worker.FirstName);
            var lastNameResult = results.GetValidationResultsFor(() => _worker.LastName);
            var patronymicResult = results.GetValidationResultsFor(() => _worker.Patronymic);
            if (firstNameResult.Any())
                _errorsInfo[() => FirstName] = firstNameResult.FirstOrDefault().Message;
            if (lastNameResult.Any())
                _errorsInfo[() => LastName] = lastNameResult.FirstOrDefault().Message;
            if (patronymicResult.Any())
                _errorsInfo[() => Patronymic] = patronymicResult.FirstOrDefault().Message;

            // The missing-type message applies only when a document exists at all; without one, no
            // document field is checked.
            if (_worker.IdentityDocument != null && string.IsNullOrEmpty(_worker.IdentityDocument.DocumentType))
                _errorsInfo[() => SelectedIdentityDocumentType] = "Не выбран тип документа";
            if (_worker.IdentityDocument.IsNotNull())
            {
                var docResult = Validation.Validate(_worker.IdentityDocument);
                var part1Result = docResult.GetValidationResultsFor(() => _worker.IdentityDocument.SeriesPart1);
                var part2Result = docResult.GetValidationResultsFor(() => _worker.IdentityDocument.SeriesPart2);
                var numberResult = docResult.GetValidationResultsFor(() => _worker.IdentityDocument.SerialNumber);
                if (part1Result.Any())
                    _errorsInfo[() => IdentityDocumentSeriesPart1] = part1Result.FirstOrDefault().Message;
                if (part2Result.Any())
                    _errorsInfo[() => IdentityDocumentSeriesPart2] = part2Result.FirstOrDefault().Message;
                if (numberResult.Any())
                    _errorsInfo[() => IdentityDocumentSerialNumber] = numberResult.FirstOrDefault().Message;
            }

            // Skipped when SNILS is blank or still equals the literal input mask. After stripping
            // "_", "-" and spaces, exactly 11 characters must remain. For example, "123-456-789
            // 01" becomes "12345678901", which has length 11 and passes.
            if (Snils != "___-___-___ __" && !Snils.IsNullEmptyOrWhiteSpace())
            {
                if (Snils.Replace("_", "").Replace("-", "").Replace("_", "").Replace(" ", "").Length != 11)
                    _errorsInfo[() => Snils] = "Неверный СНИЛС";
                var snilsResult = results.GetValidationResultsFor(() => _worker.SNILS);
                if (snilsResult.Any())
                    _errorsInfo[() => Snils] = snilsResult.FirstOrDefault().Message;
            }

            // A non-blank INN must be exactly 12 characters long. The validator result checked
            // next can replace this message.
            if (!Inn.IsNullEmptyOrWhiteSpace() && Inn.Length != 12)
                _errorsInfo[() => Inn] = "Длина ИНН должна составлять 12 символов";
            var innResult = results.GetValidationResultsFor(() => _worker.INN);
            if (innResult.Any())
                _errorsInfo[() => Inn] = innResult.FirstOrDefault().Message;

            // Country and free text are validated only when a foreign address entity exists.
            if (_worker.ForeignAddress != null)
            {
                var foreignResults = Validation.Validate(_worker.ForeignAddress);
                var countryResult = foreignResults.GetValidationResultsFor(() => _worker.ForeignAddress.Country);
                var foreignHomeResult =
                    foreignResults.GetValidationResultsFor(() => _worker.ForeignAddress.ForeignAddress);
                if (countryResult.Any())
                    _errorsInfo[() => ForeignCountry] = countryResult.FirstOrDefault().Message;
                if (foreignHomeResult.Any())
                    _errorsInfo[() => ForeignAddress] = foreignHomeResult.FirstOrDefault().Message;
            }

            var workPhoneResult = results.GetValidationResultsFor(() => _worker.OfficePhoneNumber);
            if (workPhoneResult.Any())
                _errorsInfo[() => PhoneWork] = workPhoneResult.FirstOrDefault().Message;
            var homePhoneResult = results.GetValidationResultsFor(() => _worker.PersonalPhoneNumber);
            if (homePhoneResult.Any())
                _errorsInfo[() => PhoneHome] = homePhoneResult.FirstOrDefault().Message;

            var regNumberResult = results.GetValidationResultsFor(() => _worker.RegNumberForForeignPerson);
            if (regNumberResult.Any())
                _errorsInfo[() => RegNumberForForeignPerson] = regNumberResult.FirstOrDefault().Message;

            var statusDocResult = results.GetValidationResultsFor(() => _worker.ReqiusiteOfDocumentForStatusConfirm);
            if (statusDocResult.Any())
                _errorsInfo[() => StatusConfirmDocument] = statusDocResult.FirstOrDefault().Message;

            var citizenResult = results.GetValidationResultsFor(() => _worker.Citizenship);
            if (citizenResult.Any())
                _errorsInfo[() => SelectedCitizenship] = citizenResult.FirstOrDefault().Message;

            RaisePropertyChanged("");
            return string.IsNullOrEmpty(_errorsInfo.Error);
        }

        /// <summary>
        /// Run after a new worker is set: it clears stale errors, notifies the view and recomputes
        /// the zodiac block.
        /// </summary>
        private void RefreshVisualData()
        {
            _errorsInfo.Clear();
            RaisePropertyChanged("");
            RefreshZodiac();
        }

        /// <summary>
        /// With a birthday, it fetches the sign and formats its period as day and month name in the
        /// current culture. The fixed year only gives the DateTime something to carry those parts.
        /// The description and additional info are trimmed, stripped of tabs and joined with a
        /// newline. Without a birthday, all three texts become null. All three are notified in both
        /// cases.
        /// </summary>
        private void RefreshZodiac()
        {
            if (_worker.Birthday.HasValue)
            {
                var zodiacInfo = _zodiacRepository.GetZodiac(_worker.Birthday.Value);
                _zodiacName = zodiacInfo.Name;
                _zodiacPeriod = string.Format("{0} - {1}",
                    new DateTime(2015, zodiacInfo.Period.FromMonth, zodiacInfo.Period.FromDay).ToString("dd MMMM"),
                    new DateTime(2015, zodiacInfo.Period.ToMonth, zodiacInfo.Period.ToDay).ToString("dd MMMM"));
                _zodiacDescription = string.Format("{0}{1}{2}",
                    zodiacInfo.Description.Trim().Replace("\t", ""),
                    Environment.NewLine,
                    zodiacInfo.AdditionalInfo.Trim().Replace("\t", ""));
            }
            else
            {
                _zodiacName = null;
                _zodiacDescription = null;
                _zodiacPeriod = null;
            }
            RaisePropertyChanged(() => ZodiacDescription);
            RaisePropertyChanged(() => ZodiacName);
            RaisePropertyChanged(() => ZodiacPeriod);
        }

        /// <summary>
        /// Dispatches by sender: each of the two address boxes returns true, even when the
        /// arguments are not a selection change, and any other sender returns false.
        /// </summary>
        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (sender == RegistarationAddress)
            {
                var eventArgs = e as SelectionChangedEventArgs<IAddressData>;
                if (eventArgs != null)
                {
                    // Clearing the registration box removes the registration address entity from
                    // the worker.
                    if (eventArgs.NewValue == null)
                        _worker.RegistrationAddress = null;
                    else
                    {
                        // The entity is created on demand, with its type chosen from the country
                        // code; FillAddress then overwrites every field.
                        if (_worker.RegistrationAddress == null)
                            _worker.RegistrationAddress =
                                _workerPartBuilder.GetAddressEntity(eventArgs.NewValue.CountryCode == 643
                                    ? AddressType.RU
                                    : AddressType.Foreign);
                        FillAddress(_worker.RegistrationAddress, eventArgs.NewValue, RegistarationAddress.Text);
                        // While the addresses are flagged equal, the same selection is mirrored
                        // into the actual box and the real address entity. The actual box's own
                        // Text supplies the foreign free text.
                        if (IsAddressesEqual)
                        {
                            ActualAddress.Data = RegistarationAddress.Data;
                            if (_worker.RealAddress == null)
                                _worker.RealAddress =
                                    _workerPartBuilder.GetAddressEntity(eventArgs.NewValue.CountryCode == 643
                                        ? AddressType.RU
                                        : AddressType.Foreign);
                            FillAddress(_worker.RealAddress, eventArgs.NewValue, ActualAddress.Text);
                            RaisePropertyChanged(() => RealAddressCode);
                        }
                        RaisePropertyChanged(() => RegistarationAddressCode);
                    }
                }
                return true;
            }

            // Changes in the actual box update only the real address and leave IsAddressesEqual as
            // it is.
            if (sender == ActualAddress)
            {
                var eventArgs = e as SelectionChangedEventArgs<IAddressData>;
                if (eventArgs != null)
                {
                    if (eventArgs.NewValue == null)
                        _worker.RealAddress = null;
                    else
                    {
                        if (_worker.RealAddress == null)
                            _worker.RealAddress =
                                _workerPartBuilder.GetAddressEntity(eventArgs.NewValue.CountryCode == 643
                                    ? AddressType.RU
                                    : AddressType.Foreign);
                        FillAddress(_worker.RealAddress, eventArgs.NewValue, ActualAddress.Text);
                        RaisePropertyChanged(() => RealAddressCode);
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Overwrites every field of the entity from the box data. The postcode is zero-padded to
        /// six digits, so 1234 becomes "001234". A numeric region code becomes two digits, so 7
        /// becomes "07"; otherwise the region text is used, or null when both are missing. Foreign
        /// free text is kept only for the Foreign type.
        /// </summary>
        private void FillAddress(LANBEREL.OrgStructure.DAL.Entities.IAddress address, IAddressData addressData, string foreignAddress)
        {
            address.AddressType = addressData.CountryCode == 643 ? AddressType.RU : AddressType.Foreign;
            address.Postcode = addressData.PostIndex.HasValue ? addressData.PostIndex.Value.ToString("D6") : null;
            address.Country = addressData.Country;
            if (addressData.RegionCode.HasValue)
                address.Region = addressData.RegionCode.Value.ToString("D2");
            else if (!string.IsNullOrEmpty(addressData.Region))
                address.Region = addressData.Region;
            else address.Region = null;
            address.District = addressData.District;
            address.City = addressData.City;
            address.InhabitedLocality = addressData.Locality;
            address.PlanningStructure = addressData.PlanningStructure;
            address.Street = addressData.Street;
            address.House = addressData.House;
            address.Housing = addressData.Housing;
            address.Apartment = addressData.Flat;
            address.ForeignAddress = null;
            if (address.AddressType == AddressType.Foreign)
                address.ForeignAddress = foreignAddress;
            address.KladrCode = addressData.KladrCode;
            address.FiasIdentifier = addressData.FiasIdentifier;
        }

        /// <summary>
        /// Reverses FillAddress for display. A numeric postcode or region is parsed back to a
        /// number, so "001234" gives 1234 and "07" gives 7, which FillAddress would format again as
        /// "001234" and "07". A non-numeric region goes to Region as text. The address type and
        /// foreign free text are not carried over.
        /// </summary>
        private IAddressData MapAddress(LANBEREL.OrgStructure.DAL.Entities.IAddress address)
        {
            var result = new AddressData();
            uint postIndex;
            if (uint.TryParse(address.Postcode, out postIndex))
                result.PostIndex = postIndex;
            result.Country = address.Country;
            uint regionCode;
            if (uint.TryParse(address.Region, out regionCode))
                result.RegionCode = regionCode;
            else result.Region = address.Region;
            result.District = address.District;
            result.City = address.City;
            result.Locality = address.InhabitedLocality;
            result.PlanningStructure = address.PlanningStructure;
            result.Street = address.Street;
            result.House = address.House;
            result.Housing = address.Housing;
            result.Flat = address.Apartment;
            result.KladrCode = address.KladrCode;
            result.FiasIdentifier = address.FiasIdentifier;
            return result;
        }
    }
}
