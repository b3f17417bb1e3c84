/*
 * Builds a chain of send-document actions. Each method creates one action, hands it the services
 * it needs, adds it to a private SendDocumentsQueue and returns the builder so calls can be
 * chained. Actions enter the queue in the order the methods are called. UpdateStatistic adds the
 * last action and returns the queue itself as the ISendDocumentsAction the caller runs, which ends
 * the chain. Services come from the constructor and are shared by all actions made here, while
 * connections and confirmation delegates are supplied per call.
 */
using System;
using System.Collections.Generic;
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
    /// Формирование последовательности действий для отправки документов
    /// </summary>
    internal sealed class SendDocumentsBuilder : ISendDocumentsBuilder
    {
        /// <summary>
        /// There is one queue per builder; every method adds to it, and UpdateStatistic hands out
        /// this same instance.
        /// </summary>
        private readonly SendDocumentsQueue _queue = new SendDocumentsQueue();
        private readonly IDocInfrastructureStatusService _docStatusService;
        private readonly IDocumentBusinessValidationService _docValidationService;
        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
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
        /// Dependencies are only stored here, and each is passed on to the actions that take it.
        /// </summary>
        public SendDocumentsBuilder(IDocInfrastructureStatusService docStatusService,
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
        /// Добавление действия удаления пустых вложений
        /// </summary>
        /// <param name="showConfirmFunc">Делегат показа запроса на подтверждение действия</param>
        public ISendDocumentsBuilder RemoveEmptyAttachments(Func<string, bool> showConfirmFunc)
        {
             // The confirmation delegate is passed through unchanged, and this builder does not
             // call it.
             _queue.Enqueue(new RemoveEmptyAttachmentsAction(showConfirmFunc));
            return this;
        }

        public ISendDocumentsBuilder RemoveFormsAreNotSent()
        {
            // This action is built without any services or parameters.
            _queue.Enqueue(new RemoveFormsAreNotSentAction());
            return this;
        }


        /// <summary>
        /// Добавление действия удаления требующих переподписания документов
        /// </summary>
        public ISendDocumentsBuilder RemoveNotDirty()
        {
            // Only the document status service is passed to this action.
            _queue.Enqueue(new RemoveNotDirtyAction(_docStatusService));
            return this;
        }

        /// <summary>
        /// Добавление действия удаления не валидных документов
        /// </summary>
        /// <param name="showConfirmFunc">Делегат показа запроса на подтверждение действия</param>
        public ISendDocumentsBuilder RemoveNotValid(Func<string, bool> showConfirmFunc, IConnection connection)
        {
             // The connection goes to this action alone and is not kept by the builder.
             _queue.Enqueue(new RemoveNotValidAction(_docValidationService, showConfirmFunc, connection));
            return this;
        }

        /// <summary>
        /// Добавление действия по добавлению требующихся вложений к документам
        /// </summary>
        /// <param name="showConfirmFunc">Делегат показа запроса на подтверждение действия</param>
        public ISendDocumentsBuilder AddRequiredAttachments(Func<string, bool> showConfirmFunc)
        {
            // Gets the confirmation delegate followed by eight builder services, in the order of
            // the action's constructor.
            _queue.Enqueue(new AddRequiredAttachmentsAction(
                showConfirmFunc, 
                _procurationService, 
                _certStoreDialogFactory,
                _eventAggregator,
                _cryptoService, 
                _dispatcherService,
                _hostFactory,
                _regionManager));
            return this;
        }

        /// <summary>
        /// Добавление действия установки ответов в документы
        /// </summary>
        public ISendDocumentsBuilder SetAnswer()
        {
            // Only the data facade is passed to this action.
            _queue.Enqueue(new SetAnswerInDocumentAction(_dalFacade));
            return this;
        }

        /// <summary>
        /// Добавление действия подписи и шифрования
        /// </summary>
        /// <param name="getSignActivityFunc">Делегат получения действия по подписи документов</param>
        /// <param name="updateServerParamsActivity">Действие обновления параметров с сервера</param>
        /// <param name="checkExistPaidPackagesActivity">Действие проверки существования платных пакетов для отправки</param>
        /// <param name="cryptActivity">Действие шифрования</param>
        public ISendDocumentsBuilder SignAndCrypt(Func<IEnumerable<IDocumentWithSign>, IActivity> getSignActivityFunc, 
            IActivity updateServerParamsActivity, IActivity checkExistPaidPackagesActivity, 
            IActivity cryptActivity, IConnection connection)
        {
            // The certificate rerelease check comes from the builder, while the sign-activity
            // delegate and the three activities come from the caller. The argument order here
            // differs from this method's parameter order.
            _queue.Enqueue(new SignAndCryptAction(
                updateServerParamsActivity, 
                checkExistPaidPackagesActivity,
                _checkNeedRereleaseCertificate,
                getSignActivityFunc, 
                cryptActivity,
                connection
                ));
            return this;
        }

        /// <summary>
        /// Добавление действий после успешной отправки документов. Сохранение информации о документах. Учет статистики и т.п.
        /// </summary>
        public ISendDocumentsAction UpdateStatistic(IConnection connection)
        {
            // Returning the queue instead of the builder stops chaining through the returned
            // interface. The same queue object is returned, so any later call on this builder
            // would still add to it.
            _queue.Enqueue(new UpdateStatisticAction(_dalFacade, connection, _userHistoryService, _reportingStatisctic));
            return _queue;
        }
    }
}
