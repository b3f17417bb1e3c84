/*
 * Processes an incoming message that carries only an error notice. A first unit-of-work scope
 * parses the MIME, stops on a duplicate, verifies the message, sets VerificationDone and commits.
 * A second scope accepts only an empty archive: it links the message to its initial message, flags
 * the top document as an error, attaches a text document holding the MIME body, deletes that
 * document's waiting responses and records statistics. Any exception is written onto the message
 * in its own scope and then rethrown. The parse step defaults to the overridden ParseMime, which
 * rewinds both streams before reading.
 */
namespace LANBEREL.Tax.Transport.Processing
{
    using System;
    using System.IO;
    using System.Linq;
    using TORDALOR.Net.MIME;
    using TORDALOR.Tax.RepositoryXml;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Resources.Tax;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Enums;
    using LANBEREL.Tax.DAL.Repositories;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.LogicLayer.Enums;
    using LANBEREL.Tax.LogicLayer.Entities;
    using LANBEREL.Tax.Repository.Enums;
    using LANBEREL.Utility.Common;
    using LANBEREL.Tax.DAL.QueryObjects;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Services;

    /// <summary>
    /// Unlike ClientDispatcher, it runs no Flow configuration and builds no answer packages; the
    /// whole result is one incoming error document.
    /// </summary>
    internal sealed class ClientDispatcher469 : Dispatcher
    {
        /// <summary>
        ///     Подключение.
        /// </summary>
        private IConnection _connection;

        /// <summary>
        ///     see <see cref="ITaxDalFacade"/>
        /// </summary>
        private ITaxDalFacade _dalFacade;

        /// <summary>
        ///     see <see cref="ITaxUoWService"/>
        /// </summary>
        private ITaxUoWService _uowService;

        /// <summary>
        /// see <see cref="ITaxReportingStatisticRepository"/>
        /// </summary>
        private LANBEREL.Tax.LogicLayer.ReportingStatistic.ITaxReportingStatisticRepository _reportingStatistic;

        /// <summary>
        ///     see <see cref="ParseMimeDelegate"/>
        /// </summary>
        private readonly ParseMimeDelegate _parseMimeFunc;

        /// <summary>
        /// Arguments are not null-checked here, so a null connection, facade or scope service fails
        /// only when Dispatch first uses it.
        /// </summary>
        public ClientDispatcher469(IConnection connection,
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            LANBEREL.Tax.LogicLayer.ReportingStatistic.ITaxReportingStatisticRepository reportingStatistic,
            ParseMimeDelegate parseMimeFunc = null)
        {
            this._connection = connection;
            this._dalFacade = dalFacade;
            this._uowService = uowService;
            this._reportingStatistic = reportingStatistic;
            // Lets a caller inject its own parser; otherwise the ParseMime override below is used
            // for both parse calls in Dispatch.
            this._parseMimeFunc = parseMimeFunc ?? this.ParseMime;
        }

