/*
 * Builds the handler object that processes one incoming message, choosing its class from the
 * transaction type and, for XML packages, also from the recipient role and package version. The
 * constructor only stores the services it receives, and CreateTypedHandler passes a subset of them
 * to whichever handler it picks. For an XML package, five type checks that apply to any version
 * are tried first in a fixed order, then a switch for version 1.0 or 1.2. EDO packages are routed
 * by type alone and their handlers need far fewer services. Any combination that matches nothing
 * falls through to a null return.
 */
using System;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.DocFlow.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.EDO;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Utility.Crypto;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Facade;
using Microsoft.Practices.Prism.Events;


namespace LANBEREL.Pfr.LogicLayer.Entities.Message
{
    /// <summary>
    /// Picks the handler for an incoming message by transaction type and package version. An XML
    /// Package is routed by type and version, and any other package is cast to EDOPackage and
    /// routed by type only.
    /// </summary>
    public class TypedHandlersFactory : ITypedHandlersFactory
    {
        protected IPfrDalFacade _context;
        /// <summary>
        /// Passed to every handler built here except MailingMessageHandler.
        /// </summary>
        protected IStatusUpdater _statusUpdater;
        /// <summary>
        /// Of all the handlers in this factory, only ServerConfirmMessageHandler receives the
        /// exchange configuration.
        /// </summary>
        protected IExchangeConfiguration _exchangeConfig;
        protected IPfrSettingsService _settings;
        protected ICryptoService _cryptoService;
        /// <summary>
        /// Passed only to the Response, Protocol and Letter handlers, in both version variants.
        /// </summary>
        protected ITransactionMimeBuilderFactory _mimeBuilderFactory;
        protected IPfrUoWService _uowService;
        protected IWcfFactory _wcfFactory;
        private IInfrastructureUoWService _uowInfrastructureService;
        /// <summary>
        /// Used here only for its UpdateLockRepository, which every XML handler receives.
        /// </summary>
        private IInfrastructureDalFacade _infrastructureDalFacade;

        /// <summary>
        /// Called once per XML-package call to obtain the activities set; never called for EDO
        /// packages.
        /// </summary>
        private readonly Func<IPfrActivitiesSet> _getActivitiesSetFunc;
        /// <summary>
        /// The package factory and event aggregator go only to the two Protocol handlers.
        /// </summary>
        protected readonly IPackageFactory _packageFactory;
        protected readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// No argument is checked for null; each dependency is only stored.
        /// </summary>
        public TypedHandlersFactory(
            IPfrDalFacade context,
            IStatusUpdater statusUpdater,
            IExchangeConfiguration exchangeConfig,
            IPfrSettingsService settings,
            ICryptoService cryptoService,
            ITransactionMimeBuilderFactory mimeBuilderFactory,
            IPfrUoWService uowService,
            IWcfFactory wcfFactory,
            IInfrastructureUoWService uowInfrastructureService,
            IInfrastructureDalFacade infrastructureDalFacade,
            IPackageFactory packageFactory,
            Func<IPfrActivitiesSet> getActivitiesSetFunc,
            IEventAggregator eventAggregator
            )
        {
            _context = context;
            _statusUpdater = statusUpdater;
            _exchangeConfig = exchangeConfig;
            _settings = settings;
            _cryptoService = cryptoService;
            _mimeBuilderFactory = mimeBuilderFactory;
            _uowService = uowService;
            _wcfFactory = wcfFactory;
            _uowInfrastructureService = uowInfrastructureService;
            _infrastructureDalFacade = infrastructureDalFacade;
            _packageFactory = packageFactory;
            _getActivitiesSetFunc = getActivitiesSetFunc;
            _eventAggregator = eventAggregator;
        }

        #region ITypedHandlersFactory Members

