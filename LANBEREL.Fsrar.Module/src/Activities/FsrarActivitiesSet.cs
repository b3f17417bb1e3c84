/*
 * Builds the module's service activities. The constructor captures shared repositories and
 * services once, and each Get method creates a fresh activity wired with the subset it needs plus
 * the call's arguments. No activity instance is cached or reused, so per-run settings on one
 * returned activity do not affect later ones. Most getters are virtual so a derived set can
 * substitute other activity types, while the certificate-update getter is not. The import activity
 * receives the set itself, which gives it access to the other getters.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.FormInfrastructure.Talmetra;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.LogicLayer.Activities.Documents;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Fsrar.Module.Factories;
using LANBEREL.Fsrar.Transport;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.WPF;
using IUpdateLockRepository = LANBEREL.Infrastructure.DAL.IUpdateLockRepository;

namespace LANBEREL.Fsrar.Module.Activities
{
    /// <summary>
    /// Набор сервисных активностей модуля ФСРАР
    /// </summary>
    public class FsrarActivitiesSet: IFsrarActivitiesSet
    {
        /// <summary>
        /// Protected fields are reachable from derived sets that override the getters; the private
        /// fields below are not.
        /// </summary>
        protected readonly ISearchParamService _searchService;
        protected readonly IFsrarDalFacade _dalFacade;
        protected readonly IFsrarUoWService _uowService;
        protected readonly IFileImportersFactory _importersFactory;
        protected readonly IFsrarReportingStatisticRepository _reportingStatistic;
        protected readonly ITransportFacade _transportFacade;
        protected readonly IFsrarSettingsRepository _settingsRepository;
        protected readonly IDocumentInfoFactory _documentInfoFactory;
        protected readonly IFsrarTalmetraService _talmetraService;
        protected readonly IEventAggregator _eventAggregator;
        private readonly IWcfFactory _wcfFactory;
        private readonly IInfrastructureUoWService _uowInfrastructureService;
        private readonly IUpdateLockRepository _updateLockRepository;
        private readonly IFsrarFormInfoRepository _formRepository;
        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        private readonly IApplicationSettingsService _appSettings;
        private readonly IDispatcherService _dispatcherService;
        private readonly IFsrarViewFactory _viewFactory;
        private readonly IFileService _fileService;

        public FsrarActivitiesSet(ISearchParamService searchService, IFsrarDalFacade dalFacade, IFsrarUoWService uowService, IFileImportersFactory importersFactory,
            IFsrarReportingStatisticRepository reportingStatistic, ITransportFacade transportFacade, IFsrarSettingsRepository settingsRepository,
            IDocumentInfoFactory documentInfoFactory, IFsrarTalmetraService talmetraService, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService,
            IInfrastructureDalFacade infrastructureDalFacade, IEventAggregator eventAggregator, IFsrarFormInfoRepository formRepository,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate, IApplicationSettingsService appSettings, IDispatcherService dispatcherService,
            IFsrarViewFactory viewFactory, IFileService fileService)
        {
            _searchService = searchService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _importersFactory = importersFactory;
            _reportingStatistic = reportingStatistic;
            _settingsRepository = settingsRepository;
            _transportFacade = transportFacade;
            _documentInfoFactory = documentInfoFactory;
            _talmetraService = talmetraService;
            _wcfFactory = wcfFactory;
            _uowInfrastructureService = uowInfrastructureService;
            // Only the update-lock repository is taken from the infrastructure facade, once, at
            // construction; the facade itself is not kept, so later changes to the facade's
            // repositories are not seen here.
            _updateLockRepository = infrastructureDalFacade.Repositories.UpdateLockRepository;
            _eventAggregator = eventAggregator;
            _formRepository = formRepository;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _appSettings = appSettings;
            _dispatcherService = dispatcherService;
            _viewFactory = viewFactory;
            _fileService = fileService;
        }

        /// <summary>
        /// Получить активность для проверки успешности импорта файлов
        /// </summary>
        /// <returns>Активность</returns>
        public virtual ICanDocImportActivity<string> GetCanDocImportActivity()
        {
            // Passes this set as a dependency, so the import activity can request further
            // activities through the same, possibly overridden, getters.
            return new CanDocImportActivity(_searchService, _dalFacade, _uowService, _importersFactory, this, _reportingStatistic, _formRepository, _fileService);
        }

        /// <summary>
        /// Получить активность для отправки документов
        /// </summary>
        /// <param name="document">Документ для отправки</param>
        /// <param name="connection">Подключение</param>
        /// <param name="directoryForUpload">Директория для выгрузки</param>
        /// <returns>Активность</returns>
        public virtual IActivity GetUploadPackageActivityFor(IDocument document, IConnection connection, string directoryForUpload)
        {
            // The connection and upload directory come from the caller; transport, settings and
            // the certificate reissue check come from the set.
            return new DocumentPackageUploadActivity(document, connection, directoryForUpload, _transportFacade, _settingsRepository, _checkNeedRereleaseCertificate);
        }

        /// <summary>
        /// Получить активность для удаления выбранных документов
        /// </summary>
        /// <param name="documents">Документы для удаления</param>
        /// <param name="company">Организация</param>
        /// <returns>Активность</returns>
        public virtual IActivity GetRemoveDocumentsActivity(IEnumerable<IDocument> documents, ICompany company)
        {
            // Deletion is scoped to the given company and also receives the reporting statistic
            // repository along with the data access services.
            return new RemoveDocumentsActivity(documents, _dalFacade, _uowService, _reportingStatistic, company);
        }

        /// <summary>
        /// Получить активность для просмотра документа
        /// </summary>
        /// <param name="document">Документ</param>
        /// <returns>Активность</returns>
        public virtual IDocumentViewActivity GetDocumentViewActivity(IDocument document)
        {
            // Viewing needs only the document info factory, with no data access or unit of work.
            return new ViewDocumentActivity(document, _documentInfoFactory);
        }

        /// <summary>
        /// Получить активность для проверки документа
        /// </summary>
        /// <param name="document">Документ</param>
        /// <returns>Активность</returns>
        public virtual IDocumentCheckActivity GetCheckDocumentActivity(IDocument document)
        {
            // A new CheckDocumentActivity per call: its display flag and show actions start unset,
            // so the caller must configure them on this instance before it runs.
            return new CheckDocumentActivity(_talmetraService, _dalFacade, _uowService, _documentInfoFactory, _eventAggregator, document, _dispatcherService,_viewFactory);
        }

        /// <summary>
        /// Получает активность для обновления сертификатов
        /// </summary>
        /// <param name="updateMode">Должны обновляться текущие или истекшие сертификаты</param>
        /// <param name="_settingsRepository">Репозиторий настроек</param>
        /// <returns>Активность</returns>
        public IUpdateActivity GetUpdateFsrarCertsActivity(UpdateMode updateMode, IFsrarSettingsRepository _settingsRepository)
        {
            // The parameter named _settingsRepository hides the field of the same name inside this
            // method, so the activity receives the caller's repository, not the one given to the
            // constructor. It also gets both the infrastructure and module unit-of-work services
            // and the WCF factory.
            return new UpdateCertficatesActivity(updateMode, _dalFacade, _uowInfrastructureService, _uowService, _wcfFactory, _settingsRepository,
                _updateLockRepository);
        }
    }
}
