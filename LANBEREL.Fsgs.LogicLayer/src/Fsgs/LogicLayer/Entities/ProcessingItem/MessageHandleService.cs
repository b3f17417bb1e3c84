/*
 * Turns queued incoming items, either MIME messages or bare zip packets, into loaded packages and
 * applies each one to the stored data. A template-mailing package replaces meta-form templates;
 * any other package becomes an incoming transaction on a matching or newly created document
 * exchange, with documents, verified signatures, a type-specific handler, a status update and
 * statistics. Items are handled one at a time: a success deletes the item from the queue, while a
 * failure marks it Error, saves it and raises the error counter, and the loop goes on to the next
 * item. The progress notifier is shared state that a caller's non-null notifier replaces and that
 * stays in place for later calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.FSGS.LogicLayer;
using TORDALOR.Net.MIME;
using LANBEREL.FSGS.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Entities;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Packaging;
using LANBEREL.Fsgs.Repository.Utility;
using LANBEREL.Fsgs.Repository.Xml;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Streams;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    /// <summary>
    /// Сервис обработки входящих сообщений
    /// </summary>
    public sealed class MessageHandleService : IMessageHandleService
    {
        /// <summary>
        /// Starts as a background reporter and is replaced by any non-null notifier passed to
        /// HandleProcessingItems; a later call with null keeps the last notifier given rather than
        /// going back to this default.
        /// </summary>
        private IProgressReport _progressNotifier = new ProgressReportBackground();

        private IMessageHandlersFactory _handlersFactory;
        private IExchangeStatusService _exchangeStatusService;
        private ICryptoService _cryptoService;
        private IFsgsDalFacade _dalFacade;
        /// <summary>
        /// Reset to null before each item; ErrorWhileProcessing reads it to link a failed item to
        /// its exchange when it is set.
        /// </summary>
        private IDocumentExchange _documentExchange;        
        private IFsgsReportingStatisticRepository _reportingStatistic;
        private readonly IMetaFormRepository _metaFormRepository;
        private readonly IWindowsIdentifyService _identityService;
        private readonly ILoggerFacade _logger;
        private readonly IUserHistoryService _userHistoryService;

        /// <summary>
        /// Конструктор
        /// </summary>
        public MessageHandleService(IFsgsDalFacade dalFacade
            , ICryptoService cryptoService
            , IExchangeStatusService exchangeStatusService
            , IMessageHandlersFactory handlersFactory
            , IFsgsReportingStatisticRepository reportingStatistic
            , IMetaFormRepository metaFormRepository
            , IWindowsIdentifyService identityService
            , ILoggerFacade logger
            , IUserHistoryService userHistoryService)
        {
            _dalFacade = dalFacade;
            _cryptoService = cryptoService;
            _exchangeStatusService = exchangeStatusService;
            _handlersFactory = handlersFactory;
            _reportingStatistic = reportingStatistic;
            _metaFormRepository = metaFormRepository;
            _identityService = identityService;
            _logger = logger;
            _userHistoryService = userHistoryService;
        }

        /// <summary>
        /// Обработать элемент очереди обработки
        /// </summary>
        /// <param name="item">Обрабатываемый элемент</param>
        /// <param name="progressNotifier">Индикатор прогресса</param>
        public void HandleProcessingItems(IProcessingQueueItem item, IProgressReport progressNotifier)
        {
            // Wraps the single item in a one-element array so both overloads share the same start,
            // finish and error reporting.
            HandleProcessingItems(new[] { item }, progressNotifier);
        }

        /// <summary>
        /// Обработать элементы очереди обработки
        /// </summary>
        /// <param name="items">Коллекция обрабатываемых элементов</param>
        public void HandleProcessingItems(IEnumerable<IProcessingQueueItem> items, IProgressReport progressNotifier)
        {
            if (progressNotifier != null)
                _progressNotifier = progressNotifier;

            // Count() enumerates the sequence here and ProcessItems enumerates it again, so a
            // lazily built sequence is evaluated twice.
            _progressNotifier.ReportProgress(String.Format(LANBEREL.Resources.Infrastructure.Text.CountMailToProcess, items.Count()));
            OnHandlingStarted();
            int processed = 0;
            // A thread abort is caught apart from other exceptions so it is neither reported nor
            // logged as an error.
            try
            {
                // Because processed is an out variable, increments made inside the loop land
                // directly in it, so the finish report still runs with the count reached before
                // any exception that escapes.
                ProcessItems(items, out processed);
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                OnErrorEncounted(ex);
            }

            OnHandlingFinished(processed);
        }

        /// <summary>
        /// Обработать элементы из очереди обработки
        /// </summary>
        /// <param name="items">Коллекция обрабатываемых элементов</param>
        /// <param name="processedItems">Возвращает количество успешно обработанных элементов</param>
        private void ProcessItems(IEnumerable<IProcessingQueueItem> items, out int processedItems)
        {
            processedItems = 0;
            foreach (var item in items)
            {
                try
                {
                    // Clears per-item state so an error record for this item cannot pick up an
                    // exchange identifier left by the previous item.
                    _documentExchange = null;
                    item.DocumentExchangeIdentifier = null;
                    // The item is currently counted under Error or NotProcessed according to its
                    // stored status, so that counter is decremented before the retry. Example: a
                    // previously failed item decrements Error here, and if it fails again the
                    // catch increments Error, leaving the count unchanged.
                    if (item.Status == ProcessingQueueItemStatus.Error)
                        _reportingStatistic.DecrementCounter(item.Connection, CounterType.Error);
                    else
                        _reportingStatistic.DecrementCounter(item.Connection, CounterType.NotProcessed);
                    // Reloads the item together with its content; a null result is rejected by
                    // HandleSingleProcessingItem with ErrNoProcessingItem.
                    var procItem = _dalFacade.Repositories.ProcessingItemRepository.Reload(item, _dalFacade.Includes.ProcessingQueueItemIncludesSet.LoadContent);
                    HandleSingleProcessingItem(procItem);
                    // Counts only items whose handling and queue deletion both completed without
                    // an exception.
                    processedItems++;
                }
                catch (System.Threading.ThreadAbortException) { }
                catch (Exception ex)
                {
                    // Uses the original item rather than the reloaded one both for the counter and
                    // for the error record that is saved.
                    _reportingStatistic.IncrementCounter(item.Connection, CounterType.Error);
                    ErrorWhileProcessing(item, ex.Message);
                    OnErrorEncounted(ex);
                }
            }
        }

        private void HandleSingleProcessingItem(IProcessingQueueItem item)
        {
            if (item == null)
                throw new LogicLayerException(Text.ErrNoProcessingItem);

            // mimeContent stays an empty array for zip packets; only the MIME branch fills it with
            // the extracted attachment bytes.
            var package = (Package)null;
            var mimeContent = new byte[0];
            if (item.ItemType == ProcessingItemType.Mime)
                package = GetPackageFromMime(item, out mimeContent);
            else if (item.ItemType == ProcessingItemType.Packet)
                package = GetPackageFromZip(item);

            DoHandle(package, item, mimeContent);
            // Deletion runs only after DoHandle returns, so an item whose handling throws stays in
            // the queue and is marked Error by the caller.
            _dalFacade.Repositories.ProcessingItemRepository.Delete(item);
        }

        /// <summary>
        /// Выполняет конкретный разбор пакета и логику обработки входящих сообщений.
        /// </summary>
        /// <param name="package">Обрабатываемый пакет</param>
        /// <param name="item">Исходный элемент очереди обработки</param>
        /// <param name="mimeContent">zip из mime-сообщения или пустой массив для zip файлов</param>
        private void DoHandle(Package package, IProcessingQueueItem item, byte[] mimeContent)
        {
            // Template-mailing packages bypass the exchange lookup and the transaction creation
            // and are handled only by HandleTemplates.
            if (package.ExchangeType != ExchangeType.TemplateMailing) //Если это не служебный пакет с шаблонами
            {
                var exchangeRepository = _dalFacade.Repositories.ExchangeRepository;
                // Looks up the exchange by the package's ExchangeID across every exchange type
                // except Error.
                var queryParam = new FsgsExchangeQueryParam
                {
                    ExchangeId = package.ExchangeID,
                    Types = new List<ExchangeType>(Enum.GetValues(typeof(ExchangeType))
                        .Cast<ExchangeType>()
                        .Where(n => n != ExchangeType.Error))
                };
                var documentExchange = exchangeRepository.Query(queryParam).FirstOrDefault();
                if (documentExchange == null)
                    documentExchange = ExtraFindDocumentExchange(item, package);

                // Status, category and viewed flag are captured before any change so
                // UpdateStatistic can adjust counters from the old values to the new ones.
                var oldStatus = documentExchange.Status;
                var oldCategory = documentExchange.Category;
                var oldViewed = documentExchange.Viewed;

                // A single UTC timestamp is used for both the create date and the receive date, so
                // the two are equal.
                var createDate = DateTime.UtcNow;
                var transaction = documentExchange.AddTransaction(package.TransactionType, TransactionDirection.In);
                transaction.Status = TransactionStatus.Commited;
                transaction.Subject = item.Subject;
                transaction.FromEmail = item.From;
                transaction.ToEmail = item.To;
                transaction.CreateDate = createDate;
                transaction.ReceiveDate = createDate;
                transaction.FromRegNumber = package.SenderID;
                transaction.ToRegNumber = package.RecipientID;

                if (item.ItemType == ProcessingItemType.Mime)
                {
                    // Both streams are rewound before the copy. The raw MIME message goes into
                    // MimeContent, and the zip extracted from its attachment replaces whatever
                    // ZipContent held.
                    item.Content.Position = 0;
                    transaction.MimeContent.Position = 0;
                    item.Content.StreamCopyTo(transaction.MimeContent);
                    transaction.ClearZipContent();
                    transaction.ZipContent.WriteData(mimeContent);
                }
                else if (item.ItemType == ProcessingItemType.Packet)
                {
                    // For a bare packet the item content already is the zip, so only ZipContent is
                    // filled and MimeContent is left untouched.
                    item.Content.Position = 0;
                    transaction.ZipContent.Position = 0;
                    item.Content.StreamCopyTo(transaction.ZipContent);
                }

                // Documents, signatures, the handler and the status change are all applied to the
                // in-memory exchange before this one save persists them.
                UpdateDocumentExchange(item, package, documentExchange, transaction);
                exchangeRepository.Save(documentExchange);

                // Statistics and user history are written only after the save has succeeded.
                UpdateStatistic(documentExchange, transaction, oldStatus, oldCategory, oldViewed);
            }
            else //Если это служебный пакет с шаблонами
            {
                HandleTemplates(package);
            }
        }

        private void HandleTemplates(Package package)
        {
            // The description file is located by the enum's description text; without it the whole
            // package is rejected.
            var packageDescriptionFile = package.TryGetFile(DocumentType.TemplateMailingDescription.ToDescription());
            if (packageDescriptionFile == null)
                throw new Exception($"В пакете с рассылкой шаблонов не найден файл {DocumentType.TemplateMailingDescription.ToDescription()}");
            var templateMailing = packageDescriptionFile.PackageFileToXml<рассылкаШаблонов>();

            // A description that lists no templates leaves the repository unchanged.
            if(templateMailing.шаблон != null)
            {
                foreach (var template in templateMailing.шаблон)
                {
                    var templateFile = package.TryGetFile(template.файл);
                    // A missing file throws partway through the loop, and templates handled before
                    // it have already been replaced.
                    if (templateFile == null)
                        throw new Exception($"В пакете с рассылкой шаблонов не найден шаблон {template.файл}");

                    // A template with the same file name is deleted first, so a re-sent template
                    // replaces the stored one instead of being added beside it.
                    var templateExists = _metaFormRepository.GetMetaFormSummaries().Any(m => m.FileName == template.файл);
                    if (templateExists) _metaFormRepository.Delete(template.файл);
                    using (var stream = StreamLocator.GetTempStream(templateFile.Content))
                    {
                        _metaFormRepository.AddNew(stream, template.файл);
                    }
                }
            }
        }

        /// <summary>
        /// Обновляет статистику при обработке входящего сообщения
        /// </summary>
        private void UpdateStatistic(IDocumentExchange documentExchange, ITransaction tran,
            DocumentExchangeStatus oldStatus, DocumentExchangeCategory oldCategory, bool oldViewed)
        {
            //статистика
            _reportingStatistic.AddIncomingTransaction(documentExchange.Connection.Company, tran, documentExchange.Description);
            // Внеочередной подсчет статистики вместо триггеров
            _reportingStatistic.UpdateOnTransactionChanged(documentExchange, oldViewed, oldStatus, oldCategory);

            // The history entry takes its file name from the main document of the exchange's first
            // transaction, which is not necessarily the transaction just received, and records the
            // transaction type as its integer value.
            _userHistoryService.WriteHistory(LANBEREL.Infrastructure.DAL.Enums.UserActionType.ReceiveRecept,
                $"Id={documentExchange.Identifier},ExchangeID={documentExchange.ExchangeID},FileName={documentExchange.Transactions.First().MainDocument.FileName},Transaction={(int) tran.Type}");

            // Success details are added only when the notifier supports detailed reports.
            if (_progressNotifier is IWithDetailsReport)
                (_progressNotifier as IWithDetailsReport)?.AddDetails(FsgsReportDetailItem.Success(tran.Type));
        }

        /// <summary>
        /// Обновляет табличные данные обмена документами 
        /// </summary>
        /// <param name="item">Обрабатываемый элемент очереди обработки</param>
        /// <param name="package">Пакет</param>
        /// <param name="documentExchange">Обрабатываемый обмен</param>
        /// <param name="transaction">Созданная по пакету транзакция</param>
        private void UpdateDocumentExchange(IProcessingQueueItem item, Package package, IDocumentExchange documentExchange, ITransaction transaction)
        {
            var documentRepository = _dalFacade.Repositories.DocumentRepository;
            foreach (var packageFile in package.Files)
            {
                // A new document is created for each file in the package and bound to the
                // exchange's connection.
                var document = documentRepository.CreateNew()
                    .ForConnection(documentExchange.Connection)
                    .Done();


                // The original name is preferred, and the package file name is used only when the
                // original name is null or empty.
                document.FileName = packageFile.OriginalName.IsNullEmpty() ? packageFile.Name : packageFile.OriginalName;
                document.Description = packageFile.DocumentType.FriendlyName();
                document.Type = packageFile.DocumentType;
                document.ContentType = packageFile.ContentType;
                // The package file ID is stored as InDocFlowId, which FillContentFromExistingFile
                // later queries by DocFlowId to find documents sent earlier.
                document.InDocFlowId = packageFile.ID;

                transaction.AddDocument(document);
                // Empty content means the package refers to a document that was sent earlier. The
                // bytes are taken from the stored document and written to the new document's own
                // Content stream.
                if (packageFile.Content.Length == 0)
                {
                    FillContentFromExistingFile(packageFile, documentExchange);
                }
                // The stream is rewound before the write so it starts at the beginning, and
                // rewound again after it so later readers see the whole content.
                document.Content.Position = 0;
                document.Content.WriteData(packageFile.Content);
                document.Content.Position = 0;

                // Each signature is typed by the sender's role; a role that GetSignatureType does
                // not map throws and fails the whole item.
                foreach (var signatureFile in packageFile.Signatures)
                {
                    CreateSignature(signatureFile, document, GetSignatureType(package.SenderRole),
                        documentExchange.Connection, transaction);
                }

            }
            // The type-specific handler runs only when the exchange is not InProcess.
            if (documentExchange.Status != DocumentExchangeStatus.InProcess) //быть не должно
            {

                // The factory picks a handler from the transaction and the package; a null result
                // means no extra handling for this combination.
                var handler = _handlersFactory.CreateHandler(transaction, package);
                if (handler != null)
                    handler.HandleTransaction(transaction, documentExchange, package, item);
            }

            // The status update runs after the handler, whether or not a handler ran, and marks
            // the transaction as Commited.
            _exchangeStatusService.UpdateStatus(transaction, documentExchange, TransactionStatus.Commited);
        }

        /// <summary>
        /// Создает подпись
        /// по получаемому(параметр signatureFile) из COM файлу подписи создается подпись в ДАЛЕ
        /// </summary>
        /// <param name="signatureFile">исходный файл подписи</param>
        /// <param name="document">прикладной документ, к которому создается связь исх. файла документа</param>
        /// <param name="type">тип подписи</param>
        /// <param name="connection">подключение</param>
        /// <param name="transaction">транзакция</param>
        /// <returns>Подпись</returns>
        private bool CreateSignature(SignatureFile signatureFile, IDocument document, SignatureType type,
            IConnection connection, ITransaction transaction)
        {
            // The signature starts with an empty stream plus the sender's thumbprint, and its
            // bytes are written in afterwards.
            var signature = document.AddSignature(new MemoryStream(), signatureFile.Thumbprint);
            signature.Type = type;
            signature.Note = signatureFile.Name;
            signature.Content.Position = 0;
            signature.Content.WriteData(signatureFile.Content);
            var signatureValidator = new SignatureValidator(signature, document, true, true, _cryptoService);
            // Check() sets signature.Verified, which decides whether the document and the
            // transaction keep their signatures-ok flags.
            signatureValidator.Check();

            // One unverified signature clears both flags, and nothing here sets them back to true,
            // so a later valid signature does not restore them.
            if (!signature.Verified)
            {
                document.IsSignaturesOk = false;
                transaction.IsSignaturesOk = false;
            }

            // The content is rewound after validation so later readers start at the beginning of
            // the signature bytes.
            signature.Content.Position = 0;
            return signature.Verified;
        }

        private void FillContentFromExistingFile(PackageFile packageFile, IDocumentExchange docEx)
        {
            // The first lookup searches the whole document repository by the package file's flow
            // ID.
            var param = new FsgsDocumentQueryParam()
            {
                DocFlowId = packageFile.ID
            };
            var doc = _dalFacade.Repositories.DocumentRepository.Query(param).FirstOrDefault();
            if (doc == null)
            {
                // The fallback searches only this exchange's transactions by document type and
                // requires exactly one match. Example: zero matches throws
                // ErrDocumentByTypeNotFound and two matches throws ErrSeveralDocumentsByTypeFound.
                var items = docEx.Transactions.SelectMany(t => t.Documents.Where(d => d.Type == packageFile.DocumentType));
                if (items.Count() == 0)
                    throw new LogicLayerException(
                        Text.ErrDocumentByTypeNotFound.SetParams(docEx.ExchangeID, packageFile.DocumentType.FriendlyName()));
                if (items.Count() > 1)
                    throw new LogicLayerException(Text.ErrSeveralDocumentsByTypeFound.SetParams(docEx.ExchangeID, packageFile.DocumentType.FriendlyName()));
                else
                {
                    doc = items.First();
                }
            }

            // The package file is changed in place; the caller then writes these bytes into the
            // new document's content.
            packageFile.Name = doc.FileName;
            packageFile.Content = doc.Content.ReadAllBytes();
        }

        /// <summary>
        /// Обрабатывает ошибку при обработке пакета и вызывает событие ОбработкаЗакончена
        /// </summary>
        /// <param name="item">Очереди обработки</param>
        /// <param name="errorText">Текст ошибки</param>
        private void ErrorWhileProcessing(IProcessingQueueItem item, string errorText)
        {
            // A null item is ignored, so nothing is saved and no detail is reported.
            if (item == null)
                return;
            // The exception message is kept on the item and its status becomes Error, which
            // ProcessItems reads on the next attempt to choose the counter to decrement.
            item.Note = errorText;
            item.Status = ProcessingQueueItemStatus.Error;

            if (_documentExchange.IsNotNull())
                item.DocumentExchangeIdentifier = _documentExchange.Identifier;
            _dalFacade.Repositories.ProcessingItemRepository.Save(item);
            if (_progressNotifier is IWithDetailsReport)
                (_progressNotifier as IWithDetailsReport)?.AddDetails(
                    FsgsReportDetailItem.Error);
        }

        private IDocumentExchange ExtraFindDocumentExchange(IProcessingQueueItem item, Package package)
        {

            IDocumentExchange result = null;

            // Only certificate registration, report and error exchanges may go without an existing
            // exchange; any other type fails immediately as not found.
            if (package.ExchangeType != ExchangeType.CertificateRegistration
                && package.ExchangeType != ExchangeType.Report
                && package.ExchangeType != ExchangeType.Error)
            {
                throw new LogicLayerException(Text.ErrDocumentExchangeNotFound.SetParams(package.ExchangeID));
            }

            // The && pairs bind before ||, so the condition means either a report with a protocol
            // or an error exchange with a protocol notification, and each case creates a new
            // exchange already in the Done state.
            if (package.ExchangeType == ExchangeType.Report && package.TransactionType == TransactionType.Protocol ||
                package.ExchangeType == ExchangeType.Error && package.TransactionType == TransactionType.ProtocolNotification)
            {
                result = _dalFacade.Repositories.ExchangeRepository.CreateNew().Done();

                // Uses local time, unlike the UTC timestamp given to the transaction in DoHandle.
                result.CreateDate = DateTime.Now;
                result.Type = package.ExchangeType;
                result.Connection = item.Connection;
                result.ExchangeID = package.ExchangeID;
                result.StartDate = DateTime.Now;
                result.Status = DocumentExchangeStatus.Done;

                result.AddHistoryRecord(DocumentHistoryAction.ChangeState, DateTime.Now, _identityService.GetCurrentUserLogin());
            }

            // A certificate registration package is attached to the exchange named in its package
            // description rather than to a new exchange.
            if (package.ExchangeType == ExchangeType.CertificateRegistration)
            {
                result = GetErrorDocumentExchange(package);
            }

            // Reached for pairs such as a report with a transaction other than a protocol, which
            // neither branch above handles.
            if (result == null)
            {
                throw new LogicLayerException(Text.ErrCantHandlePackage.SetParams(package.ExchangeID, package.TransactionType.FriendlyName()));
            }
            return result;
        }

        private IDocumentExchange GetErrorDocumentExchange(Package package)
        {
            // Uses the first PackageDescription document in the package and fails when there is
            // none.
            var packageDescriptionFile = package.FirstDocumentOfType(DocumentType.PackageDescription);
            if (packageDescriptionFile == null)
                throw new LogicLayerException(Text.ErrOriginalPackageDescriptionNotFound);

            var packageDescription = (PackageDescriptionXml)packageDescriptionFile;
            // Unlike the main lookup, this query does not narrow the exchange types.
            var queryParam = new FsgsExchangeQueryParam { ExchangeId = packageDescription.ExсhangeGuid };
            var documentExchange = _dalFacade.Repositories.ExchangeRepository.Query(queryParam).FirstOrDefault();
            if (documentExchange == null)
                throw new LogicLayerException(Text.ErrDocumentExchangeNotFound.SetParams(packageDescription.ExсhangeGuid));
            return documentExchange;
        }

        private string GetMail(AddressList adressList)
        {
            // An address list with no mailboxes yields a fixed placeholder text, and otherwise
            // only the first mailbox address is used.
            if (adressList.Mailboxes.Count == 0)
                return "Mail not found in mime";
            return adressList.Mailboxes[0].EmailAddress;
        }

        /// <summary>
        /// Собирает пакет из zip
        /// </summary>
        /// <param name="item">Архив (с item.Content)</param>
        /// <returns>Пакет с вложениями</returns>
        private Package GetPackageFromZip(IProcessingQueueItem item)
        {
            return GetPackage(item.Content, item);
        }

        /// <summary>
        /// Собирает пакет из mime
        /// </summary>
        /// <param name="item">Mime (с item.Content)</param>
        /// <returns>Пакет с вложениями</returns>
        private Package GetPackageFromMime(IProcessingQueueItem item, out byte[] mimeContent)
        {
            // The stream is rewound before parsing and again after it, so later readers of the
            // item content start at the beginning.
            item.Content.Position = 0;
            var mime = Mime.Parse(item.Content);
            item.Content.Position = 0;
            // The message must carry exactly one attachment, which is taken to be the package.
            CheckMime(mime);
            item.From = GetMail(mime.MainEntity.From);
            item.To = GetMail(mime.MainEntity.To);
            item.Subject = mime.MainEntity.Subject;
            using (var stream = StreamLocator.GetTempStream())
            {
                // The attachment data is decoded into a temporary stream whose bytes are kept for
                // the transaction's ZipContent.
                mime.Attachments[0].DataToStream(stream);
                stream.Position = 0;
                mimeContent = stream.ReadAllBytes();
                // The stream is rewound again because ReadAllBytes leaves it at the end and
                // Package.Load must read it from the start.
                stream.Position = 0; // read all bytes остовляет нас в конце потока
                return GetPackage(stream, item);
            }
        }

        /// <summary>
        /// Возвращает пакет из потока
        /// </summary>
        private Package GetPackage(Stream stream, IProcessingQueueItem item)
        {
            var conn = item.Connection;
            try
            {
                // The CEO certificate of the connection's company is the only certificate passed
                // to the load; the out value is discarded.
                return Package.Load(stream, true, out _, false, _cryptoService, new[] { conn.Company.CeoCertificate }, false);
            }
            catch (Exception ex)
            {
                // Every load failure is rethrown as ErrPackageUnpacking carrying the original
                // message.
                throw new LogicLayerException(
                    Text.ErrPackageUnpacking,
                    ex.Message);
            }
        }

        private void CheckMime(Mime mime)
        {
            // A null attachment list or any count other than one throws.
            if (mime.Attachments != null && mime.Attachments.Count == 1)
                return;
            throw new LogicLayerException("Получено сообщение без пакета.");
        }

        /// <summary>
        /// Возвращает тип подписи для роли
        /// </summary>
        /// <param name="role">Роль</param>
        private SignatureType GetSignatureType(ParticipantRole role)
        {
            // Only the respondent, FSGS department and operator roles map to a signature type, and
            // any other role throws.
            switch (role)
            {
                case ParticipantRole.Respondent:
                    return SignatureType.Respondent;
                case ParticipantRole.FsgsDepartment:
                    return SignatureType.Fsgs;
                case ParticipantRole.Operator:
                    return SignatureType.Operator;
            }
            throw new LogicLayerException("GetSignatureType failed");
        }

        private void OnErrorEncounted(Exception ex)
        {
            
            // Used both for per-item failures and for failures that escape the whole batch; the
            // error goes to the notifier and the full exception message goes to the log.
            _progressNotifier.ReportError(ex);
            _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
        }

        private void OnHandlingStarted()
        {
            _progressNotifier.ReportProgress(LANBEREL.Resources.Infrastructure.Text.StartMailProcess);
        }

        private void OnHandlingFinished(int totalHandled)
        {
            // The handled count passed in does not appear in this report.
            _progressNotifier.ReportProgress(LANBEREL.Resources.Infrastructure.Text.EndMailProcess);
        }
    }
}
