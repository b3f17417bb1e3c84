/*
 * Creates send-document builders from one fixed set of services. The factory receives every
 * service through its constructor, and Create passes all thirteen into a new SendDocumentsBuilder.
 * Each builder therefore starts with its own empty queue while sharing the same service instances
 * with every other builder.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    /// <summary>
    /// Фабрика для формирования последовательности действий
    /// </summary>
    public sealed class SendDocumentsBuilderFactory : ISendDocumentsBuilderFactory
    {
        
        /// <summary>
        /// Each service field is held only so it can be forwarded to every builder that Create
        /// makes.
        /// </summary>
        private readonly IDocInfrastructureStatusService _docStatusService;
        private readonly IDocumentBusinessValidationService _docValidationService;
        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        private readonly SendDocumentsQueue _queue = new SendDocumentsQueue();
        private readonly ITaxDalFacade _dalFacade;
        private readonly IUserHistoryService _userHistoryService;
        private readonly ITaxReportingStatisticRepository _reportingStatisctic;
        private readonly IProcurationService _procurationService;
        private readonly ICertStoreDialogFactory _certStoreDialogFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICryptoService _cryptoService;
        private readonly IDispatcherService _dispatcherService;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// The services are only stored and are not checked for null here.
        /// </summary>
        public SendDocumentsBuilderFactory(
            IDocInfrastructureStatusService docStatusService,
            IDocumentBusinessValidationService docValidationService,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            ITaxDalFacade dalFacade,
            IUserHistoryService userHistoryService,
            ITaxReportingStatisticRepository reportingStatisctic,
            IProcurationService procurationService,
            ICertStoreDialogFactory certStoreDialogFactory,
            IEventAggregator eventAggregator,
            ICryptoService cryptoService,
            IDispatcherService dispatcherService,
            IHostContentFactory hostFactory,
            IRegionManager regionManager)
        {
            _docStatusService = docStatusService;
            _docValidationService = docValidationService;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _dalFacade = dalFacade;
            _userHistoryService = userHistoryService;
            _reportingStatisctic = reportingStatisctic;
            _procurationService = procurationService;
            _certStoreDialogFactory = certStoreDialogFactory;
            _eventAggregator = eventAggregator;
            _cryptoService = cryptoService;
            _dispatcherService = dispatcherService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;

        }

        /// <summary>
        /// Each call returns a new builder, so two send operations never share queued actions. The
        /// arguments follow the order of SendDocumentsBuilder's constructor, which must be kept in
        /// step if either parameter list changes.
        /// </summary>
        public ISendDocumentsBuilder Create()
        {
            return new SendDocumentsBuilder(_docStatusService, _docValidationService, 
                _checkNeedRereleaseCertificate, _dalFacade, _userHistoryService, _reportingStatisctic,
                _procurationService, _certStoreDialogFactory, _eventAggregator, _cryptoService, _dispatcherService, _hostFactory, _regionManager);
        }
    }
}