        public ProcessMessageResult Dispatch(IMessage message)
        {
            try
            {
                var documentType = DocumentContentType.Unknown;

                using (var transaction = this._uowService.GetReadWriteScope(false))
                {
                    var messageRepository = this._dalFacade.Repositories.MessageRepository;
                    // The flag is committed with the first scope, so a message that failed later
                    // is not parsed, de-duplicated or verified again when it is dispatched once
                    // more.
                    if (!message.GetFlags(MessageFlags.VerificationDone))
                    {
                        
                        this._parseMimeFunc(message, message.Content, message.ArchivedContent);

                        // А здесь удаляются дубли и работает другая функциональность.
                        if (this.HasDuplicateMessage(this._connection, message, messageRepository))
                        {
                            // Returns before Commit is reached, so the saves in this scope are not
                            // committed for a duplicate.
                            return new ProcessMessageResult(DocumentContentType.Unknown,
                                MessageProcessState.Duplicate);
                        }

                        // Верифицируем входящее сообщение.
                        this.VerifyMessage(message, this._connection, messageRepository);

                        message.SetFlags(MessageFlags.VerificationDone, true);

                        messageRepository.Save(message);
                        transaction.Commit();
                    }
                }

                // A message with any archived content is rejected; the exception reaches the catch
                // block, which marks the message as failed and rethrows.
                if (message.ArchivedContent.Length != 0)
                {
                    throw new Exception("Поддерживается только обработка сообщений об ошибке.");
                }
                else
                {
                    // Set before the scope so that the success result reports the error-message
                    // content type.
                    documentType = DocumentContentType.InformationMessageAboutError;
                    using (var transaction = this._uowService.GetReadWriteScope(false))
                    {
                        IMessageRepository messageRepository =
                            this._dalFacade.Repositories.MessageRepository;

                        // Попробовать найти топик. Если не найдет, значит ошибка пришла раньше, чем запрос.
                        message.TopMessage =
                            messageRepository.Query(new TaxMessageQueryParam
                            {
                                InitialMessages = true, XMessageId = message.XMessageID,
                                MessageIdParam = new MessageIdParams
                                {
                                    MessageId = message.MessageID, OperationType = OperationType.Equal,
                                },
                            }).FirstOrDefault();

                        // Fallback lookup: if no initial message matches both MessageID and
                        // XMessageID, XMessageID alone is matched against MessageId. For example,
                        // if the notice's XMessageID holds the request's message ID, the second
                        // query finds that request.
                        if (message.TopMessage == null)
                        {
                            message.TopMessage = messageRepository.Query(new TaxMessageQueryParam
                            {
                                InitialMessages = true,
                                MessageIdParam = new MessageIdParams
                                {
                                    MessageId = message.XMessageID, OperationType = OperationType.Equal,
                                },
                            }).FirstOrDefault();
                        }

                        IDocument topDocument =
                            this._dalFacade.Repositories.DocumentRepository.GetTopDocumentFor(
                                message);

                        // фактически отметка о прочитанности.
                        topDocument.Viewed = false;

                        // отметка об ошибке в атрибуте квитирования.
                        if (topDocument.AcceptState == DocumentAcceptState.None)
                        {
                            // Only a document with no acceptance state yet becomes Error; any
                            // state already set is kept.
                            topDocument.AcceptState = DocumentAcceptState.Error;
                        }

                        // Облодаем документ письмом об ошибке.
                        IDocument replayDocument =
                            this._dalFacade.Repositories.DocumentRepository.CreateNew()
                                .ForRoute(topDocument.RelatedRoute) // маршрут документа.
                                .Done();

                        // The new document shares the top document's route and tax department
                        // codes, is incoming and unread, and belongs to this message.
                        replayDocument.Name = "СообщениеОбОшибке.txt";
                        replayDocument.OriginalName = "СообщениеОбОшибке.txt";
                        replayDocument.ContentType = DocumentContentType.InformationMessageAboutError;
                        replayDocument.Direction = LANBEREL.Infrastructure.DAL.Enums.Direction.Incoming;
                        replayDocument.TaxDepartmentCode = topDocument.TaxDepartmentCode;
                        replayDocument.RelayTaxDepartmentCode = topDocument.RelayTaxDepartmentCode;
                        replayDocument.Viewed = false;
                        replayDocument.TopDocument = topDocument;
                        // Local time, not UTC.
                        replayDocument.SentReceiveDate = DateTime.Now;
                        replayDocument.IsReceived = true;
                        replayDocument.IsWaiting = false;
                        replayDocument.IsSynchronized = false;
                        replayDocument.Order693ContentType = ContentType.Plain1251;
                        replayDocument.RelatedMessage = message;

                        // Залили содержимое сообщения с ошибкой в документ.
                        using (var newContentStream = new StreamWriter(
                            replayDocument.Content, Encodings.Windows1251))
                        {
                            // Старт процесса.
                            Mime mimeResult = this._parseMimeFunc(message, message.Content, message.ArchivedContent);
                            // The parser runs a second time; it rewinds both streams, so it reads
                            // the MIME from the start. The main entity text is written in
                            // Windows-1251, matching Plain1251 above. Disposing the writer flushes
                            // the text and also closes replayDocument.Content.
                            newContentStream.Write(mimeResult.MainEntity.DataText);
                        }

                        // Assigning Flags replaces every flag with Parsed alone, so
                        // VerificationDone and any other flags are cleared.
                        message.Flags = (int) MessageFlags.Parsed;
                        message.BodyText = string.Empty;
                        this._dalFacade.Repositories.MessageRepository.Save(message);
                        this._dalFacade.Repositories.DocumentRepository.Save(topDocument);
                        this._dalFacade.Repositories.DocumentRepository.Save(replayDocument);

                        ///удалить ожидаемые ответные документы
                        var query = new TaxDocumentQueryParam
                        {
                            RelatedForDocument = topDocument,
                            IsWaiting = true,
                            IsAttachment = false,
                        };
                        // Removes the top document's non-attachment documents that are still
                        // waiting for a response.
                        foreach (var forDelete in this._dalFacade.Repositories.DocumentRepository.Query(query))
                        {
                            this._dalFacade.Repositories.DocumentRepository.Delete(forDelete);
                        }

                        // Counted inside the scope, before Commit, together with the document
                        // saves.
                        this._reportingStatistic.AddIncomingTransaction(this._connection.Company,
                            replayDocument, null);
                        transaction.Commit();
                    }
                }

                return new ProcessMessageResult(documentType, MessageProcessState.Success);
            }
            catch (Exception exception)
            {
                // A separate scope records the failure even when the scope that threw was not
                // committed.
                using (
                    var transaction = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.Open))
                {
                    // The exception text is kept in BodyText; a successful run clears BodyText.
                    message.BodyText = exception.Message;
                    // Clearing DispatchDone and VirusChecked while setting ProcessError marks the
                    // message as failed. VerificationDone is left untouched, so a retry skips
                    // verification.
                    message.SetFlags(
                        MessageFlags.DispatchDone
#pragma warning disable 618
                        | MessageFlags.VirusChecked
#pragma warning restore 618
                        , false);
                    message.SetFlags(MessageFlags.ProcessError, true);
                    this._reportingStatistic.IncrementCounter(this._connection.Company, null, CounterType.ErrorMessagesCount);
                    this._dalFacade.Repositories.MessageRepository.Save(message);
                    transaction.Commit();
                }

                // A bare throw rethrows with the original stack trace after the error state is
                // saved.
                throw;
            }
        }

        /// <summary>
        ///     Метод получения первичных проверок потенциально вредоносного сообщения.
        /// </summary>
        /// <param name="message">
        ///     see <see cref="IMessage" />
        /// </param>
        /// <returns>
        ///     Результат работы.
        /// </returns>
        /// <param name="mimeStream">
        /// MIME поток
        /// </param><param name="zipStream">
        /// ZIP архив
        /// </param>
        protected override Mime ParseMime(IMessage message, System.IO.Stream mimeStream, System.IO.Stream zipStream)
        {
            var messageRepository = this._dalFacade.Repositories.MessageRepository;

            // Both streams are rewound because Dispatch can call the parser more than once on the
            // same streams.
            mimeStream.Position = 0;
            zipStream.Position = 0;

            Mime mimeResult = base.ParseMime(message, mimeStream, zipStream);

            // Copies the parsed MIME data onto the message, then clears both thumbprints and the
            // body text.
            message.FromMime(mimeResult);
            message.FromThumbprint = string.Empty;
            message.ToThumbprint = string.Empty;
            message.BodyText = string.Empty;

            return mimeResult;
        }
    }
}
