/*
 * Drives the first step of adding a company. When the GoNext command fires, the bound CreationType
 * picks one of four paths: certificate import, the contract registration wizard, navigation to the
 * company type view, or loading from the sync server. On the certificate path, a certificate store
 * dialog passes the chosen certificate to ProcessCompanyAddByCertificate, which runs an import
 * activity behind a progress dialog. The import callback stores its status and result in two
 * fields. After the progress view closes, a handler reads those fields and either registers the
 * company on the server after a confirmation and extra checks, or imports it with its connections.
 * Both outcomes navigate to the company edit view and pass it the import arguments through an
 * event.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;

using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Resources.Common;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Commands;

using LANBEREL.Utility.MVVM;

using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Misc;
using TORDALOR.Utility.Misc;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.PresentationLibrary;
using LANBEREL.Infrastructure.Module.Constants;
using Microsoft.Practices.Prism.Regions.Behaviors;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Module.Views.Companies.Utility;
using Helper = TORDALOR.Crypto.Helper;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// ViewModel для мастера регистрации участника системы в БД занятой с помощью сертификата
    /// </summary>
    public class CompanyCreationTypeViewModel : WithCommandsViewModel, IRegionMemberLifetime
    {
        #region Свойства для реализации использования интерфейса IRegionMemberLifetime

        /// <summary>
        /// Returning false tells Prism not to keep this view in its region after navigation moves
        /// away from it.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion 

        #region Открытые свойства ViewModel

        /// <summary>
        /// Тип создания новой компании
        /// </summary>
        public CompanyCreationType CreationType
        {
            get { return _creationType; }
            // The setter raises PropertyChanged on every assignment, even when the value has not
            // changed.
            set
            {
                _creationType = value;
                RaisePropertyChanged( () => CreationType);
            }
        }

        /// <summary>
        /// Запрос к интерфейсу на вывод всплывающего сообщения
        /// </summary>
        public UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// Событие для открытия диалога выбора сертификата
        /// </summary>
        public CanCloseUserDialogRequestt ChooseCertificateDialogRequest { get; private set; }

        /// <summary>
        /// Запрос на вывод диалога заполнения отчета о выполнении операции с прогрессом
        /// </summary>
        public CanCloseUserDialogRequestt ProgressReportRequest { get; private set; }

        /// <summary>
        /// Запрос на вывод диалога мастера
        /// </summary>
        public CanCloseUserDialogRequestt WizardDialog { get; private set; }

        /// <summary>
        /// Запрос на вывод диалога с сообщением об ошибке
        /// </summary>
        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// Запрос на вывод диалога подтверждения регистрации компании на сервере
        /// </summary>
        public UserDialogRequest ConfirmDialog { get; private set; }

        /// <summary>
        /// Запрос на вывод диалога с редакцией компании с выводом данных по сертификату
        /// </summary>
        public CanCloseUserDialogRequestt EditCompanyDialog { get; private set; }

        /// <summary>
        /// Запрос на вывод диалога абонентов системы ОСС
        /// </summary>
        public CanCloseUserDialogRequestt SelectAbonentRequest { get; } = new CanCloseUserDialogRequestt();
        #endregion

        #region Protected-поля для хранения состя

        /// <summary>
        /// Сервис фабрики элементов обработки инфраструктуры
        /// </summary>
        protected IInfrastructureActivitiesSet _infrastructureActivities;

        /// <summary>
        /// Регион-менеджер
        /// </summary>
        protected IRegionManager _regionManager;

        /// <summary>
        /// Шина событий
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Фабрика хост-контента
        /// </summary>
        protected IHostContentFactory _hostFactory;

        /// <summary>
        /// Фабрика диалогов выбора сертификата
        /// </summary>
        protected ICertStoreDialogFactory _certDlgFactory;

        /// <summary>
        /// Сервис для хранения состояния приложения
        /// </summary>
        protected IApplicationSettingsService _settingsService;

        /// <summary>
        /// Unity-контейнер
        /// </summary>
        protected IUnityContainer _container;

        /// <summary>
        /// Фасад доступа к БД инфраструктуры
        /// </summary>
        protected IInfrastructureDalFacade _dalFacade;

        /// <summary>
        /// Сервис, представляющий глобальное состояние приложения
        /// </summary>
        protected IApplicationState _appState;

        /// <summary>
        /// Выбранный тип создания компании
        /// </summary>
        protected CompanyCreationType _creationType;

        /// <summary>
        /// Компонент для выполнения импорта компании
        /// </summary>
        protected ICompanyImporter _companyImporter;
        #endregion
        #region Private-поля для хранения состояния

        /// <summary>
        /// Статус регистрации компании на сервере при импорте
        /// </summary>
        private ImportCompanyStatus _companyImportStatus;

        /// <summary>
        /// Аргументы после импорта компании
        /// </summary>
        private CompositCompanyAndModulEventArgs _afterImportReceivedArgs;

        /// <summary>
        /// Фабрика по созданию WCF-клиентов сервисов обновления
        /// </summary>
        private IWcfFactory _wcfFactory;

        /// <summary>
        /// Сервис юнита работы инфраструктуры
        /// </summary>
        private IInfrastructureUoWService _uowService;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Used to raise the abonent selection dialog on the UI thread from inside the import
        /// activity's callback.
        /// </summary>
        private readonly IDispatcherService _dispatcherService;



        #endregion
        #region Конструкторы 


        /// <summary>
        /// Every dialog request except SelectAbonentRequest, which is initialised inline, is
        /// created here, so all of them exist before the view binds. CreationType starts as
        /// WithCertificate, and the GoNext command is registered last.
        /// </summary>
        public CompanyCreationTypeViewModel( 
            IRegionManager regionManager, 
            IEventAggregator eventAggregator,
            IHostContentFactory hostFactory,
            ICertStoreDialogFactory certDlgFactory,
            IApplicationSettingsService settingsService,
            IUnityContainer container,
            IInfrastructureDalFacade dalFacade,
            IApplicationState appState,
            IInfrastructureActivitiesSet infrastructureActivities,
            ICompanyImporter companyImporter,
            IWcfFactory wcfFactory,
            IInfrastructureUoWService uowService,
            ILoggerFacade logger,
            IDispatcherService dispatcherService
            )
        {
            this._regionManager = regionManager;
            this._eventAggregator = eventAggregator;
            this._hostFactory = hostFactory;
            this._certDlgFactory = certDlgFactory;
            this.ChooseCertificateDialogRequest = new CanCloseUserDialogRequestt();
            this.ProgressReportRequest = new CanCloseUserDialogRequestt();
            this.InfoDialog = new UserDialogRequest();
            this._settingsService = settingsService;
            this._container = container;
            this._dalFacade = dalFacade;
            this._uowService = uowService;
            this._appState = appState;
            this._infrastructureActivities = infrastructureActivities;
            this._companyImporter = companyImporter;
            this._wcfFactory = wcfFactory;
            this._logger = logger;
            this._dispatcherService = dispatcherService;
            this.WizardDialog = new CanCloseUserDialogRequestt();
            this.EditCompanyDialog = new CanCloseUserDialogRequestt();
            this.ConfirmDialog = new UserDialogRequest();
            this.ErrorDialog = new UserDialogRequest();
            this.CreationType = CompanyCreationType.WithCertificate;
            ConfigureCommands();
        }

        #endregion

        #region Private/Protected-методы

        private void ConfigureCommands()
        {
            // The command is stored under the key GoNext in the inherited command table, and that
            // entry is the only route into HandleGoNext.
            _commands["GoNext"] = new DelegateCommand(HandleGoNext);
        }

        private void HandleGoNext()
        {
            // A CreationType value that matches none of the cases makes GoNext do nothing. Three
            // of the four branches refuse to run in demo mode; only the Manualy branch navigates
            // without that check.
            switch (CreationType)
            {
                case CompanyCreationType.WithCertificate:
                    ImportOrCreateCompanyByCertificate();
                    break;
                case CompanyCreationType.WithoutCertificate:
                    CreateCertByContract();
                    break;
                case CompanyCreationType.Manualy:
                    _regionManager.RequestNavigate(RegionsNames.COMPANIES_DESKTOP_REGION, ViewNames.CompanyTypeView);
                    break;
                case CompanyCreationType.Sync:
                    LoadFromSyncServer();
                    break;
            }

        }

        private void LoadFromSyncServer()
        {
            // In demo mode an info message is shown and no navigation is requested.
            if (LANBEREL.PresentationLibrary.PresentationConfig.IsDemoMode)
            {
                InfoDialog.Raise( Text.InDemoNotAvailable);
                return;
            }
            _regionManager.RequestNavigate(RegionsNames.COMPANIES_DESKTOP_REGION, ViewNames.CompanySyncView);
        }

        private void CreateCertByContract()
        {
            if (LANBEREL.PresentationLibrary.PresentationConfig.IsDemoMode)
            {
                InfoDialog.Raise( Text.InDemoNotAvailable);
                return;
            }
            // Any exception while raising the host, navigating the regions or publishing the first
            // step is logged with its full message and shown by its short message. Steps already
            // taken, such as a host that was already raised, are not reverted.
            try
            {
                var wizardContext = new LANBEREL.Infrastructure.Interface.Wizard.WizardContext();
                //Хост-контент
                var dlg = _hostFactory.CreateHost();
                // The host is raised before any region navigation, so that its region, named by
                // dlg.RegionName, exists to receive MainCrmRegWizardView. The same name is stored
                // in the wizard context under HostRegionName, next to the Mode entry.
                WizardDialog.Raise(dlg);
                _regionManager.RequestNavigate(dlg.RegionName, ViewNames.MainCrmRegWizardView);
                wizardContext.AddItem("HostRegionName", dlg.RegionName);

                wizardContext.AddItem("Mode", ReleaseCertMode.CreateCompany);

                //Регионы шагов
                //Steps
                _regionManager.RequestNavigate(RegionsNames.CRM_REG_WIZARD_STEPS_REGION, ViewNames.StepsWizardView);
                //Wizard

                _regionManager.RequestNavigate(RegionsNames.CRM_REG_WIZARD_REGION, ViewNames.CrmRegWizardWithContract_GreetingsStepView);

                //Wizard signaling steps
                _eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.Greetings, wizardContext)); 



            }
            catch (Exception exc)
            {
                _logger.Log(exc.FullMessage(), Category.Exception, Priority.Medium);
                ErrorDialog.Raise( exc.Message);
            }
        }

        /// <summary>
        /// Обрабтать сценрарий регистрации новой компании
        /// </summary>
        /// 
        private void ImportOrCreateCompanyByCertificate()
        {
            if (LANBEREL.PresentationLibrary.PresentationConfig.IsDemoMode)
            {
                InfoDialog.Raise(Text.InDemoNotAvailable);
                return;
            }
            // The chosen certificate reaches ProcessCompanyAddByCertificate only through this
            // callback, and the dialog reads from the Private store type.
            var dialog = _certDlgFactory.Create( StoreType.Private, 
                    (selectedCert) =>
                        ProcessCompanyAddByCertificate(selectedCert)
                );

            // The certificate dialog is not navigated to. It is added to the host's region after
            // the host request has been raised.
            var host = _hostFactory.CreateHost();
            ChooseCertificateDialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, dialog);

        }

        private void ProcessCompanyAddByCertificate(X509Certificate2 certificate)
        {
            // A null certificate ends processing before any progress dialog is shown.
            if (certificate == null) return;

            var dlg = _hostFactory.CreateHost();
            // This host's region receives ProgressReportView further down, once the activity has
            // been built.
            ProgressReportRequest.Raise(dlg);

            // The set holds a single entry, the import activity, and its action value is null.
            var activities = new Dictionary<LANBEREL.Repository.Activities.IActivity, Action>();

            // The import activity gets two callbacks. The first stores the import status and
            // arguments. The second raises SelectAbonentRequest on a new host via the dispatcher
            // and returns that host's region name. The returned name is null if the UI-thread
            // delegate has not run by the time ExecuteInUIThread returns.
            activities.Add(_infrastructureActivities.GetCompanyImportActivity(
                    _companyImporter,
                    certificate,
                    (importStatus, CompositCompanyAndModuls) =>
                    {
                        // This only records the outcome; the decision based on it is made later,
                        // in AfterProgressViewClosed.
                        OnImportCompleted(importStatus, CompositCompanyAndModuls);
                    }, () =>
                    {
                        string logonRegionName = null;
                        _dispatcherService.ExecuteInUIThread(() =>
                        {
                            var logonHost = _hostFactory.CreateHost();
                            SelectAbonentRequest.Raise(logonHost);
                            logonRegionName = logonHost.RegionName;
                        });
                        return logonRegionName;
                    }
                ), null);

            _regionManager.RequestNavigate(dlg.RegionName, CommonViewNames.ProgressReportView);
            // The event carries the three progress texts (running, finished and error) together
            // with the activity set; the progress view was navigated to just before it is
            // published.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>()
               .Publish(new ActivityRunReportingEventArg(
                   LANBEREL.Resources.Infrastructure.Text.GettingCompanyParameters,
                   LANBEREL.Resources.Infrastructure.Text.GotParameters,
                   LANBEREL.Resources.Infrastructure.Text.GettingCompanyParametersError1,
                   activities)
                {
                    AfterProgressViewClosed = () =>
                    {
                        #region Автоматическое создание компании в системе
                        // The company goes on to its card only after a successful import (Success,
                        // which the importer reports for a company found by its certificate); every
                        // other status ends here.
                        if (_companyImportStatus != ImportCompanyStatus.Success)
                        {
                            return;
                        }
                        // After a Success status, nothing further happens if the import arguments
                        // are null or RepresentativeMode is Employee. Otherwise the server
                        // decides. For example, if the mode is not Employee and the server refuses
                        // free registration or cannot be reached, ImportCompanyWithConnections
                        // runs instead of the confirmation flow.
                        if (_companyImportStatus == ImportCompanyStatus.Success && _afterImportReceivedArgs.IsNotNull() && _afterImportReceivedArgs.RepresentativeMode != RepresentativeModeEnum.Employee)
                        {                            
                            if (_afterImportReceivedArgs.RepresentativeMode != RepresentativeModeEnum.Employee && CanUserRegistrateNewCompanyOnServer(certificate))
                            {
                                RegistrateNewCompanyOnServer(certificate, _afterImportReceivedArgs);
                            }                                                        
                            else
                            {
                                ImportCompanyWithConnections();
                            }
                           
                        }                        
                        #endregion
                        
                    }
                }
               );

        }

        /// <summary>
        /// Регистрация компании на сервере
        /// </summary>
        /// <param name="certificate"></param>
        /// <param name="importArgs"></param>
        private void RegistrateNewCompanyOnServer(X509Certificate2 certificate, CompositCompanyAndModulEventArgs importArgs)
        {
            var inn = Helper.GetInnFromCertificate(certificate);

            // Cancel does nothing, so the user stays where they are and nothing is registered.
            var cancelOperation = CommandInfo.GetInfo("utility:CancelCommand", () => { return; });

            var registrateType = CommandInfo.GetInfo("utility:OKCommand", () =>
            {
                // If any additional check fails, the check shows its own message and nothing is
                // navigated or published. Otherwise the arguments are marked as a self
                // registration and the certificate is attached as the CEO certificate.
                if (IsAdditionalCheckSuccess(certificate))
                {
                    importArgs.IsSelfRegistration = true;
                    importArgs.Company.CeoCertificate = certificate;
                    

                    // если данные по компании с СПС найдены
                    if (_companyImporter.CompanyDataFromCRM != null && _companyImporter.CompanyDataFromCRM.HasConnectionData)
                    {
                        importArgs.IsImport = true;                        
                    }                    
                    else
                    {
                        importArgs.IsImport = false;
                    }                    
                    if (_companyImporter.CompanyDataFromCRM != null)
                    {
                        importArgs.CompanyData = _companyImporter.CompanyDataFromCRM;
                    }
                    
                    // Navigation is requested before CompanyEditEvent is published, so a view
                    // created by that navigation can be present to receive the arguments.
                    _regionManager.RequestNavigate(RegionsNames.COMPANIES_PAGE_REGION, ViewNames.EditCompanyView);
                    _eventAggregator.GetEvent<CompanyEditEvent>().Publish(importArgs);
                }
                return;
                
            }); 
            // None of the work above runs until the user chooses OK in the confirmation dialog.
            ConfirmDialog.Raise(cancelOperation, registrateType);
        }

        private bool CanUserRegistrateNewCompanyOnServer(X509Certificate2 certificate)
        {
            var retVal = false;            

            // The primary and alternative server host and port pairs are both read from settings
            // and passed together to the proxy factory. The using block disposes the proxy whether
            // the call succeeds or fails.
            var host = _settingsService.GetSetting<string>("inf:SosServerHost");
            var port = _settingsService.GetSetting<int>("inf:SosServerPort");

            var altHost = _settingsService.GetSetting<string>("inf:SosServerAlternativeHost");
            var altPort = _settingsService.GetSetting<int>("inf:SosServerAlternativePort");
            using (IWCFProxyHelper<InfoServiceClient, IInfoService> networkSosService = _wcfFactory.CreateInfoServiceProxy(host, port, altHost, altPort))
            {
                // A failure to open counts as "not allowed", like any other service failure.
                try
                {
                    networkSosService.Proxy.Open();
                    // The answer is keyed by the certificate thumbprint, and the result is true
                    // only when the service call itself returns true.
                    retVal = networkSosService.Proxy.IsFreeAbonentRegistration(certificate.Thumbprint);
                }
                catch (Exception)
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Проверка по ИНН на введение пустого значения и проверка на дублирование
        /// </summary>
        /// <param name="certificate">выбранный сертификат</param>
        /// <returns></returns>
        private bool IsAdditionalCheckSuccess(X509Certificate2 certificate)
        {
            // Three checks run in a fixed order and stop at the first failure, each showing its
            // own dialog: an INN readable from the certificate, no non-archived local company with
            // that INN, and CRM data with a non-blank TaxIdentifier. For example, a duplicate INN
            // shows an info dialog and returns false without checking the CRM data.
            var additionalChecksSuccess = false;
            var inn = Helper.GetInnFromCertificate(certificate);
            if (inn.IsNullEmptyOrWhiteSpace())
            {
                ErrorDialog.Raise("Не удалось получить ИНН из сертификата. Обратитесь в службу поддержки.");
                return false;
            }
            additionalChecksSuccess = GetIsNotDuplicateInnCompany(inn);
            if (!additionalChecksSuccess)
            {
                InfoDialog.Raise("Компания с данным ИНН уже существует в вашей БД." + Environment.NewLine
                    + "Вы можете отредактировать параметры уже существующей компании." + Environment.NewLine
                    + "При возникновении вопросов, пожалуйста, обратитесь в службу поддержки");
                return additionalChecksSuccess;
            }
            // Missing CRM data fails this check in the same way as a blank TaxIdentifier.
            additionalChecksSuccess = _companyImporter.CompanyDataFromCRM != null
                && !_companyImporter.CompanyDataFromCRM.TaxIdentifier.IsNullEmptyOrWhiteSpace();
            if (!additionalChecksSuccess)
            {
                ErrorDialog.Raise("Не удалось получить идентификатор абонента для ФНС. Обратитесь в службу поддержки.");
               
            }
            return additionalChecksSuccess;
        }

        private bool GetIsNotDuplicateInnCompany(string inn)
        {
            // The count runs inside a ReadUncommitted scope, so rows not yet committed are counted
            // too. Archived companies are excluded, so an archived company with the same INN does
            // not block registration. The method returns true only when the count is zero.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
            {
                // участник системы с данным INN был уже добавлен
                return _dalFacade.Repositories.CompaniesRepository.QueryCount(
                    new CompanyQueryParam
                {
                    Inn = inn,
                    IsArchive = false
                }) == 0;
            };
        }

        /// <summary>
        /// Обработка ситуации, когда компания найдена на сервере, импорт
        /// </summary>
        private void ImportCompanyWithConnections()
        {
            // This path runs when free registration is refused. IsImport is always set to true
            // here, and CompanyData is replaced only when CRM data exists; otherwise it keeps the
            // value the import left in it.
            _afterImportReceivedArgs.IsImport = true;
            
            if (_companyImporter.CompanyDataFromCRM != null)
            {
                _afterImportReceivedArgs.CompanyData = _companyImporter.CompanyDataFromCRM;
            }
            _regionManager.RequestNavigate(RegionsNames.COMPANIES_PAGE_REGION, ViewNames.EditCompanyView);
            _eventAggregator.GetEvent<CompanyEditEvent>().Publish(_afterImportReceivedArgs);

            // After the arguments are passed to the edit view, the imported Company is also
            // announced through CompanyImportedEvent.
            _eventAggregator.GetEvent<CompanyImportedEvent>().Publish(_afterImportReceivedArgs.Company);
        }

        /// <summary>
        /// Обрабокта статуса окончания операции импорта
        /// </summary>
        private void OnImportCompleted(
            ImportCompanyStatus importStatus, 
            CompositCompanyAndModulEventArgs CompositCompanyAndModuls)
        {
            // Each call overwrites the previous values, and the progress-close handler reads
            // whichever values were stored last.
            _companyImportStatus = importStatus;
            _afterImportReceivedArgs = CompositCompanyAndModuls;
        }

        #endregion
    }
 
}
