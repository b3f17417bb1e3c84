/*
 * Processes queued incoming messages one at a time. Each queue item is reloaded with its content
 * inside its own unit-of-work scope, parsed as MIME and checked to carry exactly one attachment.
 * It is then passed to DoHandle and deleted from the queue, after which reporting counters and
 * user history are updated outside the scope. A failure on one item is caught for that item alone:
 * a fresh scope marks the item as an error, gives the matching document exchange (if any) a
 * warning and a ServerError or SendError status, moves the item's counters and raises
 * ErrorEncounted, and the loop goes on. ExchangeGuid is reset before each item and serves as the
 * fallback exchange id on the error path. HandlingStarted and HandlingFinished bracket a run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto;
using TORDALOR.Net.MIME;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.Utility;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Streams;
using BinaryWriter = System.IO.BinaryWriter;
using EventArgs = System.EventArgs;
using EventHandler = System.EventHandler;
using Exception = System.Exception;
using PFRClientException = LANBEREL.Pfr.Repository.PFRException;
using Stream = System.IO.Stream;
using System.Threading;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Utility.Services;
using UserActionType = LANBEREL.Infrastructure.DAL.Enums.UserActionType;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    /// <summary>
    /// Представляет собой сервис, обеспечивающий обработку входящих транзакций
    /// </summary>
    public partial class MessageHandleService : IMessageHandleService
    {
        /// <summary>
        /// Фабрика обработчиков сообщений
        /// </summary>
        private readonly ITypedHandlersFactory _typedHandlersFactory;

        private readonly IPfrSettingsService _settings;
        private readonly IExchangeConfiguration _exchangeConfig;
        private readonly ICryptoService _cryptoService;
        /// <summary>
        /// Used on the error path to set the failed exchange's status together with the queue item.
        /// </summary>
        private readonly IStatusUpdater _statusUpdater;

        /// <summary>
        /// Сервис управления единицей работы
        /// </summary>
        private readonly IPfrUoWService _uowService;

        /// <summary>
        /// Репозитарий статистики
        /// </summary>
        private readonly IPfrReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Gives the login written to the history of an exchange that ExtraFindDocumentExchange
        /// creates.
        /// </summary>
        private readonly IWindowsIdentifyService _identityService;
        /// <summary>
        /// Records one ReceiveRecept entry for each successfully handled item.
        /// </summary>
        private readonly IUserHistoryService _userHistoryService;
        /// <summary>
        /// Receives the raw error text of every failed item before IsServerError may rewrite it.
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Конструктор сервиса
        /// </summary>
        public MessageHandleService(
            IStatusUpdater statusUpdater, 
            IPfrDalFacade context, 
            IPfrUoWService uowService,  
            ICryptoService cryptoService,
            IExchangeConfiguration exchangeConfig, 
            IPfrSettingsService settings,
            ITypedHandlersFactory typedHandlersFactory,
            IPfrReportingStatisticRepository reportingStatistic, 
            IWindowsIdentifyService identityService,
            IUserHistoryService userHistoryService,
            ILoggerFacade logger)
        {
            _cryptoService = cryptoService;
            _statusUpdater = statusUpdater;
            Context = context;
            _uowService = uowService;
            _exchangeConfig = exchangeConfig;
            _settings = settings;
            _typedHandlersFactory = typedHandlersFactory;
            _reportingStatistic = reportingStatistic;
            _identityService = identityService;
            _userHistoryService = userHistoryService;
            _logger = logger;
        }

        /// <summary>
        /// Контекст для работы с БД
        /// </summary>
        private IPfrDalFacade Context { get; set; }

        /// <summary>
        /// ИД документооборота, если он есть
        /// </summary>
        private string ExchangeGuid;

        /// <summary>
        /// Происходит при старте обработки буфера
        /// </summary>
        public event EventHandler HandlingStarted;

        /// <summary>
        /// Происходит при возникновении исключительной ситуации
        /// </summary>
        public event EventHandler<HandleErrorEventArgs> ErrorEncounted;

        /// <summary>
        /// Происходит при завершении обработки буфера
        /// </summary>
        public event EventHandler HandlingFinished;

        /// <summary>
        /// производит последовательную обработку входящих сообщений
        /// </summary>
        public IEnumerable<TransactionType> HandleProcessingItems(
            IEnumerable<IProcessingQueueItem> items, 
            Action afterHandling = null)
        {
            // Raised before the first item even when the sequence is empty. HandlingFinished is
            // raised after the loop, whether it ended normally or an exception was caught by the
            // outer catch.
            OnHandlingStarted();
            // Receives one transaction type for each item whose scope committed. Failed items add
            // nothing, so the result can be shorter than items: three items with one failure give
            // two types.
            ICollection<TransactionType> types = new List<TransactionType>();
            try
            {
                // An exception thrown while enumerating items is not caught per item. It goes to
                // the outer catch and ends the run.
                foreach (var item in items)
                {
                    try
                    {
                        // Запоминаем текущее состояние элемента буфера входящих (нужно для отката при ошибке обработки)
                        // Текущий ИД документооборота (если есть в сообщении)
                        ExchangeGuid = null;
                        bool beforeViewedState;
                        DocumentExchangeStatus oldStatus;
                        IDocumentExchange exchange;
                        ITransaction transaction;
                        IConnection conn;

                        // Status is read from the caller's item before the reload. UpdateStatistic
                        // uses it to choose between the Error and NotProcessed counter.
                        var itemStatus = item.Status;
                        using (var scope = _uowService.GetScope())
                        {
                            // Loads the item again with its content in this scope, so the MIME
                            // parse has the message body to work on.
                            var reloaded = Context.Repositories.ProcessingQueueItemRepository.Reload(
                                item,
                                Context.Includes.ProcessingQueueItemIncludesSet.LoadContent);
                            HandleSingleProcessingItem(reloaded, out exchange, out transaction, out conn,
                                out beforeViewedState, out oldStatus);

                            // Commit is reached only after parsing, DoHandle and the deletion of
                            // the queue item all succeeded. Any exception before it skips the
                            // commit and goes to the per-item catch.
                            scope.Commit();
                            types.Add(transaction.Type);
                        }

                        // Runs after the commit and outside the scope. An exception thrown here
                        // still lands in the per-item catch below.
                        UpdateStatistic(exchange, transaction, conn, itemStatus, beforeViewedState, oldStatus);
                    }
                    catch (ThreadAbortException)
                    {
                        // при остановке сервера
                    }
                    catch (Exception ex)
                    {
                        // The error path opens its own scope, so the error state is committed
                        // separately from the failed attempt.
                        using (var scope = _uowService.GetScope())
                        {
                            // First throws when no connection matches the item's identifier. That
                            // exception leaves this catch, reaches the outer catch and stops all
                            // remaining items.
                            var connection = Context.Repositories.ConnectionRepository
                                .Query(new PfrConnectionQueryParam
                                {ConnectionIdentifiers = new[] {item.RelatedConnectionIdentifier}})
                                .First();
                            // требуется только если предыдущий статус не был "Ошибка", иначе
                            // счетчик не был увеличен...
                            if (item.Status != ProcessingStatus.Error)
                            {
                                // Example: a fresh item counted as not processed becomes one
                                // error. A retried item already in Error keeps its single error
                                // count, so nothing is counted twice.
                                _reportingStatistic.DecrementCounter(connection.Company,
                                    CounterType.NotProcessed);
                                _reportingStatistic.IncrementCounter(connection.Company,
                                    CounterType.Error);
                            }
                            // Only ex.Message is passed on. The exception object itself goes to
                            // the ErrorEncounted subscribers.
                            ErrorWhileProcessing(item, ex.Message, connection);
                            // Subscribers are notified before the commit. If a subscriber throws,
                            // the commit is skipped and the exception reaches the outer catch.
                            OnErrorEncounted(ex);

                            scope.Commit();
                        }
                    }
                    // Called after every item, whether it succeeded or failed, unless the error
                    // path itself threw and left the loop.
                    if (afterHandling != null)
                        afterHandling();
                }
            }
            catch (ThreadAbortException)
            {
                // при остановке сервера
            }
            catch (Exception ex)
            {
                // Reached when enumeration or the error path throws. The items not yet processed
                // are skipped in this run.
                OnErrorEncounted(ex);
            }
            OnHandlingFinished();
            return types;
        }

        /// <summary>
        /// Returns true only when flags has a value and that value, read as PFRMode, contains
        /// WithUkLicense. A null flags gives false.
        /// </summary>
        public static bool UseOneSignForRetroConvertion(int? flags)
        {
            if (!flags.HasValue)
            {
                return false;
            }
            if (((PFRMode)flags.Value).Contains(PFRMode.WithUkLicense))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Обновляет статистику
        /// </summary>
        /// <param name="documentExchange">Документооборот</param>
        /// <param name="transaction">Транзакция</param>
        /// <param name="connection">Подключение</param>
        /// <param name="itemStatus">Статус</param>
        /// <param name="beforeViewedState">Статус просмотра до обработки</param>
        /// <param name="oldStatus">Старый статус обработки</param>
        private void UpdateStatistic(
            IDocumentExchange documentExchange, 
            ITransaction transaction, 
            IConnection connection,
            ProcessingStatus itemStatus,
            bool beforeViewedState,
            DocumentExchangeStatus oldStatus)
        {
            // An item that had already failed was counted as an error, any other as not processed.
            // Exactly one of these counters is decremented, so the item leaves the queue counts.
            if (itemStatus == ProcessingStatus.Error)
            {
                _reportingStatistic.DecrementCounter(connection.Company, CounterType.Error);
            }
            else
            {
                _reportingStatistic.DecrementCounter(connection.Company, CounterType.NotProcessed);
            }
            // The exchange type's friendly name is passed along with the incoming transaction.
            _reportingStatistic.AddIncomingTransaction(connection.Company, transaction,
                documentExchange.Type.FriendlyName());
            // The viewed flag and status captured before handling let the statistics move the
            // exchange from its old state to its new one.
            _reportingStatistic.UpdateOnTransactionChanged(connection, documentExchange, beforeViewedState, oldStatus);

            // The file name comes from the main document of the exchange's first transaction,
            // which need not be the transaction just handled. First throws if the exchange has no
            // transactions.
            _userHistoryService.WriteHistory(UserActionType.ReceiveRecept,
                $"Id={documentExchange.Identifier},ExchangeID={documentExchange.ExchangeID},FileName={documentExchange.Transactions.First().MainDocument.FileName},Transaction={(int) transaction.Type}");
        }

        /// <summary>
        /// When MiscUtil recognises a server error in the text, both the exchange id and the ftp
        /// name come from the text, and the text is replaced by the formatted TxtTCInfo notice.
        /// Otherwise the text is kept and the id falls back to ExchangeGuid, which may be null.
        /// </summary>
        private bool IsServerError(ref string errorText, out string exchangeID)
        {
            string ftpName;
            var isServerError = false;
            if (MiscUtil.ParseServerError(errorText, out exchangeID, out ftpName))
            {
                isServerError = true;
                errorText = String.Format(Text.TxtTCInfo, Environment.NewLine, ftpName);
            }
            else
            {
                exchangeID = ExchangeGuid;
            }
            return isServerError;
        }

        /// <summary>
        /// Выполняет действия по обработке ошибки
        /// </summary>
        private void ErrorWhileProcessing(
            IProcessingQueueItem item, 
            string errorText,
            IConnection connection)
        {
            // Logged before IsServerError, so the log keeps the original text rather than the
            // rewritten notice.
            _logger.Log(errorText, Category.Exception, Priority.Medium);
            // Проверить ошибка ли это сервера?
            string exchangeID;
            bool isServerError = IsServerError(ref errorText, out exchangeID);

            // With a null item the error is only logged. Nothing is saved and no counters change
            // here.
            if (item == null)
                return;
            item.Note = errorText;
            item.Status = ProcessingStatus.Error;
            item.ExchangeId = exchangeID;

            /// Ищем по ИДу ТО которое вызвало ошибку
            var param = new PfrExchangeQueryParam {
                ExchangeId = exchangeID
            };
            // The query also runs for a null or empty id. Its result is then ignored by the check
            // below.
            IDocumentExchange exchange = Context.Repositories.ExchangeRepository.Query(param).FirstOrDefault();
            // Without an id or a stored exchange, the item is not linked to any exchange.
            if (String.IsNullOrEmpty(exchangeID) || exchange.IsNull())
            {
                item.ExchangeId = null;
            }
            else
            {
                exchange.TryAddWarning(errorText);

                // Captured before the status update so that UpdateOnTransactionChanged can compare
                // the old state with the new one.
                DocumentExchangeStatus oldStatus = exchange.Status;
                bool beforeViewedState = exchange.Viewed;

                // A recognised server error marks the exchange ServerError; any other failure
                // marks it SendError.
                DocumentExchangeStatus statusToSet = isServerError
                    ? DocumentExchangeStatus.ServerError
                    : DocumentExchangeStatus.SendError;

                _statusUpdater.UpdateDocumentExchangeStatus(exchange, statusToSet, item);

                _reportingStatistic.UpdateOnTransactionChanged(connection, exchange, beforeViewedState, oldStatus);

                Context.Repositories.ExchangeRepository.Save(exchange);
            }
            // A server error counts as handled: the queue item is removed and the error counter is
            // decremented. Any other error keeps the item in the queue with status Error, and a
            // later run therefore sees it as already counted.
            if (isServerError)
            {
                // файл обработали
                Context.Repositories.ProcessingQueueItemRepository.Delete(item);
                // но ошибка все равно есть
                _reportingStatistic.DecrementCounter(connection.Company, CounterType.Error);
            }
            else
            {
                Context.Repositories.ProcessingQueueItemRepository.Save(item);
            }
        }

        /// <summary>
        /// Проверяет сообщение на соответсвие правилам
        /// </summary>
        private void CheckMime(Mime mime)
        {
            // Exactly one attachment is required; zero, two or a null collection all fail. The
            // thrown text is the message body when the main part is plain text, otherwise the
            // fixed ErrErrorInfoFromServer text.
            if (mime.Attachments == null || mime.Attachments.Count != 1)
            {
                string description = mime.MainEntity.ContentType.Contains(MediaType_enum.text_plain)
                    ? mime.MainEntity.DataText
                    : Text.ErrErrorInfoFromServer;
                throw new PFRClientException(description);
            }
        }

        private void HandleSingleProcessingItem(IProcessingQueueItem item,
            out IDocumentExchange exchange, out ITransaction transaction, out IConnection connection,
            out bool beforeViewedState, out DocumentExchangeStatus statusBefore)
        {
            // A null item is turned into a PFRClientException, so it follows the same per-item
            // error path as any other failure.
            if (item == null)
            {
                throw new PFRClientException(Text.ErrNoProcessingItem);
            }
            // Order matters: parse, check, DoHandle, and only then delete the item. The deletion
            // becomes permanent only when the caller commits the scope.
            var msg = Mime.Parse(item.Content);
            CheckMime(msg);

            DoHandle(msg, item, out exchange, out transaction, out connection,
                out beforeViewedState, out statusBefore);

            Context.Repositories.ProcessingQueueItemRepository.Delete(item);
        }

        private void UpdateDocumentExchange(IConnection connection, IProcessingQueueItem item,
            IPackage package, IDocumentExchange documentExchange, ITransaction transaction)
        {
            // добавить файлы пакета в транзакцию

            foreach (var pfile in package.PackageFiles.Where(f => f.Content.Length>0))
            {
                // Each document starts with type None, version 0 and a UTC creation time. It then
                // takes the package file's id, document type, content type and name.
                IDocument document =
                    Context.Repositories.DocumentRepository.CreateNew()
                        .SetTypeAndVersion(PFRDocumentType.None, 0)
                        .ForConnection(connection)
                        .CreationDate(new DateTime(DateTime.UtcNow.Ticks, DateTimeKind.Utc))
                        .Done();

                document.InPackageID = pfile.ID;
                document.ExchangeDocType = pfile.DocumentType;
                document.ContentType = pfile.ContentType;
                document.FileName = pfile.Name;

                using (Stream s = pfile.Content.AsStream())
                {
                    s.StreamCopyTo(document.Content);
                    // Rewound after the copy so that later readers of document.Content start from
                    // the beginning.
                    document.Content.Position = 0;
                }

                foreach (var sfile in pfile.Signatures)
                {
                    using (Stream sigStream = sfile.Content.AsStream())
                    {
                        // The signature is stored under the package manager's file-system name for
                        // that package item.
                        String fileName = PackageManager.GetPackageItemFileSystemName(sfile);
                        ISignature sig = document.AddSignature(sigStream, sfile.Thumbprint, fileName);
                        // The verification result is stored on each signature. A failed check does
                        // not stop the document from being added.
                        sig.Verified = sfile.Verify(true);
                        sig.Type = sfile.Role;
                    }
                }

                transaction.AddDocument(document);
            }

            // Typed handling runs only while the exchange is not Done. A null handler from the
            // factory means this exchange, transaction and package get no typed handling.
            if (documentExchange.Status != DocumentExchangeStatus.Done)
            {
                var handler = _typedHandlersFactory.CreateTypedHandler(
                    documentExchange, transaction, package, item);

                // вызвать обработчик типизированный
                if (handler != null)
                {
                    handler.HandleTransaction();
                }
            }
        }

        /// <summary>
        /// Дополнительное извлечение документооборота (в случае когда это необходимо,
        /// например, только на стороне ПФР, если пакет был просто прислан без документооборота).
        /// </summary>
        private IDocumentExchange ExtraFindDocumentExchange(IConnection connection,
            IProcessingQueueItem item, IPackage package)
        {
            // Only a concrete Package can be resolved. Any other IPackage leaves result null and
            // ends in the ErrCantHandlePackage exception below.
            IDocumentExchange result = null;
            Package pack = package as Package;
            if (pack != null)
            {
                // Exchange types other than OutgoingSPServerPackage and OutgoingUKPackage fail at
                // once with "exchange not found" for the package's exchange id.
                if (ExchangeType.OutgoingSPServerPackage != pack.ExchangeType &&
                    ExchangeType.OutgoingUKPackage != pack.ExchangeType)
                {
                    throw new PFRClientException(
                        string.Format(Text.ErrDocumentExchangeNotFound, package.ExchangeID));
                }

                // A UK package carrying GetDescription gets a new incoming exchange with the
                // package's id and Created status. If the sender is the Provider, the exchange is
                // marked Done and Viewed straight away.
                if (ExchangeType.OutgoingUKPackage == pack.ExchangeType &&
                    TransactionType.GetDescription == package.TransactionType)
                {
                    result = Context.Repositories.ExchangeRepository.CreateNew()
                        .ForConnection(connection)
                        .SetType(pack.ExchangeType)
                        .Done();

                    result.ExchangeID = package.ExchangeID;
                    result.CreateDate = DateTime.UtcNow;
                    result.StartDate = DateTime.UtcNow;
                    result.Status = DocumentExchangeStatus.Created;
                    result.Direction = Direction.Incoming;

                    if (pack.SenderRole == ParticipantRole.Provider)
                    {
                        result.Status = DocumentExchangeStatus.Done;
                        result.Categories = DocumentExchangeCategories.Viewed;
                        result.FinishDate = DateTime.Now;
                    }

                    result.AddPfrHistoryRecord(DocumentExchangeHistoryAction.TOCreated,
                        DateTime.Now, _identityService.GetCurrentUserLogin());
                }

                // A server package resolves the existing exchange named in its error description
                // and marks it ServerError.
                if (ExchangeType.OutgoingSPServerPackage == pack.ExchangeType)
                {
                    result = GetErrorDocumentExchange(pack);
                    result.Status = DocumentExchangeStatus.ServerError;
                    result.FinishDate = DateTime.Now;
                }
            }

            // Example: an OutgoingUKPackage with any transaction type other than GetDescription
            // arrives here with result still null and throws.
            if (result == null)
            {
                throw new PFRClientException(string.Format(Text.ErrCantHandlePackage, package.ExchangeID,
                    package.TransactionType.FriendlyName()));
            }
            return result;
        }

        /// <summary>
        /// Получить ТО для документа с выставленными ошибками.
        /// Этот метод вызывается только ПФР, когда поступает ошибка от сервера.
        /// </summary>
        private IDocumentExchange GetErrorDocumentExchange(Package package)
        {
            // The error description document carries the guid of the exchange the server rejected.
            // A missing document or a guid with no stored exchange both throw.
            PackageFile packageFile = package.FirstDocumentOfType(DocumentType.ErrorPackageDescription);
            if (packageFile == null)
            {
                throw new PFRClientException(Text.ErrOriginalPackageDescriptionNotFound);
            }

            var xml = (PackageDescriptionXml) packageFile;

            var param = new PfrExchangeQueryParam {
                ExchangeId = xml.ExсhangeGuid
            };
            IDocumentExchange documentExchange =
                Context.Repositories.ExchangeRepository.Query(param)
                    .FirstOrDefault();

            if (documentExchange == null)
            {
                throw new PFRClientException(
                    string.Format(Text.ErrDocumentExchangeNotFound, xml.ExсhangeGuid)
                    );
            }
            return documentExchange;
        }

        #region Event handlers

        private void OnErrorEncounted(Exception ex)
        {
            // The delegate is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot invoke null.
            var handler = ErrorEncounted;
            if (handler != null)
            {
                handler(this, new HandleErrorEventArgs(ex));
            }
        }

        /// <summary>
        /// Происходит при старте обработки буфера
        /// </summary>
        private void OnHandlingStarted()
        {
            EventHandler handler = HandlingStarted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Происходит при завершении обработки буфера
        /// </summary>
        private void OnHandlingFinished()
        {
            EventHandler handler = HandlingFinished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
