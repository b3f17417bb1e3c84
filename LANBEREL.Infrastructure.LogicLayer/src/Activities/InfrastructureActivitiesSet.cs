/*
 * Builds the application's activities. The constructor stores the shared services once, and each
 * Get method creates a new activity object, passing it only the services it needs together with
 * the caller's arguments. Nothing is cached, so every call returns a fresh instance. The restore
 * and background import factories pass the set itself into their activity; the restore activity
 * uses it to obtain its backup check through GetCanRestoreBackupActivity. Most methods are
 * virtual, so a subclass can swap the activity a method returns.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Repository.KLADR;
using TORDALOR.Utility.Misc;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Bacup;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Intreface;
using LANBEREL.Infrastructure.LogicLayer.Activities.Common;
using LANBEREL.Infrastructure.LogicLayer.Synchronization;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    /// <summary>
    /// The constructor stores the services without null checks. A missing service is therefore not
    /// detected when the set is built, only when some factory hands it on.
    /// </summary>
    public class InfrastructureActivitiesSet : IInfrastructureActivitiesSet
    {
        protected IApplicationSettingsService _settings;
        private readonly IWcfFactory _wcfFactory;
        /// <summary>
        /// Besides being passed whole to some activities, the facade's
        /// Repositories.UpdateLockRepository is handed separately to every update activity built
        /// here.
        /// </summary>
        private readonly IInfrastructureDalFacade _dalFacade;
        private readonly IInfrastructureUoWService _uowService;
        protected IDalBackupManager _backupManager;
        /// <summary>
        /// Passed only to the application update activity.
        /// </summary>
        private INotifyIconBuilderFactory _notifierFactory;
        protected IDocumentImporter<string> _documentImporter;
        protected ILoggerFacade _logger;
        private IApplicationState _appState;
        protected ISyncService _syncService;
        protected ISerializableDictionaryService _dictionaryService;
        protected IDictionaryRepository _dictionaryRepository;
        private IKladrRepository _kladrRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IUserHistoryService _userHistoryService;

        /// <summary>
        /// Passed only to the letter-to-support activity.
        /// </summary>
        private readonly IVariableResources _varRes;

        public InfrastructureActivitiesSet(
            IApplicationSettingsService settings,
            IWcfFactory wcfFactory,
            IInfrastructureDalFacade dalFacade,
            IInfrastructureUoWService uowService,
            IDalBackupManager backupManager,
            INotifyIconBuilderFactory notifierFactory,
            IDocumentImporter<string> documentImporter,
            ILoggerFacade logger,
            IApplicationState appState,
            ISerializableDictionaryService dictionaryService,
            IDictionaryRepository dictionaryRepository,
            ISyncService syncService,
            IKladrRepository kladrRepository, 
            IEventAggregator eventAggregator,
            IUserHistoryService userHistoryService,
            IVariableResources varRes)
        {
            _uowService = uowService;
            _wcfFactory = wcfFactory;
            _settings = settings;
            _dalFacade = dalFacade;
            _backupManager = backupManager;
            _notifierFactory = notifierFactory;
            _documentImporter = documentImporter;
            _dictionaryService = dictionaryService;
            _dictionaryRepository = dictionaryRepository;
            _logger = logger;
            _appState = appState;
            _syncService = syncService;
            _kladrRepository = kladrRepository;
            _eventAggregator = eventAggregator;
            _userHistoryService = userHistoryService;
            _varRes = varRes;
        }

        /// <summary>
        /// Получить активность загрузки параметров актуальных для компании
        /// </summary>
        /// <param name="certificate">Сертификат компании</param>
        /// <returns>Активность загрузки параметров актуальных для компании</returns>
        public virtual IGetCompanyParametersActivity GetCompanyParametersActivity(X509Certificate2 certificate)
        {
            // The certificate is forwarded as given; each call creates a separate parameters
            // activity for that certificate.
            return new GetCompanyParametersActivity(_settings, _wcfFactory, _dalFacade, certificate, _logger);
        }

        /// <summary>
        /// Получить активность обновления приложения
        /// </summary>
        /// <param name="updateMode">Вид обновления</param>
        /// <param name="useForceAppReboot">Признак необходимости жесткого перезапуска приложения после обновления</param>
        /// <returns>Активность обновления приложения</returns>
        public virtual IUpdateActivity GetAppUpdateActivity(UpdateMode updateMode, bool useForceAppReboot = false)
        {
            // ProductInfo is built from the entry assembly, so the update activity describes the
            // running executable. useForceAppReboot defaults to false unless the caller asks for a
            // hard restart.
            return new AppUpdateActivity(updateMode, _wcfFactory, _settings, useForceAppReboot, _notifierFactory, _logger, _dalFacade.Repositories.UpdateLockRepository, _uowService , new ProductInfo(System.Reflection.Assembly.GetEntryAssembly()));
        }

        /// <summary>
        /// Получить активнвность обновления ЦУЗ
        /// </summary>
        /// <param name="updateMode">Режим обновления</param>
        /// <returns>Активность обновления ЦУЗ приложения</returns>
        public virtual IUpdateActivity GetUpdateTrustCertificatesCentersActivity(UpdateMode updateMode)
        {
            // Shares the same update lock repository and UoW service as the other update
            // activities built by this set.
            return new UpdateTrustCertificatesCentersActivity(updateMode, _wcfFactory, _settings, _uowService, _dalFacade.Repositories.UpdateLockRepository);
        }

        /// <summary>
        /// Получить активность обновления доступности аналитик
        /// </summary>
        /// <param name="updateMode">Вид обновления</param>
        /// <returns>Активность обновления доступности аналитик</returns>
        public virtual IUpdateActivity GetUpdateAnalysisAvaibleActivity(UpdateMode updateMode)
        {
            // Without a company filter, this works in whatever mode the caller chooses.
            return new AnalysisAvaibleUpdateActivity(updateMode, _appState, _wcfFactory, _settings, _uowService, _dalFacade, _dalFacade.Repositories.UpdateLockRepository, _logger);
        }

        /// <summary>
        /// Получить активность обновления доступности аналитик для компании
        /// </summary>
        /// <param name="company">Компания</param>
        /// <returns>Активность обновления доступности аналитик</returns>
        public virtual IUpdateActivity GetUpdateAnalysisAvaibleActivityForCompany(ICompany company)
        {
            // Always uses UpdateMode.Update, narrowed to the one company.
            var activity = new AnalysisAvaibleUpdateActivity(UpdateMode.Update, _appState, _wcfFactory, _settings, _uowService, _dalFacade, _dalFacade.Repositories.UpdateLockRepository, _logger);
            // ForCompany is applied before the activity is returned, so the caller never receives
            // an unfiltered instance.
            activity.ForCompany(company);
            return activity;
        }

        /// <summary>
        /// Активность обновления счетчиков
        /// </summary>
        public IActivity GetUpdateCountersActivity()
        {
            // Needs only the event aggregator, with no database or network services.
            return new UpdateCountersActivity(_eventAggregator);
        }

        /// <summary>
        /// Активность проверки наличия новостей
        /// </summary>
        public IActivity GetCheckNewsActivity()
        {
            // Combines the web-service factory and settings with the event aggregator.
            return new CheckNewsActivity(_wcfFactory, _settings, _eventAggregator);
        }

        public virtual ILetterToSupportActivity GetLetterToSupportActivity(string inn, string contact, string phone, string text, string email, IEnumerable<FileInfo> attachmentsInfo)
        {
            // The support letter's fields and attachment list are passed on exactly as received,
            // with no validation here.
            return new LetterToSupportActivity(_settings,_wcfFactory, inn, contact, phone, text, email, attachmentsInfo, _varRes);
        }

        public virtual ILogsToSupportActivity GetLogsToSupportActivity(DateTime beginLog, DateTime endLog, string pathToLogs)
        {
            // Uses none of the stored services; the log period and folder come entirely from the
            // caller.
            return new LogsToSupportActivity(beginLog, endLog, pathToLogs);
        }

        public virtual IActivity GetBackupActivity()
        {
            // Gets the backup manager together with the DAL facade and UoW service.
            return new BackupActivity(_settings,_backupManager,_dalFacade,_uowService);
        }

        public virtual IActivity GetRestoreBackupActivity(string backupPath, bool runWithCheck = true)
        {
            // Passing this lets the restore activity build its backup check through
            // GetCanRestoreBackupActivity. Because that method is virtual, overriding it in a
            // subclass also changes the check used during restore.
            return new RestoreActivity(backupPath, _dalFacade, _uowService, _settings, _backupManager, this, runWithCheck);
        }

        /// <summary>
        /// Получить активность проверки бэкапа на возможность восстановления.
        /// </summary>
        public virtual ICanRestoreActivity GetCanRestoreBackupActivity(string backupPath,bool cleanTempFiles = true)
        {
            // cleanTempFiles defaults to true. The restore activity asks for false because it
            // reuses the extracted files and cleans them up itself.
            return new CanRestoreActivity(backupPath, _backupManager, cleanTempFiles);
        }

        public IActivity GetCompanyImportActivity(ICompanyImporter importer, X509Certificate2 cert, Action<ImportCompanyStatus, CompositCompanyAndModulEventArgs> importResultAction, Func<string> createModalRegion)
        {
            // Built only from the caller's importer, certificate and callbacks; no shared service
            // is involved.
            return  new CompanyImportActivity(importer, cert, importResultAction, createModalRegion);
        }

        public Intreface.ICommonImportActivity GetCommonImportActivity(IEnumerable<string> files)
        {
            // Every common import activity gets the same string document importer held by this
            // set.
            return new CommonImportActivity(files, _documentImporter);
        }

        public virtual IActivity GetBackgroundImportActivity()
        {
            // Receives this set along with the settings and the logger.
            return new BackgroundImportActivity(_settings, this, _logger);
        }

        public virtual IActivity GetSyncActivity(ICompany company, Action<object> showView)
        {
            // The showView callback is supplied by the caller, and the sync service is the set's
            // shared instance.
            return new SyncActivity(_syncService, company, _logger, showView);
        }

        public virtual IActivity GetExternalMigrationActivity(ICompany company)
        {
            // Needs only the settings and the company; the migration activity builds its own
            // web-service client from those settings.
            return new ExternalMigrationActivity(_settings, company);
        }

        public virtual IActivity GetRemoveCompanyActivity(ICompany company)
        {
            // Receives the widest set of services here, including the user history service, which
            // no other factory in the set passes on.
            return new RemoveCompanyActivity(company, _dalFacade, _uowService, _logger, _settings, _appState, _userHistoryService);
        }

        /// <summary>
        /// Получить активность обновления QQ-Словаря
        /// </summary>
        /// <param name="updateMode">Вид обновления</param>
        /// <returns>Активность обновления QQ-Словаря</returns>
        public virtual IUpdateActivity GetUpdateDictionariesActivity(UpdateMode updateMode)
        {
            // Shares the update lock repository with the other update activities, and adds the
            // dictionary services.
            return new UpdateDictionariesActivity(updateMode, _uowService, _dalFacade.Repositories.UpdateLockRepository, _dictionaryService, _wcfFactory, _dictionaryRepository);
        }

        public virtual IActivity GetCheckExistPaidPackagesActivity(ICompany company)
        {
            // Creates the check for the given company using the event aggregator and settings.
            return new CheckExistPaidPackagesActivity(_eventAggregator, company, _settings);
        }
    }
}
