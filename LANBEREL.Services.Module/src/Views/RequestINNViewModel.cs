/*
 * Collects a person's name, birth date and identity document, asks an INN lookup service for the
 * person's INN and stores an INN that is found. Identity document types are loaded from a
 * dictionary when the view model is built. The RequestINN command checks the fields, copies them
 * into a SearchInnParams and runs the lookup on a background task. The result comes back on the UI
 * dispatcher, where a success is saved through a unit-of-work scope and announced with the
 * RequestInnCompleted event, and a failure or exception is shown through InfoDialog.
 * EnabledFillInn is the shared flag that blocks a second request until the first has finished.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Services.Module.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.GetInnServiceProxy.Services;
using LANBEREL.GetInnServiceProxy.Entities;
using LANBEREL.GetInnServiceProxy.Utils;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Services.Module.Views
{
    public class RequestINNViewModel : WithCommandsViewModel, IPrivateCabinetsViewModel, IRequestINNViewModel
    {
        private IInfrastructureDalFacade _dalFacade;
        protected IEventAggregator _eventAggregator;
        protected IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;
        /// <summary>
        /// Backing field for CanCloseDialog; only the Close command sets it in this class.
        /// </summary>
        private bool _canClose;

        private readonly ILoggerFacade _logger;
        private IInfrastructureUoWService _uowService;
        private readonly ISerializableDictionaryService _dicService;
        private string _lastName;
        private string _firstName;
        private string _patronymic;
        private string _inn;
        /// <summary>
        /// True while no lookup is running; it gates the RequestINN command and is cleared for the
        /// length of a lookup.
        /// </summary>
        private bool _enabledFillInn;
        private DateTime _dateBirth;
        private DateTime _identityDocumentDate;
        private string _documentNumber;
        private DictionaryAdapter _selectedIdentityDocumentType;

        private readonly IInnService _innService;

        public RequestINNViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IHostContentFactory hostFactory,
            ISerializableDictionaryService dicService, ILoggerFacade logger, IInnService innService,
            IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _dicService = dicService;
            _innService = innService;

            InfoDialog = new UserDialogRequest();

            EnabledFillInn = true;

            // Both dates start at the current moment, so a form sent without touching them submits
            // today's date.
            _dateBirth = DateTime.Now;
            _identityDocumentDate = DateTime.Now;

            this._logger = logger;

            ConfigureCommands();

            SetupViewModel();
        }

        private void SetupViewModel()
        {
            // Identity document types come from the serialized dictionary named IdentyDocCode.xml;
            // each entry's Key and Label become one DictionaryAdapter, in the order the dictionary
            // lists them.
            var dic = _dicService.GetDictionaryByName("IdentyDocCode.xml");

            IdentityDocuments = dic.EntriesCollection.Select(i => new DictionaryAdapter(i.Key, i.Label)).ToObservableCollection();
        }

        public UserDialogRequest InfoDialog { get; }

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
        /// True only when the first, last and middle names and the document number are not null,
        /// empty or whitespace, and a document type is selected whose Value is not blank; for
        /// example, an empty Patronymic makes it false and blocks the request.
        /// </summary>
        public bool IsRequeredFieldsAreFilled
        {
            get
            {
                return (FirstName.IsNullEmptyOrWhiteSpace()
                        || LastName.IsNullEmptyOrWhiteSpace()
                        || Patronymic.IsNullEmptyOrWhiteSpace()
                        || SelectedIdentityDocumentType.IsNull()
                        || (( SelectedIdentityDocumentType.IsNotNull() && SelectedIdentityDocumentType.Value.IsNullEmptyOrWhiteSpace()))
                        || DocumentNumber.IsNullEmptyOrWhiteSpace()
                        || DateBirth == null
                        || IdentityDocumentDate == null)
                        ? false
                        : true;
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        public string Patronymic
        {
            get { return _patronymic; }
            set
            {
                _patronymic = value;
                RaisePropertyChanged(() => Patronymic);
            }
        }

        public string DocumentNumber
        {
            get { return _documentNumber; }
            set
            {
                _documentNumber = value;
                RaisePropertyChanged(() => DocumentNumber);
            }
        }

        public DateTime DateBirth
        {
            get { return _dateBirth; }
            set
            {
                // DateTime.MinValue is ignored and the previous date kept, but the change is still
                // raised so the bound control reads back and shows the kept date.
                if (value != DateTime.MinValue)
                {
                    _dateBirth = value;
                } 
                RaisePropertyChanged(() => DateBirth);
            }
        }

        public DictionaryAdapter SelectedIdentityDocumentType
        {
            get { return _selectedIdentityDocumentType; }
            set
            {
                // A null selection is ignored in the same way, so once a type is chosen the
                // property can't be set back to null.
                if (value != null)
                {
                    _selectedIdentityDocumentType = value;
                }
                RaisePropertyChanged(() => SelectedIdentityDocumentType);
            }
        }

        public DateTime IdentityDocumentDate
        {
            get { return _identityDocumentDate; }
            set
            {
                if (value != DateTime.MinValue)
                {
                  _identityDocumentDate = value;
                }
               
                RaisePropertyChanged(() => IdentityDocumentDate);
            }
        }

        public ObservableCollection<DictionaryAdapter> IdentityDocuments { get; set; }

        public string Inn
        {
            get { return _inn; }
            set
            {
                _inn = value;
                RaisePropertyChanged(() => Inn);
            }
        }

        public bool KeepAlive => false;

        /// <summary>
        /// Navigation away from this view is confirmed at once, without asking the user.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback.Invoke(true);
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

        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// The entity is added and committed inside one unit-of-work scope before
        /// RequestInnCompleted is published with a null payload and the success message is shown;
        /// if the add or the commit throws, neither follows and the exception reaches the catch in
        /// HandleRequestINN.
        /// </summary>
        private void RememberInn(IReceivedInn receivedInn)
        {
            using (var scope = _uowService.GetScope())
            {
                _dalFacade.Repositories.ReceivedInnRepository.AddReseivedInn(receivedInn);
                scope.Commit();
            }
            _eventAggregator.GetEvent<RequestInnCompleted>().Publish(null);
            InfoDialog.Raise(string.Format("ИНН {0} найден успешно и занесен в таблицу", receivedInn.Inn));
        }

        #region Commands

        private void ConfigureCommands()
        {
            _commands["Close"] = new DelegateCommand(OnClose);
            // RequestINN may execute only while EnabledFillInn is true; Close just marks the
            // dialog as closable.
            _commands["RequestINN"] = new DelegateCommand(HandleRequestINN, () => EnabledFillInn);
        }

        private void HandleRequestINN()
        {
            // Checking happens before anything is sent; a missing field shows a message and leaves
            // EnabledFillInn as it was.
            if (!IsRequeredFieldsAreFilled)
            {
                InfoDialog.Raise("Необходимо заполнить все поля");
                return;
            }

            // The input is copied on the UI thread before the task starts, so the background call
            // never reads bound properties and the saved record uses exactly the values that were
            // sent.
            var getInnInput = GetInnInput();
            // Cleared before the task starts so a second request is refused while this one runs;
            // the finally block below sets it back.
            EnabledFillInn = false;

            // GetInn runs on a thread pool task; the continuation hands processing back to the UI
            // dispatcher because it touches bound properties and dialogs. prevTask.Result rethrows
            // if GetInn failed; the error is then shown, and EnabledFillInn is set back to true either way.
            System.Threading.Tasks.Task.Factory.StartNew(() => _innService.GetInn(getInnInput)).ContinueWith(prevTask =>
            {
                var dispatcher = UIThreadDispatcher.Instance;
                dispatcher.Invoke(() =>
                {
                    try
                    {
                        var currentFio = new FioEntity(getInnInput.LastName, getInnInput.FirstName, getInnInput.MiddleName);
                        // BirthDate always has a value here because GetInnInput fills it from the
                        // non-nullable DateBirth.
                        InnRequestResutProcessing(prevTask.Result, currentFio, getInnInput.BirthDate.Value);
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(ex.ToString(), Category.Exception, Priority.High);
                        InfoDialog.Raise(ex.GetBaseException().Message);
                    }
                    finally
                    {
                        EnabledFillInn = true;
                    }
                }, DispatcherPriority.Normal);
            });
        }


        /// <summary>
        /// A successful lookup becomes a ReceivedInnEntity holding the sent name, the birth date
        /// and the returned INN, which RememberInn stores; an unsuccessful one only shows the
        /// service's ErrorMessage, and nothing is saved.
        /// </summary>
        private void InnRequestResutProcessing(SearchInnResult searchInnResult, FioEntity currentFIO, DateTime birthDate)
        {
            if (searchInnResult.IsSuccess)
            {
                var receivedInn = new ReceivedInnEntity(currentFIO)
                {
                    BirthDate = birthDate,
                    Inn = searchInnResult.Inn
                };
                RememberInn(receivedInn);
            }
            else
            {
                InfoDialog.Raise(searchInnResult.ErrorMessage);
            }
        }

        /// <summary>
        /// Patronymic is sent as MiddleName, and DocumentTypeMapper turns the selected document
        /// type into the service's own document type.
        /// </summary>
        private SearchInnParams GetInnInput()
        {
            return new SearchInnParams
            {
                FirstName = FirstName,
                LastName = LastName,
                MiddleName = Patronymic,
                DocumentType = DocumentTypeMapper.MapIdentityDocumentTypeToServiceDocumentType(SelectedIdentityDocumentType),
                DocumentNumber = DocumentNumber,
                BirthDate = DateBirth,
                DocumentIssueDate = IdentityDocumentDate
            };
        }

        /// <summary>
        /// Only sets CanCloseDialog; the property change notification is how this reaches anything
        /// observing the view model.
        /// </summary>
        private void OnClose()
        {
            CanCloseDialog = true;
        }
        #endregion
    }
}