        /// <summary>
        /// Returns null when no handler fits the combination, so callers must check for null. The
        /// package must be either Package or EDOPackage, because anything else makes the cast in
        /// the else branch throw InvalidCastException.
        /// </summary>
        public ITypedMessageHandler CreateTypedHandler(IDocumentExchange exchange, ITransaction tran, IPackage package, IProcessingQueueItem queueItem)
        {
            // Any object that is a Package takes the XML path, and every other value goes to the
            // EDO branch.
            var xmlPackage = package as Package;
            if (xmlPackage != null)
            {
                // The version is passed to the handlers chosen above the version switches. The
                // handlers chosen inside those switches get no version argument, since their class
                // is already tied to one version.
                var version = xmlPackage.Version;
                // The type is read once and reused by all the checks below.
                var transactionType = tran.Type;
                // A new activities set is requested on every call, before it is known whether a
                // handler will be created.
                var activitiesSet = _getActivitiesSetFunc();

                // Сообщение выписки из реестра ЛС
                if (transactionType == TransactionType.PensionFundClientRegisterAssignmentMessage)
                {
                    // Checked before any version test, so this type gets ErrorMessageHandler for
                    // every package version.
                    return new ErrorMessageHandler(exchange, tran, xmlPackage, queueItem, _context, version, _statusUpdater, _settings, _cryptoService, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                }

                // Подтверждение отправки пакета
                if (transactionType == TransactionType.ServerConfirm)
                {
                    // The only handler that receives _exchangeConfig.
                    return new ServerConfirmMessageHandler(exchange, tran, xmlPackage, queueItem, _context, version, _statusUpdater, _exchangeConfig, _settings, _cryptoService, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                }

                // Запрос на подтверждение получения пакета
                if (transactionType == TransactionType.RequestConfirm)
                {
                    return new RequestConfirmMessageHandler(exchange, tran, xmlPackage, queueItem, _context, version, _statusUpdater, _settings, _cryptoService, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                }

                // Сообщение - ответ (ЭД)
                if (transactionType == TransactionType.Response)
                {
                    // Unlike the three handlers above, this one also receives the MIME builder
                    // factory.
                    return new ResponseMessageHandler(exchange, tran, xmlPackage, queueItem, _context, version, _statusUpdater, _settings, _cryptoService, _mimeBuilderFactory, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                }

                // Рассылка
                if (transactionType == TransactionType.Mailing && xmlPackage.RecepientRole == ParticipantRole.NPF)
                {
                    // Both conditions must hold. A Mailing package addressed to another role skips
                    // this branch, finds no Mailing case in either version switch and ends in the
                    // null return.
                    return new MailingMessageHandler(exchange, tran, xmlPackage, queueItem, _context, version, _settings, _cryptoService, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                }

                // Пакеты версии 1.0
                if (version == PackageVersion.Ver_1_0)
                {
                    // Types outside these four cases leave the switch and reach the 1.2 test,
                    // which cannot match for version 1.0, so they also end in null.
                    switch (transactionType)
                    {
                        case TransactionType.ReceiveConfirm:
                            return new ReceiveConfirmMessageHandler(exchange, tran, xmlPackage, queueItem, _context, _statusUpdater, _settings, _cryptoService, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                        case TransactionType.Protocol:
                            // Besides the shared services, the Protocol handler is also given the
                            // package factory and event aggregator.
                            return new ProtocolMessageHandler(exchange, tran, xmlPackage, queueItem, _context, _statusUpdater, _settings, _cryptoService, _mimeBuilderFactory, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet, _packageFactory, _eventAggregator);
                        case TransactionType.LetterConfirm:
                            return new LetterConfirmMessageHandler(exchange, tran, xmlPackage, queueItem, _context, _statusUpdater, _settings, _cryptoService, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                        case TransactionType.Letter:
                            return new LetterMessageHandler(exchange, tran, xmlPackage, queueItem, _context, _statusUpdater, _settings, _cryptoService, _mimeBuilderFactory, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                    }
                }

                // Пакеты версии 1.2
                if (version == PackageVersion.Ver_1_2)
                {
                    // The same four types map to the _1_2 classes with the same constructor
                    // arguments. For a version that is neither 1.0 nor 1.2 these four types find
                    // no handler.
                    switch (transactionType)
                    {
                        case TransactionType.ReceiveConfirm:
                            return new ReceiveConfirmMessageHandler_1_2(exchange, tran, xmlPackage, queueItem, _context, _statusUpdater, _settings, _cryptoService, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                        case TransactionType.Protocol:
                            return new ProtocolMessageHandler_1_2(exchange, tran, xmlPackage, queueItem, _context, _statusUpdater, _settings, _cryptoService, _mimeBuilderFactory, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet, _packageFactory, _eventAggregator);
                        case TransactionType.LetterConfirm:
                            return new LetterConfirmMessageHandler_1_2(exchange, tran, xmlPackage, queueItem, _context, _statusUpdater, _settings, _cryptoService, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                        case TransactionType.Letter:
                            return new LetterMessageHandler_1_2(exchange, tran, xmlPackage, queueItem, _context, _statusUpdater, _settings, _cryptoService, _mimeBuilderFactory, _uowService, _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, activitiesSet);
                    }
                }
            }
            else
            {
                // Throws InvalidCastException if the package is neither Package nor EDOPackage.
                var edoPackage = (EDOPackage)package;
                // Only the transaction type is used here; the package version plays no part in EDO
                // routing.
                switch (tran.Type)
                {
                    case TransactionType.DeliveryNotice:                        // Уведомление о доставке
                        // EDO handlers get only the exchange, queue item, status updater,
                        // transaction and package, with no DAL, settings or crypto services.
                        return new EDO_DeliveryNoticeHandler(exchange, queueItem, _statusUpdater, tran, edoPackage);

                    case TransactionType.RejectionNotice:                       // Уведомление об отказе
                    // Both the ordinary and the system-level rejection notices go to the same
                    // handler.
                    case TransactionType.RejectionNoticeSystemLevel:            // Уведомление об отказе
                        return new EDO_RejectionNoticeHandler(exchange, queueItem, _statusUpdater, tran, edoPackage);
                    case TransactionType.UnifiedVerificationProtocol:                          // По запросу протоколирования
                        // UnifiedVerificationProtocol goes to the EDO protocol handler, separate
                        // from the XML ProtocolMessageHandler classes.
                        return new EDO_ProtocolHandler(exchange, queueItem, _statusUpdater, tran, edoPackage);

                    case TransactionType.ReviewResult:
                        // Any EDO transaction type not listed in this switch falls out of it and
                        // reaches the null return.
                        return new EDO_ReviewResultHandler(exchange, queueItem, _statusUpdater, tran, edoPackage);
                }
            }

            // В этой точке произошла ошибка!!!
            return null;
        }

        #endregion
    }
}
