/*
 * Processes one incoming mail message on the client side: Dispatch first parses it (once, guarded
 * by IsParsed) and then builds reply messages, returning the content type that the processing flow
 * chose. Parsing splits the MIME, requires exactly one attachment and an X message id, and links
 * the message to an earlier top message found through a document exchange with the same id. It
 * also rewrites the attached package so that its description marks every document as neither
 * encrypted nor zipped. Response creation reads and validates that rewritten package, fills a flow
 * context with the message and the services, runs the exchange flow loaded from an embedded XML
 * config, and saves one outgoing message per result builder. If response creation fails, the
 * stored message is marked processed with an error and the exception text, and the exception is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Edo.Repository.Xml.DocumentContentParsing;
using Edo.Repository.Xml.ExchangeFlow;
using Edo.Repository.Xml.ExchangeFlow.Config;
using Microsoft.Practices.Prism.Events;
using TORDALOR.Net.MIME;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Resources.Edo;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Services;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    /// <summary>
    /// The package build service and package service go to the Dispatcher base and are used below
    /// as _packBuildService and _packageService; ParsePackage also comes from the base.
    /// </summary>
    public class ClientDispatcher : Dispatcher
    {
        private readonly IEdoDalFacade _dalFacade;
        private readonly IPackageFileFacadeService _packFileFacade;
        private readonly IExchangeFlowService _flowService;
        private readonly IPackagingService _packagingService;
        private readonly ISerializationService _serializeService;
        private readonly IDocumentTransformFactory _docTransformFactory;
        /// <summary>
        /// Built once in the constructor from the embedded resource and reused for every Dispatch
        /// call on this instance.
        /// </summary>
        private readonly IExchangeFlowConfig _flowConfig;
        private readonly IDocExFactory _docExFactory;
        private readonly IEdoSettingsService _settingsService;
        private readonly IVariableResources _varResources;
        private readonly IEdoUoWService _uowService;
        private readonly IEdoReportingStatisticRepository _reportingStatistic;
        private readonly IEdoSearchParamEngineService _searchParamService;
        private readonly IWcfFactory _wcfFactory;
        private readonly IDocumentContentParserFactory _contentParserFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRoleDetector _roleDetector;
        private readonly ICryptoService _cryptoService;
        private readonly IWindowsIdentifyService _identityService;
        private readonly ICertificateInstaller _certInstaller;
        private readonly IDocumentSummaryService _summaryService;
        /// <summary>
        /// Optional callback run between parsing and response creation; a null value is allowed,
        /// because Dispatch checks it with IsNotNull before calling it.
        /// </summary>
        private Action _actionBeforeResponce;

        /// <summary>
        /// Stores the dependencies, then loads the flow configuration. Its last step reads the
        /// embedded resource, so the config is fixed for the life of the dispatcher.
        /// </summary>
        public ClientDispatcher(
            IPackageBuildService packBuildService,
            IPackageService<IPackageValidationResult> packageService,
            IEdoDalFacade dalFacade,
            IPackageFileFacadeService packFileFacade,
            IExchangeFlowService flowService,
            IPackagingService packagingService,
            ISerializationService serializeService,
            IDocumentTransformFactory docTransformFactory,
            IDocExFactory docExFactory,
            IEdoSettingsService settingsService,
            IVariableResources varResources,
            IEdoUoWService uowService,
            IEdoReportingStatisticRepository reportingStatistic,
            IEdoSearchParamEngineService searchParamService,
            IWcfFactory wcfFactory,
            Action actionBeforeResponce,
            IDocumentContentParserFactory contentParserFactory,
            IEventAggregator eventAggregator,
            IRoleDetector roleDetector,
            ICryptoService cryptoService,
            IWindowsIdentifyService identityService,
            ICertificateInstaller certInstaller,
            IDocumentSummaryService summaryService
        )
            : base(packBuildService, packageService)
        {
            _dalFacade = dalFacade;
            _packFileFacade = packFileFacade;
            _flowService = flowService;
            _packagingService = packagingService;
            _serializeService = serializeService;
            _docTransformFactory = docTransformFactory;
            _docExFactory = docExFactory;
            _settingsService = settingsService;
            _varResources = varResources;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _searchParamService = searchParamService;
            _actionBeforeResponce = actionBeforeResponce;
            _wcfFactory = wcfFactory;
            _contentParserFactory = contentParserFactory;
            _eventAggregator = eventAggregator;
            _roleDetector = roleDetector;
            _cryptoService = cryptoService;
            _identityService = identityService;
            _certInstaller = certInstaller;
            _summaryService = summaryService;

            using (
                var configStream =
                    GetType()
                        .Assembly.GetManifestResourceStream(
                            "LANBEREL.Edo.LogicLayer.Exchange.Flow.Config.Flow.Config.xml"))
            {
                // The injected serialization service reads the XML; the resource stream is
                // disposed as soon as the config object has been read.
                var config = _serializeService.Deserialize<ExchangeFlowConfig>(configStream);
                // The proxy-wrapped config is what _flowService.Configure receives in
                // CreateResponce.
                _flowConfig = new ExchangeFlowConfigProxy(config);
            }
        }

        /// <summary>
        /// Parsing must come first: CreateResponce reads message.ZipContent only after ParceMessage
        /// has replaced it with the rewritten package. Exceptions from either step propagate to the
        /// caller, but only CreateResponce records them on the stored message.
        /// </summary>
        public override ContentType Dispatch(IMessage message)
        {
            try
            {
                // Does nothing for a message already flagged as parsed, so a retried message is
                // not split or rewritten a second time.
                ParceMessage(message);
                // The callback runs only after parsing has committed, so it sees a parsed, saved
                // message.
                if (_actionBeforeResponce.IsNotNull()) _actionBeforeResponce();
                return CreateResponce(message);
            }
            finally
            {
                // Sits in finally, so a full collection happens whether processing returned or
                // threw.
                GC.Collect();
            }
        }

        /// <summary>
        /// Copies the mail headers onto the message, checks the attachment count and the X message
        /// id, and finds the message's top message, if any.
        /// </summary>
        private void ParseMime(IMessage message)
        {
            var mime = Mime.ParseFromStart(message.MimeContent, message.ZipContent);
            //проверим что есть пакет во вложении
            if (mime.Attachments.Count ==0 ) RaiseException(Text.Context_Dispatch, Text.Err_AttachmentMissing);
            //проверим что вложение только одно 
            if (mime.Attachments.Count > 1) RaiseException(Text.Context_Dispatch, Text.Err_NotOneAttachment);

            //копируем загаловки из почты в сообщение
            message.FromMime(mime);
            // Cleared after the header copy; on failure CreateResponce later puts the exception
            // text in this field.
            message.BodyText = string.Empty;
            //проверим что у нас есть XmessageID
            if (string.IsNullOrEmpty(message.XMessageID)) RaiseException(Text.Context_MessageValidation, Text.Err_NoXMessageID);

            //проверим нет ли УПД по тому же сообщению
            var exQuery = _dalFacade.Repositories.DocumentExchangeRepository;
            // Looks for an exchange on this connection whose guid equals the incoming X message
            // id.
            var exParams = new EdoExchangeQueryParam
            {
                RelatedConnectionsIdentifiers = new List<string> { message.Connection.Identifier.ToString() },
                ExchangeGuids = new List<string> { message.XMessageID },
            };

            // Only the first matching exchange is used; when none matches, TopMessage is left
            // untouched.
            var upd = exQuery.Query(exParams).FirstOrDefault();
            if (upd.IsNotNull())
            {
                //проверим что нет других сообщений с таким же XMessaageID
                var relatedMessages = upd.FirstTransaction.RelatedDocuments
                           .Where(d => d.RelatedMessageIdentifier.HasValue)
                           .Select(d => _dalFacade.Repositories.MessageRepository
                               .Query(new EdoMessageQueryParam {Identifier = d.RelatedMessageIdentifier.ToString()})
                               .First())
                           .Where(
                               m => m.XMessageID == message.XMessageID &&
                                    m.TopMessage == null &&
                                    m.Identifier != message.Identifier)
                           .ToArray();

                // Related messages are those linked to the exchange's first transaction that share
                // the X message id, have no top message and are not this message. Messages whose
                // subject contains the joint notice marker are not counted. For example, one
                // ordinary message plus one joint notice gives a count of 1 and passes, while two
                // ordinary messages give 2 and throw.
                if (relatedMessages
                        .Count(m => !m.Subject.Contains(TransactionType.JointNotice.ToStringValue())) >
                    1)
                    RaiseException(Text.Context_MessageValidation, Text.Err_MoreThenOneTopXMessageID.SetParams(message.XMessageID));

                // Takes the first related message in query order, which can be a joint notice;
                // with an empty array TopMessage becomes null.
                message.TopMessage = relatedMessages.FirstOrDefault();
            }
        }

        /// <summary>
        /// All parsing steps run in one transaction scope. Commit is the final step, so an
        /// exception before it leaves the scope uncommitted and IsParsed stays false.
        /// </summary>
        private void ParceMessage(IMessage message)
        {
            //если сообщение уже распарсено то выходим
            if (message.IsParsed) return;

            //парсим письмо
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireScopeTransaction))
            {
                var docQuery = _dalFacade.Repositories.DocumentRepository;
                var docParams = new EdoDocumentQueryParam {RelatedWithMessage = message};
                docQuery.Query(docParams).FirstOrDefault();

                //парсим MIME
                ParseMime(message);
                
                // MIME parsing has read the zip stream, so it is rewound before the package parser
                // reads it.
                message.ZipContent.Position = 0;

                //проверяем подпись пакета, если подписан на мойиз сертификатов - убираем подпись и записываем пакет в ZIP 
                using (Stream defZip = new MemoryStream())
                {
                    // The certificate is looked up by the CEO certificate thumbprint of the
                    // connection's company and passed to the base ParsePackage together with the
                    // zip stream and a true flag.
                    using (var package = ParsePackage(message.ZipContent, true, _cryptoService.CertLocator.FindMyCert(message.Connection.Company.CeoCertificateThumbprint)))
                    {
                        var descriptionPackageFile = package.GetDescriptionFile();
                        var packageDescr = _packFileFacade.To<IPackageDescription>(descriptionPackageFile);
                        // Resets the crypt and zip flags on each described document, so that when
                        // CreateResponce reads the rewritten package it treats the files as plain.
                        foreach (var doc in packageDescr.Documents)
                        {
                            doc.IsCrypted = false;
                            doc.IsZipped = false;

                            if (string.IsNullOrEmpty(doc.File.Name)) doc.File = null; //beacuse File contains only NAMED files
                        }

                        package.RemoveFile(descriptionPackageFile);
                        // The description is removed and rebuilt from the edited object under the
                        // same file name, so the written package carries the updated flags.
                        descriptionPackageFile = _packFileFacade.From(package.DescriptionFileName, packageDescr);
                        package.AddFile(descriptionPackageFile);
                        // The package is serialized into the temporary stream first, because
                        // ZipContent is still in use as the package's source until this block
                        // ends.
                        _packageService.Write(package, defZip);

                        //Записываем откреплённый пакет в сообщение
                        defZip.Seek(0, SeekOrigin.Begin);
                        // Both streams are rewound, so the rewritten bytes overwrite ZipContent
                        // from its start.
                        message.ZipContent.Seek(0, SeekOrigin.Begin);

                        message.ZipContent.WriteData(defZip.ReadAllBytes());
                    }
                }

                // Set and saved inside the same scope as the rewritten content, so a later
                // Dispatch of this message skips parsing.
                message.IsParsed = true;
                _dalFacade.Repositories.MessageRepository.Save(message);

                scope.Commit();
            }
        }

        /// <summary>
        /// Runs the exchange flow over the incoming package and saves one outgoing message per
        /// result. It returns the DocumentType value that the flow stored in the context.
        /// </summary>
        private ContentType CreateResponce(IMessage message)
        {
            try
            {
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireScopeTransaction))
                {
                    using (var package = _packBuildService.GetDefaultBuilder().CreateNew().GetResult())
                    {
                        //читаем присланный пакет и проверяем электронные подписи.
                        message.ZipContent.Position = 0;
                        // Validate runs before any flow work; a failed validation lands in the
                        // catch below and marks the message as an error.
                        _packageService.Read(package, message.ZipContent);
                        _packageService.Validate(package);

                        // Rewound again so that any later reader of ZipContent, including flow
                        // actions that take the message from the context, starts at the beginning.
                        message.ZipContent.Position = 0;

                        // The output builder starts from the incoming package and its parsed
                        // description; the flow turns this into the result builders.
                        var outPackBuilder = _packBuildService.GetDefaultBuilder().CreateNew(package,
                                                                                           _packFileFacade.
                                                                                           To<IPackageDescription>(
                                                                                               package.
                                                                                                   GetDescriptionFile())
                            );

                        //инициализируем контекст
                        var context = new DictionaryFlowContext();
                        // Flow actions look up services and the message by these enum string keys.
                        // After Run, this method reads TargetExchange, OutDocumentsList and
                        // DocumentType back from the same context.
                        context.PutData((ExchangeActionsContextParams.CurrentMessage.ToStringValue()), message);
                        context.PutData((ExchangeActionsContextParams.DalFacade.ToStringValue()), _dalFacade);
                        context.PutData((ExchangeActionsContextParams.Connection.ToStringValue()), message.Connection);
                        context.PutData((ExchangeActionsContextParams.SerializationService.ToStringValue()), _serializeService);
                        context.PutData((ExchangeActionsContextParams.PackageFileFacadeService.ToStringValue()), _packFileFacade);
                        context.PutData((ExchangeActionsContextParams.DocumentTransformFactory.ToStringValue()), _docTransformFactory);
                        context.PutData((ExchangeActionsContextParams.ExchangeFactory.ToStringValue()), _docExFactory);
                        context.PutData((ExchangeActionsContextParams.EDOSettingsService.ToStringValue()), _settingsService);
                        context.PutData((ExchangeActionsContextParams.VarResources.ToStringValue()), _varResources);
                        context.PutData((ExchangeActionsContextParams.ReportingStatistic.ToStringValue()), _reportingStatistic);
                        context.PutData((ExchangeActionsContextParams.SearchParamService.ToStringValue()), _searchParamService);
                        context.PutData((ExchangeActionsContextParams.WcfFactory.ToStringValue()), _wcfFactory);
                        context.PutData((ExchangeActionsContextParams.ContentParserFactory.ToStringValue()), _contentParserFactory);
                        context.PutData((ExchangeActionsContextParams.EventAggregator.ToStringValue()), _eventAggregator);
                        context.PutData((ExchangeActionsContextParams.RoleDetector.ToStringValue()), _roleDetector);
                        context.PutData((ExchangeActionsContextParams.CryptoService.ToStringValue()), _cryptoService);
                        context.PutData((ExchangeActionsContextParams.IdentityService.ToStringValue()), _identityService);
                        context.PutData((ExchangeActionsContextParams.DocumentSummaryService.ToStringValue()), _summaryService);
                        context.PutData(
                            (ExchangeActionsContextParams.PackBuildService.ToStringValue()), _packBuildService);

                        


                        //запрашиваем из настроек сертификат почтового сервера, котрый эн будет использовать для отправки ответа. 
                        using (var infoSrv = _wcfFactory.CreateInfoServiceProxy(_settingsService.EDOServerHost,
                                                                               _settingsService.EDOServerPort,
                                                                               _settingsService.EDOServerAlternativeHost,
                                                                               _settingsService.EDOServerAlternativePort))
                        {
                            // The info service proxy gets the primary and alternative host and
                            // port from the settings and returns this side's own post server info.
                            var postSrv = infoSrv.Proxy.GetSelfPostServerInfo();
                            var postCert = new System.Security.Cryptography.X509Certificates.X509Certificate2(postSrv.CertificateData);
                            
                            // Installed under the store name "AddressBook" before the flow runs;
                            // the flow receives the raw certificate bytes through the context key
                            // below.
                            _certInstaller.InstallToAll(postCert, "AddressBook");

                            context.PutData((ExchangeActionsContextParams.PostServerCertificateData.ToStringValue()), postSrv.CertificateData);
                        }

                        //выполняем цепочку обработки
                        var results = _flowService.Configure(_flowConfig).Run(outPackBuilder, context);
                        // The flow is expected to have put the target exchange into the context;
                        // its contracting party supplies the fallback sender below.
                        var exchange = context.GetData<IDocumentExchange>((ExchangeActionsContextParams.TargetExchange.ToStringValue()));

                        var orgEmail = exchange.TargetContractingParty.Email;
                        // For an individual the name is first, middle and last joined by single
                        // spaces, e.g. "Ivan Petrovich Sidorov"; an empty middle name leaves a
                        // double space. Any other law type uses the organization name.
                        var orgName = exchange.TargetContractingParty.LegalInfo.PartyLawType == LawType.Individual
                            ? string.Format("{0} {1} {2}", exchange.TargetContractingParty.LegalInfo.FirstName,
                                            exchange.TargetContractingParty.LegalInfo.MiddleName,
                                            exchange.TargetContractingParty.LegalInfo.LastName)
                            : exchange.TargetContractingParty.LegalInfo.OrganizationName;
                        // When the flow sets no document list, an empty list is used, so the
                        // linking loop below matches nothing.
                        var documents = context.GetData<List<IDocument>>((ExchangeActionsContextParams.OutDocumentsList.ToStringValue())) ?? new List<IDocument>();
                        //создаем массив писем для отправки и сохраняем
                        foreach (var resultBuilder in results)
                        {
                            // The versions must be set before PackDescription, which writes the
                            // description file into the result package.
                            resultBuilder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);
                            //пишем в пакет файл описания
                            resultBuilder.PackDescription();

                            //если в сообщении для ответа указа ОТ КОГО, то ставим этот адрес (и имя), в противном случае тупо ставим адрес организации
                            var fromMail = !string.IsNullOrEmpty(message.FromMail) ? message.FromMail : orgEmail;
                            // The sender name and address each fall back independently, so a
                            // message with only FromMail set still gets the organization name.
                            var fromName = !string.IsNullOrEmpty(message.FromName) ? message.FromName : orgName;

                            // The reply uses the incoming message's To fields and the sender
                            // resolved above, is stamped with the current UTC time, and is linked
                            // to the incoming message as its top message.
                            var resultmessage = _dalFacade.Repositories.MessageRepository.CreateNew().Configure(
                                message.Connection,
                                MessageDirection.Out,
                                string.Empty,
                                message.ToName, message.ToMail,
                                fromName, fromMail,
                                DateTime.UtcNow,
                                string.Empty
                                ).SetTopMessage(message).Done();
                            // Marked ready before it is saved, so the saved reply is already in
                            // the ready-to-send state.
                            resultmessage.SendingStatus = MessageSendingStatus.SendReady;

                            //пишем всё в сообщение
                            _packagingService.PackageToMessage(resultBuilder.GetResult(), resultmessage);
                            //saving message
                            _dalFacade.Repositories.MessageRepository.Save(resultmessage);

                            //update documents RelatedMessageIdentifier 
                            foreach (var doc in
                                documents.Where(d => resultBuilder.PackageDescription.Documents.Any(pd => d.InPackageId == new Guid(pd.Guid))).ToArray())
                            {

                                // Each output document whose InPackageId equals a Guid in this
                                // builder's description is tied to this reply. new Guid throws
                                // FormatException on a malformed description Guid, which aborts
                                // the whole response.
                                doc.RelatedMessageIdentifier = resultmessage.Identifier;
                            }
                        }

                        //запомним тип папки
                        var responcetype = context.GetData<ContentType>((ExchangeActionsContextParams.DocumentType.ToStringValue()));

                        //фиксищуем сообщение
                        message.IsProcessed = true;
                        // A success clears the error flag and, below, the body text, so a message
                        // that failed on an earlier attempt ends in a clean state.
                        message.IsError = false;
                        //статус сообщения - доставлено
                        message.SendingStatus = MessageSendingStatus.Received;
                        //сбрасываем сообщение об исключении, если на предыдущих итерациях оно было. 
                        message.BodyText = string.Empty;
                        // The exchange and the incoming message are saved in the same scope as the
                        // replies and committed together; responcetype was read before the commit
                        // and is returned after it.
                        _dalFacade.Repositories.DocumentExchangeRepository.Save(exchange);

                        _dalFacade.Repositories.MessageRepository.Save(message);

                        
                        scope.Commit();

                        return responcetype;
                    }
                }
            }
            catch (Exception e)
            {
                // The main scope was disposed without Commit when the exception left it, so the
                // error is recorded in a fresh scope. The message is reloaded by its identifier
                // rather than reusing the passed instance.
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireScopeTransaction))
                {
                    var msgQuery = new EdoMessageQueryParam {Identifier = message.Identifier.ToString()};
                    var msg = _dalFacade.Repositories.MessageRepository.Query(msgQuery).FirstOrDefault();

                    // Only the exception's message text is stored; the inner exception and stack
                    // trace are not recorded.
                    msg.BodyText = e.Message;
                    msg.IsProcessed = true;
                    msg.IsError = true;

                    _dalFacade.Repositories.MessageRepository.Save(msg);

                    scope.Commit();
                }
                // A bare throw keeps the original stack trace, and Dispatch's finally still runs
                // after it.
                throw;
            }
        }

        /// <summary>
        /// Always throws a plain Exception whose text is "[context] : text", e.g. "[Dispatch] :
        /// attachment missing", so every if that calls it acts as a guard that stops the caller.
        /// </summary>
        private void RaiseException(string exceptionContext, string exceptionText)
        {
            throw new Exception(string.Format("[{0}] : {1}", exceptionContext, exceptionText));
        }
    }
}
