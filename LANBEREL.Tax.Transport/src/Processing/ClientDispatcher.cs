namespace LANBEREL.Tax.Transport.Processing
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using TORDALOR.Tax.RepositoryXml;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Resources.Tax;
    using LANBEREL.Repository;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Enums;
    using LANBEREL.Tax.DAL.QueryObjects;
    using LANBEREL.Tax.DAL.Repositories;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.LogicLayer.Enums;
    using LANBEREL.Tax.LogicLayer.Entities;
    using LANBEREL.Tax.LogicLayer.ReportingStatistic;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.LogicLayer.Procuration.Services;
    using LANBEREL.Tax.Repository.Enums;
    using LANBEREL.Tax.Transport.Builder;
    using LANBEREL.Tax.Transport.Packages;
    using LANBEREL.Tax.Transport.Packages.Xml;
    using LANBEREL.Tax.Transport.Signature;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Services;
    using LANBEREL.Utility.Xml;
    using TORDALOR.Net.MIME;
    using LANBEREL.UnitOfWork;

    /// <summary>
    ///     Диспетчер клиентской части.
    /// </summary>
    internal sealed class ClientDispatcher : Dispatcher
    {
        /// <summary>
        /// Ключ для данных.
        /// </summary>
        public const string ConnectionEntity = "ConnectionEntity";

        /// <summary>
        /// Ключ для данных.
        /// </summary>
        public const string DalFacade = "DalFacade";

        /// <summary>
        /// Ключ для данных.
        /// </summary>
        public const string UoWService = "UowService";

        /// <summary>
        /// Ключ для данных.
        /// </summary>
        public const string CurrentMessage = "CurrentMessage";

        /// <summary>
        /// Ключ для данных.
        /// </summary>
        public const string DocumentType = "DocumentType";

        /// <summary>
        /// Ключ для данных.
        /// </summary>
        public const string OutDocumentsList = "OutDocumentsList";
        public const string OutDocumentsByPackagesList = "OutDocumentsByPackagesList";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string CheckAsViewedAcceptConfirmId = "CheckAsViewedAcceptConfirm";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string CheckAsViewedAcceptNoteId = "CheckAsViewedAcceptNote";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string CheckAsViewedSentDateConfirmId = "CheckAsViewedSentDateConfirm";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string SignatureChecker = "SignatureChecker";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string VariableResources = "VariableResources";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string ApplicationSettings = "ApplicationSettings";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string SearchParamService = "SearchParamService";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string ReportingStatistic = "ReportingStatistic";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string TransportFacade = "TransportFacade";

        /// <summary>
        /// Ключ для FlowContext.
        /// </summary>
        public const string ProcurationService = "ProcurationService";

		/// <summary>
		/// Ключ для FlowContext.
		/// </summary>
		public const string IdentityService = "IdentityService";

        /// <summary>
        ///     Конфиг обработчика.
        /// </summary>
        private readonly Flow Flow;

        /// <summary>
        ///     Подключение.
        /// </summary>
        private readonly IConnection Connection;

        /// <summary>
        ///     Признак - необходимо ли проставлять в квитанции о приеме документом <see cref="ConfirmOfAccept" /> Просмотрен в
        ///     значение <c> true </c>. Получается из текущих настроек системы.
        /// </summary>
        private bool CheckAsViewedAcceptConfirm;

        /// <summary>
        ///     Признак - необходимо ли проставлять в входящем ответном сообщении <see cref="AboutReceiptValue" /> Просмотрен в
        ///     значение <c> true </c>. Получается из текущих настроек системы.
        /// </summary>
        private bool CheckAsViewedAcceptNote;

        /// <summary>
        ///     Признак - необходимо ли проставлять в Уведомлении об отправке <see cref="SentDateValue" /> Просмотрен в значение
        ///     <c> true </c>. Получается из текущих настроек системы.
        /// </summary>
        private bool CheckAsViewedSentDateConfirm;

        /// <summary>
        ///     see <see cref="ITaxDalFacade"/>
        /// </summary>
        private ITaxDalFacade _dalFacade;

        /// <summary>
        ///     see <see cref="ITaxUoWService"/>
        /// </summary>
        private ITaxUoWService _uowService;

        /// <summary>
        ///     see <see cref="IVariableResources"/>
        /// </summary>
        private IVariableResources _variableResources;

        /// <summary>
        ///     see <see cref="ISignatureChecker"/>
        /// </summary>
        private ISignatureChecker _checker;

        /// <summary>
        ///     see <see cref="ITaxSettingsService"/>
        /// </summary>
        private ITaxSettingsService _settings;

        /// <summary>
        /// see <see cref="ISearchParamEngineService"/>
        /// </summary>
        private LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService _searchService;

        /// <summary>
        /// see <see cref="ITaxReportingStatisticRepository"/>
        /// </summary>
        private ITaxReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// see <see cref="ITransportLayerFacade"/>
        /// </summary>
        private ITransportLayerFacade _transportFacade;

        /// <summary>
        /// see <see cref="IProcurationService"/>
        /// </summary>
        private readonly IProcurationService _procurationService;

		/// <summary>
		/// see <see cref="IWindowsIdentifyService"/>
		/// </summary>
		private readonly IWindowsIdentifyService _identityService;

        /// <summary>
        /// see <see cref="IUserHistoryService"/>
        /// </summary>
        private readonly IUserHistoryService _userHistoryService;

        /// <summary>
        ///     see <see cref="ParseMimeDelegate"/>
        /// </summary>
        private readonly ParseMimeDelegate _parseMimeFunc;

        /// <summary>
        ///     see <see cref="GetInputPackageBuilder"/>
        /// </summary>
        private readonly Func<System.IO.Stream, PackageBuilder> _getInputPackageBuilderFunc;

        /// <summary>
        ///     see <see cref="DecryptAndUnzipPackage"/>
        /// </summary>
        private readonly Func<string, System.IO.Stream, IPackage> _decryptAndUnzipAction;

        /// <summary>
        ///     Конструктор класса.
        /// </summary>
        /// <param name="connection">
        ///     see <see cref="Connection" />
        /// </param>
        /// <param name="settings">
        ///     see <see cref="ITaxSettingsService" />
        /// </param>
        /// <param name="dalFacade">
        ///     see <see cref="ITaxDalFacade" />
        /// </param>
        /// <param name="uowService">
        ///     see <see cref="ITaxUoWService" />
        /// </param>
        /// <param name="variableResources">
        ///     see <see cref="IVariableResources" />
        /// </param>
        /// <param name="checker">
        ///     see <see cref="ISignatureChecker" />
        /// </param>
        /// <param name="searchService">
        ///     see <see cref="ISearchParamEngineService" />
        /// </param>
        /// <param name="reportingStatistic">
        /// see <see cref="ITaxReportingStatisticRepository" />
        /// </param>
        /// <param name="transportFacade">
        /// see <see cref="ITransportLayerFacade" />
        /// </param>
        /// <param name="procurationService">
        /// see <see cref="IProcurationService" />
        /// </param>
		/// <param name="identityService">
		/// see <see cref="IWindowsIdentifyService" />
		/// </param>
		/// <param name="userHistoryService">
		/// see <see cref="IUserHistoryService" />
		/// </param>
        /// <param name="parseMimeFunc">
        ///     see <see cref="ParseMimeDelegate" />
        /// </param>
        /// <param name="getInputPackageBuilderFunc">
        ///     see <see cref="GetInputPackageBuilder"/>
        /// </param>
        /// <param name="decryptAndUnzipAction">
        ///     see <see cref="DecryptAndUnzipPackage"/>
        /// </param>
        /// <param name="flowConfig">
        ///     see <see cref="Flow"/>
        /// </param>
        public ClientDispatcher(IConnection connection,
            ITaxSettingsService settings,
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            IVariableResources variableResources,
            ISignatureChecker checker,
            LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService searchService,
            ITaxReportingStatisticRepository reportingStatistic,
            ITransportLayerFacade transportFacade,
            IProcurationService procurationService,
            IWindowsIdentifyService identityService,
            IUserHistoryService userHistoryService,
            ParseMimeDelegate parseMimeFunc = null,
            Func<System.IO.Stream, PackageBuilder> getInputPackageBuilderFunc = null,
            Func<string, System.IO.Stream, IPackage> decryptAndUnzipAction = null,
            Flow flowConfig = null)
        {
            // Проверка входных переменных.
            connection.NotNull("connection");
            // Settings, resources, checker and the other services are not checked here; a null one
            // fails only when a step that uses it runs.
            dalFacade.NotNull("dbService");
            uowService.NotNull("uowService");
            transportFacade.NotNull("transportFacade");

            // Инициализация свойств.
            this.Connection = connection;

            // The three "viewed" flags are read once here. A later change to the settings is seen
            // only by a dispatcher created after it.
            this.InitializeSettings(settings);

            this._dalFacade = dalFacade;
            this._uowService = uowService;
            this._variableResources = variableResources;
            this._checker = checker;
            this._settings = settings;
            this._searchService = searchService;
            this._reportingStatistic = reportingStatistic;
            this._transportFacade = transportFacade;
            this._procurationService = procurationService;
	        this._identityService = identityService;
            this._userHistoryService = userHistoryService;

            // Each processing step can be swapped through the constructor; when none is given,
            // this class's own ParseMime, GetInputPackageBuilder and DecryptAndUnzipPackage are
            // used.
            this._parseMimeFunc = parseMimeFunc ?? this.ParseMime;
            this._getInputPackageBuilderFunc = getInputPackageBuilderFunc ?? this.GetInputPackageBuilder;
            this._decryptAndUnzipAction = decryptAndUnzipAction ?? this.DecryptAndUnzipPackage;

            // The route config passed in wins; otherwise the route is loaded from the
            // Flow.Config.xml resource embedded in this assembly, so each dispatcher instance
            // holds its own parsed route.
            this.Flow = this.Flow ?? flowConfig ?? Flow.Create(
                typeof (ClientDispatcher).Assembly.GetManifestResourceStream(
                    "LANBEREL.Tax.Transport.Processing.Flow.Config.xml"));
        }

        /// <summary>
        ///     Метод диспетчеризации подготовленного к исходящему транспортному пакета.
        /// </summary>
        /// <param name="message">
        ///     Подготовленное к исходящему транспортному пакету сообщение.
        /// </param>
        public ProcessMessageResult Dispatch(IMessage message)
        {
            // Any exception from the three stages below is recorded on the message in the catch
            // block and then rethrown, so the caller still sees the failure.
            try
            {
                var documentType = DocumentContentType.Unknown;

                // Processing is split into three scopes. The first commits on its own, so a
                // message that later fails in the route keeps VerificationDone and its unpacked
                // content, and a retry starts at the second stage.
                using (var transaction =
                    this._uowService.GetScope(IsolationLevel.ReadUncommitted,
                        UnitOfWorkScopeTransactionOptions.Open))
                {
                    /// Парсинг и проверка.
                    var messageRepository = this._dalFacade.Repositories.MessageRepository;
                    // The VerificationDone flag makes this stage run at most once per message.
                    // After it runs, ArchivedContent already holds the decrypted package, and
                    // parsing, decrypting or checking for duplicates again would work on the wrong
                    // content.
                    if (!message.GetFlags(MessageFlags.VerificationDone))
                    {
                        this._parseMimeFunc(message, message.Content, message.ArchivedContent);

                        // А здесь удаляются дубли и работает другая функциональность.
                        if (this.HasDuplicateMessage(this.Connection, message, messageRepository))
                        {
                            // A duplicate returns before Commit and before any flag is set. The
                            // result is Discarded rather than an error, so the catch block is not
                            // reached.
                            return new ProcessMessageResult(DocumentContentType.Unknown,
                                MessageProcessState.Duplicate);
                        }

                        // Верифицируем входящее сообщение.
                        this.VerifyMessage(message, this.Connection, messageRepository);

                        // Расшифровка и разархивация входного архива в память.
                        IPackage packageInMemory =
                            this._decryptAndUnzipAction(
                                this.Connection.CeoCertificateThumbprint,
                                message.ArchivedContent);

                        // Записываем распакованный пакет в контент сообщения.
                        this.WritePackageToStream(packageInMemory, message.ArchivedContent);

                        // The flag is set before Save so that the flag and the new content are
                        // stored by the same commit.
                        message.SetFlags(MessageFlags.VerificationDone, true);

                        messageRepository.Save(message);
                        transaction.Commit();
                    }
                }

                /// Dispatch
                using (var transaction =
                    this._uowService.GetScope(IsolationLevel.ReadUncommitted,
                        UnitOfWorkScopeTransactionOptions.Open))
                {
                    // This scope has no Commit call. TopMessage and RelatedConnection set here are
                    // stored by the Save of the message in the Flow stage.
                    PackageBuilder inputPackage = this._getInputPackageBuilderFunc(message.ArchivedContent);

                    int firstTransactionCode = this.Flow.GetFirstTransactionCodeBy(inputPackage);

                    // A package whose transaction code is the first one in its chain is the
                    // request itself, so it has no earlier message to link to.
                    bool needFindTopMessage = inputPackage.PackageXml.TransactionCode == firstTransactionCode;
                    bool packageProcessError = this.Flow.IsPackageProcessingError(inputPackage);

                    // A parent is still looked up for a first-in-chain package when the route
                    // treats it as a processing error.
                    if (!needFindTopMessage || packageProcessError)
                    {
                        IMessageRepository messageRepository = this._dalFacade.Repositories.MessageRepository;

                        // The parent is the initial request with this MessageID and XMessageID.
                        var parameter = new TaxMessageQueryParam
                        {
                            InitialMessages = true,
                            MessageIdParam = new MessageIdParams
                            {
                                MessageId = message.MessageID, OperationType = OperationType.Equal,
                            },
                            XMessageId = message.XMessageID
                        };


                        // For group distribution the search is limited to requests sent over this
                        // connection. Without this limit, the same identifiers could match another
                        // connection's request.
                        if (this.Flow.IsGroupDistribution(inputPackage))
                        {
                            parameter.RelatedConnectionsIdentifiers = new List<string>
                            {
                                this.Connection.Identifier.ToString(),
                            };
                        }

                        // When no request matches, TopMessage stays unset and processing goes on
                        // without raising an error.
                        IMessage parentMessage = messageRepository.Query(parameter).FirstOrDefault();

                        if (parentMessage != null)
                        {
                            message.TopMessage = parentMessage;

                            // In agent mode the reply is moved to the connection of the original
                            // request, so it is filed with the represented company and not with
                            // the agent.
                            if (message.RelatedConnection.Company.RepresentativeMode == RepresentativeModeEnum.Representative)
                            {
                                message.RelatedConnection = parentMessage.RelatedConnection;
                            }
                        }
                    }
                }

                /// Flow
                using (var transaction =
                    this._uowService.GetScope(IsolationLevel.ReadUncommitted,
                        UnitOfWorkScopeTransactionOptions.Open))
                {
                    IMessageRepository messageRepository = this._dalFacade.Repositories.MessageRepository;
                    IDocumentRepository documentRepository = this._dalFacade.Repositories.DocumentRepository;

                    // Пакет реквеста.
                    PackageBuilder inputPackage = this._getInputPackageBuilderFunc(message.ArchivedContent);

                    // Генерируем пакет.
                    var context = new FlowContext();

                    // The route steps add the documents they create to these two collections.
                    // Documents stored by package go only to that package's reply; the plain list
                    // goes to every reply.
                    context.PutData(OutDocumentsList, new List<IDocument>());
                    context.PutData(OutDocumentsByPackagesList, new Dictionary<IPackageBuilder, List<IDocument>>());
                    context.PutData(ConnectionEntity, this.Connection);
                    context.PutData(DalFacade, this._dalFacade);
                    context.PutData(UoWService, this._uowService);
                    context.PutData(CurrentMessage, message);

                    // Элементы приложения.
                    context.PutData(CheckAsViewedAcceptConfirmId, this.CheckAsViewedAcceptConfirm);
                    context.PutData(CheckAsViewedAcceptNoteId, this.CheckAsViewedAcceptNote);
                    context.PutData(CheckAsViewedSentDateConfirmId, this.CheckAsViewedSentDateConfirm);
                    context.PutData(SignatureChecker, this._checker);
                    context.PutData(VariableResources, this._variableResources);
                    context.PutData(ApplicationSettings, this._settings);
                    context.PutData(SearchParamService, this._searchService);
                    context.PutData(ReportingStatistic, this._reportingStatistic);
                    context.PutData(TransportFacade, this._transportFacade);
                    context.PutData(ProcurationService, this._procurationService);
					context.PutData(IdentityService, this._identityService);

                    // Выполнение машрута.
                    IEnumerable<PackageBuilder> packages = this.Flow.Run(inputPackage, context);

                    // Each package the route returns becomes one answer message linked to the
                    // incoming message.
                    foreach (PackageBuilder package in packages)
                    {
                        /// Формирование и запись в репозиторий.
                        // Устанавливаем версии.
                        package.SetupVersions("ФНС:1.0", this._variableResources.XTaxSystem);

                        // Упаковываем.
                        package.PackDescription();

                        // Создаем сообщение в БД.
                        IMessage answerMessage = messageRepository.CreateAnswer(message);
                        // The file name and subject are taken from the first document in the
                        // package. A package with no documents throws here, and the catch block
                        // marks the message as failed.
                        answerMessage.ContentDisposition_FileName = Package.NewPackageName(package.PackageXml,
                            package.PackageXml.Documents[0].DocumentTypeCode);
                        answerMessage.Subject = string.Format("{0}-{1}-{2}", "ФНС:1.0",
                            package.PackageXml.Documents[0].DocumentType,
                            package.PackageXml.TransactionType);
                        answerMessage.XTaxCode = package.PackageXml.TransactionCode.ToString();

                        // Documents in the plain list are linked to each answer in turn and saved
                        // again. When the route returns several packages, they end up linked to
                        // the last answer.
                        foreach (IDocument document in context.GetData<List<IDocument>>(OutDocumentsList))
                        {
                            document.RelatedMessage = answerMessage;
                            documentRepository.Save(document);
                        }

                        var tempList = context.GetData<Dictionary<IPackageBuilder, List<IDocument>>>(
                            OutDocumentsByPackagesList);

                        // A package that has no entry in the map adds no documents of its own.
                        if (tempList.ContainsKey(package))
                        {
                            foreach (IDocument document in tempList[package])
                            {
                                document.RelatedMessage = answerMessage;
                                documentRepository.Save(document);
                            }
                        }

                        // Прокладываем превью и сообщения об ошибке.
                        package.Package.SaveAsMimeToMessage(answerMessage, false, this._dalFacade);

                        messageRepository.Save(answerMessage);
                    }

                    // DocumentType is read from the context after the route has run, so a route
                    // step is expected to have stored it.
                    documentType = context.GetData<DocumentContentType>(DocumentType);

                    // Устанавливаем входящему сообщению флаг - успешно обработано.
                    message.Flags = (int) MessageFlags.Parsed;
                    message.BodyText = string.Empty;
                    messageRepository.Save(message);

                    transaction.Commit();
                }

                // History is written after the commit and outside any transaction. A message that
                // failed or was discarded gets no history entry.
                this._userHistoryService.WriteHistory(LANBEREL.Infrastructure.DAL.Enums.UserActionType.ReceiveRecept, string.Format("MessageId={0},XMessageId={1}", message.Identifier, message.XMessageID));

                return new ProcessMessageResult(documentType, MessageProcessState.Success);
            }
            catch (Exception exception)
            {
                // The error is stored in a separate scope, because the scopes above are already
                // disposed and their work has been rolled back.
                using (
                    var transaction = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.Open))
                {
                    // BodyText holds the exception text. On success it is cleared, so a non-empty
                    // BodyText goes together with DispatchError.
                    message.BodyText = exception.Message;
                    // DispatchDone and VirusChecked are cleared and DispatchError is set.
                    // VerificationDone is left as it was, so a committed first stage is not
                    // repeated.
                    message.SetFlags(
                        MessageFlags.DispatchDone
#pragma warning disable 618
                        | MessageFlags.VirusChecked
#pragma warning restore 618
                        , false);
                    message.SetFlags(MessageFlags.ProcessError, true);
                    // The error counter is per company; null is passed for the document because
                    // the failure is tied to the message.
                    this._reportingStatistic.IncrementCounter(this.Connection.Company, null, CounterType.ErrorMessagesCount);
                    this._dalFacade.Repositories.MessageRepository.Save(message);
                    transaction.Commit();
                }

                throw;
            }
        }

        /// <summary>
        ///     Метод получения первичных проверок потенциально вредоносного сообщения.
        /// </summary>
        /// <param name="message">
        ///     see <see cref="IMessage" />
        /// </param>
        /// <param name="mimeStream">
        ///     MIME поток
        /// </param>
        /// <param name="zipStream">
        ///     ZIP архив
        /// </param>
        /// <returns>
        ///     Результат работы.
        /// </returns>
        protected override Mime ParseMime(IMessage message, System.IO.Stream mimeStream, System.IO.Stream zipStream)
        {
            var messageRepository = this._dalFacade.Repositories.MessageRepository;

            // Both streams are rewound so that parsing starts at the beginning even when they were
            // read before, for example during an earlier attempt.
            mimeStream.Position = 0;
            zipStream.Position = 0;

            Mime mimeResult = base.ParseMime(message, mimeStream, zipStream);

            // Exactly one attachment is required, because that attachment is taken as the package
            // archive. Zero or several attachments raise an error, and the message is marked as
            // failed.
            if (mimeResult.Attachments.Count == 0)
            {
                Helper.RaiseException(Text.Context_Dispatch, Text.Err_AttachmentMissing, null);
            }

            if (mimeResult.Attachments.Count > 1)
            {
                Helper.RaiseException(Text.Context_Dispatch, Text.Err_NotOneAttachment, null);
            }

            // Thumbprints and body text copied from the MIME are cleared after FromMime so that no
            // values from the parsed letter are kept in them.
            message.FromMime(mimeResult);
            message.FromThumbprint = string.Empty;
            message.ToThumbprint = string.Empty;
            message.BodyText = string.Empty;

            return mimeResult;
        }

        /// <summary>
        /// Initialization <see cref="CheckAsViewedAcceptConfirm"/> <see cref="CheckAsViewedAcceptNote"/> <see cref="CheckAsViewedSentDateConfirm"/>.
        /// </summary>
        /// <param name="settings"><see cref="ITaxSettingsService"/></param>
        private void InitializeSettings(ITaxSettingsService settings)
        {
            // Missing or non-boolean values depend on GetSetting; each key maps to one of the
            // three fields.
            this.CheckAsViewedAcceptConfirm = settings.GetSetting<bool>(
                "tax:CheckAsViewedAcceptConfirm");
            this.CheckAsViewedAcceptNote = settings.GetSetting<bool>("tax:CheckAsViewedAcceptNote");
            this.CheckAsViewedSentDateConfirm = settings.GetSetting<bool>(
                "tax:CheckAsViewedSentDateConfirm");
        }

        /// <summary>
        /// Получить обертку пакета с архива.
        /// </summary>
        /// <param name="zipContent">Поток архива.</param>
        /// <returns>Обертка над входящим пакетом.</returns>
        private PackageBuilder GetInputPackageBuilder(System.IO.Stream zipContent)
        {
            var inputPackage = new Package();

            // Подготовка входного транспортного пакета к парсингу.
            zipContent.Position = 0;
            inputPackage.Read(zipContent);
            // The package is validated when it is read. An invalid package throws here, before any
            // route step runs.
            PackageXml inputPackageXml = inputPackage.ValidateContent();

            // Собираем пакет.
            return new PackageBuilder(inputPackage, inputPackageXml);
        }
    }
}
