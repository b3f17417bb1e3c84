/*
 * Wizard step that takes a contract number, asks the update server whether the contract is
 * self-completion, then fetches certificate requisites, either by a manager certificate or by the
 * company INN, before moving on to the certificate-creation step. GoNext validates the number and
 * runs the server check on a worker task. IsSelfCompletionContract then picks a branch on the UI
 * thread: GetRequisitesByCertificate signs the contract number with a certificate, while
 * GetRequisitesByInn uses a stored or entered INN. Both branches end in SaveCertificatesRequisites
 * and NavigateNext, or in an error dialog. The WizardContext arrives through a StepEvent of type
 * Contract and is shared with the other steps, and IsBusy is set while a request runs and turns
 * off all three commands. One CancellationTokenSource serves every task and is cancelled when the
 * view is navigated away from.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Interface.Wizard;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using SPSClientServiceProxy.SPSClientServiceReference;
using Application = System.Windows.Application;
using MessageBoxImage = System.Windows.MessageBoxImage;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Implements IDataErrorInfo by handing reads to _errorsInfo. The Prism region interfaces let
    /// the view be dropped when it is deactivated and let it cancel its work when it is left.
    /// </summary>
    public class ContractStepViewModel : WithCommandsViewModel, IRegionMemberLifetime, IDataErrorInfo,
        IConfirmNavigationRequest, INavigationAware
    {
        private readonly IWcfFactory _wcfFactory;

        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IUnityContainer _container;
        private readonly IViewModelErrorsInfo _errorsInfo;
        private readonly IApplicationSettingsService _settingsService;
        /// <summary>
        /// Created once in the constructor and never replaced, so after OnNavigatedFrom cancels it,
        /// every task this instance starts later gets an already cancelled token.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;

        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Volatile because worker tasks write IsBusy in their catch blocks while the UI thread
        /// reads it for the commands' CanExecute.
        /// </summary>
        private volatile bool _isBussy;
        /// <summary>
        /// Null until a StepEvent of type Contract arrives. Cancel, GoPrev and GoNext all
        /// dereference it, so it must be set before any command runs.
        /// </summary>
        private WizardContext _context;
        private string _contractNumber;


        public ContractStepViewModel(IEventAggregator eventAggregator, IRegionManager regionManager,
            IHostContentFactory hostFactory, IUnityContainer container, IViewModelErrorsInfo errorsInfo,
            IApplicationSettingsService settingsService, IWcfFactory wcfFactory, ILoggerFacade logger)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _container = container;
            _errorsInfo = errorsInfo;
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _logger = logger;
            KeyCarrierDialog = new CanCloseUserDialogRequestt();
            _cancellationTokenSource = new CancellationTokenSource();
            ErrorDialog = new UserDialogRequest();
            InputDialog = new UserDialogRequest();

            ConfigureCommands();
            SubscribeEvents();
        }

        private void ConfigureCommands()
        {
            _commands["GoPrev"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(GoPrev, () => !IsBusy));

            _commands["GoNext"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(GoNext, () => !IsBusy));

            // Publishes CloseEvent with the context's HostRegionName. StepsViewModel shows that
            // string as the close prompt, or its default text when the string is null or empty.
            _commands["Cancel"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(() => _eventAggregator
                    .GetEvent<CloseEvent>().Publish(_context.GetItem<String>("HostRegionName")), () => !IsBusy));
        }

        /// <summary>
        /// The publish follows the navigate request so that a Greetings view model created by that
        /// request, which subscribes in its constructor, can receive the same context.
        /// </summary>
        private void GoPrev()
        {
            _regionManager.RequestNavigate("inf:CrmRegWizardRegion",
                ViewNames.CrmRegWizardWithContract_GreetingsStepView);

            _eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.Greetings, _context));
        }

        private void GoNext()
        {
            // Set before validation so the commands turn off at once. The invalid return and each
            // error path below clear it again.
            IsBusy = true;

            if (!Validate(this))
            {
                IsBusy = false;
                return;
            }

            // Stored before the server call so that later steps read the validated number from the
            // context.
            _context.AddItem("ContractNumber", ContractNumber);

            // получаем CancellationToken для проверки на прерывание выполнения задачи
            CancellationToken ct = _cancellationTokenSource.Token;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Host and port of the update server. Each requisites request reads the same
                    // pair again.
                    var hostName = _settingsService.GetSetting<string>("inf:UpdateServerHost");
                    var port = _settingsService.GetSetting<int>("inf:UpdateServerPort");

                    ct.ThrowIfCancellationRequested();

                    var needManagerCertificate = true;
                    using (var proxy = _wcfFactory.CreateSPSClientServiceProxy(hostName, port))
                    {
                        proxy.Proxy.Open();
                        // The server reports whether the contract is self-completion. A true
                        // answer makes needManagerCertificate false, which selects the INN branch;
                        // a false answer selects the certificate branch.
                        needManagerCertificate = !proxy.Proxy.IsSelfCompletionContract(ContractNumber);
                    }
                    _context.AddItem("NeedManagerCertificate", needManagerCertificate);
                    ct.ThrowIfCancellationRequested();

                    // The next branch raises dialogs and adds views to regions, so it must run on
                    // the UI thread. IsBusy is cleared first; a request started from the invoked
                    // branch sets it again and clears it when that request ends.
                    UIThreadDispatcher.Instance.Invoke(() =>
                    {
                        IsBusy = false;
                        IsSelfCompletionContract(needManagerCertificate);
                    });
                }
                catch (Exception ex)
                {
                    // The error dialog is raised on the UI dispatcher, while IsBusy is cleared
                    // from the worker thread.
                    UIThreadDispatcher.Instance.Invoke(() => { ErrorDialog.Raise(ex.Message); });
                    _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                    IsBusy = false;
                }
            }, ct);
        }

        private void SubscribeEvents()
        {
            // Every step view model subscribes to the same event. This one keeps the context only
            // from Contract events and ignores the others.
            _eventAggregator.GetEvent<StepEvent>().Subscribe(s => {
                if(s.Type == StepType.Contract)
                    _context = s.Context;
            });
        }

        #region INavigationAware

        /// <summary>
        /// Always allows leaving the step.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext,
            Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Returning true lets Prism reuse an existing instance for navigation to this view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Stops pending server work. Tasks check the token before their server calls, and
            // GoNext checks it again after the self-completion query.
            _cancellationTokenSource.Cancel();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion


        #region IRegionMemberLifetime

        /// <summary>
        /// False lets Prism remove the view from its region once it is deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Both members read the messages that Validate wrote into _errorsInfo.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        #endregion

        #region Props

        /// <summary>
        /// Raises PropertyChanged on every set, including sets from worker threads. The command
        /// CanExecute delegates read this value.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBussy; }
            private set
            {
                _isBussy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Checked only inside Validate, which GoNext calls. The setter drops the stored error, and
        /// the PropertyChanged raised by ClearErrorFor is the only change notice the setter sends.
        /// </summary>
        [StringLengthNullableValidator(1, 50, Tag = "Номер договора")]
        public string ContractNumber
        {
            get { return _contractNumber; }
            set
            {
                _contractNumber = value;
                ClearErrorFor(() => ContractNumber);
            }
        }

        public UserDialogRequest ErrorDialog { get; set; }
        /// <summary>
        /// Raised with the host that shows the key-carrier view for choosing a manager certificate.
        /// </summary>
        public CanCloseUserDialogRequestt KeyCarrierDialog { get; private set; }
        /// <summary>
        /// Raised with empty text and an OK command that passes the trimmed entered INN to
        /// GetRequisitesByInn.
        /// </summary>
        public UserDialogRequest InputDialog { get; private set; }

        #endregion

        #region Методы обеспечивающие выбор сертификатов

        /// <summary>
        /// Runs on the UI thread, called from GoNext with the negated server answer. When a
        /// certificate is needed, it uses one already in the context or opens the key-carrier
        /// dialog. Otherwise it fetches by INN. Example: Mode EditCompany with CompanyINN set goes
        /// straight to GetRequisitesByInn, while any other mode, or an empty INN, opens
        /// InputDialog.
        /// </summary>
        private void IsSelfCompletionContract(bool needManagerCertificate)
        {
            try
            {
                if (needManagerCertificate)
                {
                    var certificate = _context.GetItem<X509Certificate2>("ManagerCertificate");

                    if (certificate == null)
                    {
                        var keyCarrierView = _container.Resolve<KeyCarrierView>();
                        keyCarrierView.ViewModel.SelectMode = true;

                        BaseCanCloseContent host = _hostFactory.CreateHost();
                        // A property change on the host triggers a fetch with the current
                        // selection; the handler is detached once a certificate is chosen, so the
                        // request is made once. A null selection only clears IsBusy in
                        // GetRequisitesByCertificate.
                        System.ComponentModel.PropertyChangedEventHandler onHostChanged = null;
                        onHostChanged = (sender, e) =>
                        {
                            if (keyCarrierView.ViewModel.SelectedCertificate != null)
                                host.PropertyChanged -= onHostChanged;
                            GetRequisitesByCertificate(keyCarrierView.ViewModel.SelectedCertificate);
                        };
                        host.PropertyChanged += onHostChanged;

                        KeyCarrierDialog.Raise(host);
                        _regionManager.AddToRegion(host.RegionName, keyCarrierView);
                    }
                    else
                    {
                        GetRequisitesByCertificate(certificate);
                    }
                }
                else
                {
                    var inn = _context.GetItem<String>("CompanyINN");
                    var mode = _context.GetItem<ReleaseCertMode>("Mode");


                    if (!inn.IsNullEmpty() && mode == ReleaseCertMode.EditCompany)
                    {
                        GetRequisitesByInn(inn);
                    }
                    else
                    {
                        ThreadExtensions.Invoke(UIThreadDispatcher.Instance, () => InputDialog.Raise(string.Empty,
                              CommandInfo.GetInfo<string>("utility:OKCommand", enteredInn => GetRequisitesByInn(enteredInn.Trim()))),
                            DispatcherPriority.Normal);
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures while resolving the view or raising dialogs. A request that has
                // already started clears IsBusy itself.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                UIThreadDispatcher.Instance.Invoke(() => { ErrorDialog.Raise(ex.Message); });
                IsBusy = false;
            }
        }

        /// <summary>
        /// Sets IsBusy, then on a worker task sends the contract number and the INN to the update
        /// server, saves the returned requisites and navigates on the UI thread. NavigateNext or
        /// the catch clears IsBusy.
        /// </summary>
        private void GetRequisitesByInn(string inn)
        {
            try
            {
                IsBusy = true;
                var ct = _cancellationTokenSource.Token;

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ct.ThrowIfCancellationRequested();
                        var hostName = _settingsService.GetSetting<string>("inf:UpdateServerHost");
                        var port = _settingsService.GetSetting<int>("inf:UpdateServerPort");

                        var certificatesRequisitesResponse = string.Empty;
                        using (var proxy = _wcfFactory.CreateSPSClientServiceProxy(hostName, port))
                        {
                            // ContractNumber is read from the property when this runs on the
                            // worker thread.
                            certificatesRequisitesResponse = proxy.Proxy.GetCertificatesRequisites(ContractNumber, inn);
                        }

                        SaveCertificatesRequisites(certificatesRequisitesResponse);

                        // NavigateNext touches regions and the event aggregator, so it is invoked
                        // on the UI dispatcher.
                        ThreadExtensions.Invoke(UIThreadDispatcher.Instance, NavigateNext, DispatcherPriority.Normal);
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                        UIThreadDispatcher.Instance.Invoke(() => ErrorDialog.Raise(ex.Message));
                        IsBusy = false;
                    }
                }, ct);
            }
            catch (Exception ex)
            {
                // Catches failures raised before the task is scheduled. Errors inside the task are
                // handled by the task's own catch.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                UIThreadDispatcher.Instance.Invoke(() => { ErrorDialog.Raise(ex.Message); });
                IsBusy = false;
            }
        }

        /// <summary>
        /// A null certificate only clears IsBusy. Otherwise the certificate is stored in the
        /// context, the contract number is signed with it on the calling thread, and the signed
        /// value is sent to the server on a worker task.
        /// </summary>
        private void GetRequisitesByCertificate(X509Certificate2 certificate)
        {
            X509Certificate2 emptyCert = null;
            try
            {
                if (certificate == null)
                {
                    IsBusy = false;
                    return;
                }

                // Set until the request ends, as in GetRequisitesByInn.
                IsBusy = true;

                // Stored before the request so that a retry through IsSelfCompletionContract uses
                // it without showing the key-carrier dialog.
                _context.AddItem("ManagerCertificate", certificate);

                // Signing happens before the task starts, so a signing failure lands in the outer
                // catch.
                var signedContractBase64 = Helper.SignString(ContractNumber, certificate);

                var ct = _cancellationTokenSource.Token;

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ct.ThrowIfCancellationRequested();
                        var hostName = _settingsService.GetSetting<string>("inf:UpdateServerHost");
                        var port = _settingsService.GetSetting<int>("inf:UpdateServerPort");

                        var certificatesRequisitesResponse = string.Empty;
                        using (var proxy = _wcfFactory.CreateSPSClientServiceProxy(hostName, port))
                        {
                            certificatesRequisitesResponse = proxy.Proxy.GetDataForCertificate3(signedContractBase64);
                        }

                        SaveCertificatesRequisites(certificatesRequisitesResponse);

                        ThreadExtensions.Invoke(UIThreadDispatcher.Instance, NavigateNext, DispatcherPriority.Normal);
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                        UIThreadDispatcher.Instance.Invoke(() => ErrorDialog.Raise(ex.Message));
                        // Resets the stored certificate so that the next attempt asks for a
                        // certificate again instead of reusing the one that failed.
                        _context.AddItem("ManagerCertificate", emptyCert);
                        IsBusy = false;
                    }
                }, ct);
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                UIThreadDispatcher.Instance.Invoke(() => { ErrorDialog.Raise(ex.Message); });
                IsBusy = false;
            }
        }

        /// <summary>
        /// Throws on a null response, or when the requisites file is absent after Save. The
        /// callers' catch blocks turn either case into an error dialog and clear IsBusy.
        /// </summary>
        private void SaveCertificatesRequisites(string certificatesRequisitesResponse)
        {
            if (certificatesRequisitesResponse == null)
                throw new Exception("Не удалось загрузить реквизиты сертификатов.");

            // сохраняем xml реквизитов сертификатов
            var certificatesRequisites = new CertificatesRequisites(certificatesRequisitesResponse);
            certificatesRequisites.Save();

            // проверяем, сохранился ли файл реквизитов
            if (!File.Exists(Helper.FullPath("CertificatesRequisites.xml")))
                throw new Exception("Не удалось загрузить реквизиты сертификатов.");
        }

        /// <summary>
        /// Clears IsBusy, then hands the context to the CreateCertificates step in the same order
        /// as GoPrev: navigate first, then publish.
        /// </summary>
        private void NavigateNext()
        {
            IsBusy = false;
            _regionManager.RequestNavigate("inf:CrmRegWizardRegion",
                ViewNames.CrmRegWizardWithContract_CreateCertificatesStepView);
            _eventAggregator.GetEvent<StepEvent>()
                .Publish(new StepEvent.Payload(StepType.CreateCertificates, _context));
        }

        #endregion

        #region ValidationHelpers

        /// <summary>
        /// Clears old errors unless errorsClear is false, then runs Enterprise Library validation
        /// over obj's attributes. Each message is written under its key in _errorsInfo, with
        /// PropertyChanged raised for that key so that bindings re-read the IDataErrorInfo indexer.
        /// The return value is the overall IsValid.
        /// </summary>
        private bool Validate<T>(T obj, bool errorsClear = true)
        {
            if (errorsClear) ErrorsClear(obj);

            ValidationResults result = Validation.Validate(obj);
            foreach (ValidationResult item in result)
            {
                _errorsInfo[item.Key] = item.Message;
                RaisePropertyChanged(item.Key);
            }
            return result.IsValid;
        }

        private void ErrorsClear(Object target)
        {
            _errorsInfo.Clear();
            // Raises PropertyChanged for every public property of the runtime type so that
            // bindings drop their old error markers.
            foreach (PropertyInfo info in target.GetType().GetProperties())
            {
                RaisePropertyChanged(info.Name);
            }
        }

        private void ClearErrorFor(Expression<Func<object>> expression)
        {
            // Removes only this one property's entry and leaves the other errors in place.
            _errorsInfo.ClearDataFor(expression);
            RaisePropertyChanged(expression);
        }

        #endregion
    }
}
