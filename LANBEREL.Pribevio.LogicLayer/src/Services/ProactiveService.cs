/*
 * Pulls incoming messages from the SEDO SOAP gateway and stores each one as a local document
 * inside a document exchange. GetNewMessagesInfo sends an unsigned count request, keeps the
 * supported message types and drops uuids already stored as document identifiers. Each remaining
 * MessageInfo can be passed to GetProactiveMessage, which refreshes the server certificate, then
 * signs, encrypts, sends and decrypts a GetMessage request. CreateProactiveDocument routes a
 * received SedoMessage by type to a handler that decodes the base64 payload and saves it in its
 * own unit-of-work scope, joining the exchange it answers or starting a new one.
 * FillApproveSocialAssist separately turns a confirmation request into an approval form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Streams;
using GostCryptography.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Pribevio.DAL.Entities;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Crypto;
using LANBEREL.Repository.Enums;
using TORDALOR.Utility.SOAP;
using LANBEREL.Repository;
using LANBEREL.Utility.Crypto.Extensions;
using System.Security.Cryptography.X509Certificates;
using GostCryptography;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.UnitOfWork;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Utility.Services;

namespace LANBEREL.Pribevio.LogicLayer.Services
{
    /// <summary>
    /// Keeps no state of its own beyond the injected services. All of them sit in readonly fields
    /// set once by the constructor, so no call affects another through fields. Three of those
    /// fields are protected and so reachable from derived classes; the rest are private.
    /// </summary>
    public class ProactiveService : IProactiveService
    {
        /// <summary>
        /// Supplies the product name and version written into systemInfo of both the count request
        /// and the GetMessage request.
        /// </summary>
        protected readonly IVariableResources _variableResources;
        /// <summary>
        /// Gives the current user's login. Among the save paths here, only CreateNotice and
        /// ConfirmationRequest store it as the document's UserLogin.
        /// </summary>
        private readonly IWindowsIdentifyService _windowsIdentifyService;
        /// <summary>
        /// Used only through its CertLocator, to look up the server certificate by the configured
        /// setting value.
        /// </summary>
        private readonly ICryptoService _cryptoService;
        /// <summary>
        /// Signs, encrypts and decrypts the GetMessage envelope. The count request does not go
        /// through it at all.
        /// </summary>
        private readonly IGostCryptoService _gostCryptoService;
        /// <summary>
        /// Sends a built envelope to a URL with a SOAPAction value and returns the reply document.
        /// Both request methods use it.
        /// </summary>
        private readonly ISOAPWebRequestService _soapRequestService;
        /// <summary>
        /// Creates the empty SOAP envelope into whose Body each request is imported. Each call gets
        /// a fresh envelope.
        /// </summary>
        private readonly ISOAPFactory _soapFactory;
        /// <summary>
        /// Read once per GetMessage call, for the setting whose value is used to find the server
        /// certificate.
        /// </summary>
        private readonly IPribevioSettingsService _settings;
        /// <summary>
        /// Gives access to the document and exchange repositories. They serve the duplicate check,
        /// the lookups of related exchanges and workers' request documents, and every save.
        /// </summary>
        private readonly IPribevioDalFacade _dalFacade;
        /// <summary>
        /// Opens the unit-of-work scopes. Each handler and both save helpers ask for a scope with
        /// RequiresNew, and the methods that save call Commit on their own scope as the last step.
        /// </summary>
        private readonly IPribevioUoWService _uowService;
        /// <summary>
        /// Used only in the catch of GetNewMessagesInfo, to log the full exception text when the
        /// count request fails.
        /// </summary>
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// A factory delegate rather than a stored dictionary. MismatchInfo invokes it each time it
        /// needs the company's workers, so each call works with whatever instance the delegate
        /// returns then.
        /// </summary>
        private readonly Func<IWorkersDictionary> _workersDictionary;
        /// <summary>
        /// Builds a new exchange around a first document. Used wherever an incoming message does
        /// not join an exchange found in the repository.
        /// </summary>
        private readonly DocumentExchanges.IDocumentExchangesFactory _exchangeFactory;
        /// <summary>
        /// Updates an existing exchange's status from a newly added transaction. Used when a
        /// document joins an exchange loaded from the repository, instead of assigning the status
        /// directly.
        /// </summary>
        private readonly Entities.DocumentExchange.IExchangeStatusService _statusService;
        /// <summary>
        /// Provides the key-method strategy that CryptSoap receives when the GetMessage request is
        /// encrypted.
        /// </summary>
        protected readonly ICryptStrategyFactory _cryptStrategyFactory;
        /// <summary>
        /// Yields the update client whose UpdateElnCert runs at the start of each GetMessage call,
        /// ahead of the server certificate lookup.
        /// </summary>
        protected readonly IUpdateClientFactory _updatePribevioClientFactory;

        /// <summary>
        /// Stores each of the fifteen dependencies as given. None is checked here, so a missing one
        /// shows up only when a method first uses it.
        /// </summary>
        public ProactiveService(IGostCryptoService gostCryptoService,
            ISOAPWebRequestService soapRequestService,
            ISOAPFactory soapFactory,
            IPribevioSettingsService settings,
            IPribevioDalFacade dalFacade,
            IPribevioUoWService uowService,
            ILoggerFacade logger,
            Func<IWorkersDictionary> workersDictionary,
            DocumentExchanges.IDocumentExchangesFactory exchangeFactory,
            Entities.DocumentExchange.IExchangeStatusService statusService,
            ICryptStrategyFactory cryptStrategyFactory,
            IUpdateClientFactory updatePribevioClientFactory,
            IVariableResources variableResources,
            IWindowsIdentifyService windowsIdentifyService,
            ICryptoService cryptoService)
        {
            _gostCryptoService = gostCryptoService;
            _soapFactory = soapFactory;
            _soapRequestService = soapRequestService;
            _settings = settings;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _logger = logger;
            _workersDictionary = workersDictionary;
            _exchangeFactory = exchangeFactory;
            _statusService = statusService;
            _cryptStrategyFactory = cryptStrategyFactory;
            _updatePribevioClientFactory = updatePribevioClientFactory;
            _variableResources = variableResources;
            _windowsIdentifyService = windowsIdentifyService;
            _cryptoService = cryptoService;
        }

        /// <summary>
        /// Запрос на получение количества сообщений
        /// </summary>
        /// <param name="connection">Подключение</param>
        /// <param name="progress">Прогресс</param>
        public IEnumerable<MessageInfo> GetNewMessagesInfo(IConnection connection, IProgressReport progress)
        {
            // Everything from building the request to the duplicate check runs inside this try, so
            // the caller never receives an exception from this method. A failure instead becomes a
            // progress error, a log entry and an empty list. An empty result can thus mean either
            // that nothing new is waiting or that the call failed, and only the progress report
            // tells the two apart.
            try
            {
                // interactionType 2 and specVersion "1.12" are fixed literals that
                // GetProactiveMessage repeats in its own request, so a change to either belongs in
                // both places. Item carries the connection's registration number, the same number
                // later used as a prefix in stored file names.
                var request = new GetCntMessageRequest
                {
                    interactionType = 2,
                    systemInfo = new SystemInfo { software = _variableResources.ProductName, softwareVersion = _variableResources.ProductVersion, specVersion = "1.12" },
                    Item = connection.RegNumber
                };
                // Declared outside the using block so the loaded document outlives the temporary
                // stream. Load reads the whole stream before it is disposed.
                XmlDocument xmlDocumentRequest;
                // The request is serialized to a temporary stream and reloaded as an XmlDocument
                // so its root can be imported into the SOAP envelope.
                using (Stream stream = StreamLocator.GetTempStream())
                {
                    new XmlSerializer(typeof(GetCntMessageRequest)).Serialize(stream, request);
                    // Rewinds the stream after writing; loading without this would start at the
                    // end of the stream and fail.
                    stream.Position = 0;
                    // PreserveWhitespace keeps the serialized text as it is when the node is moved
                    // into the envelope.
                    xmlDocumentRequest = new XmlDocument { PreserveWhitespace = true };
                    xmlDocumentRequest.Load(stream);
                }

                // The Body lookup takes the first element named Body in the SOAP 1.1 envelope
                // namespace. Indexing with [0] throws if the factory's envelope has no such
                // element, and that exception lands in the catch below.
                var soapMessage = _soapFactory.CreateSoap();
                var bodyElement = soapMessage.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];

                // Marks the Body with wsu:Id="body" so it can be referenced by id. This request is
                // sent unsigned, so here the attribute only keeps the envelope the same shape as
                // the signed GetMessage request.
                var wsuAttr = soapMessage.CreateAttribute("Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
                wsuAttr.Value = "body";
                bodyElement.Attributes.Append(wsuAttr);

                // ImportNode with deep=true is needed because the request node belongs to another
                // XmlDocument and cannot be appended directly.
                bodyElement.AppendChild(soapMessage.ImportNode(xmlDocumentRequest.DocumentElement, true));
                // Progress is reported before the request goes out. If sending hangs or fails,
                // this is the last step shown, followed by the error from the catch.
                progress.ReportProgress("Получение количества сообщений абонентом");

                // Both requests go to the same configured service URL and differ only in the
                // SOAPAction value, which tells the gateway which operation is meant.
                var url = Properties.Settings.Default.SEDOServiceUrl;
                var action = "http://www.pribevio.ru/integration/ws/gateway/sedo/GetCountMessages/v01";
                // The count request is sent as built, with no SignSoap or CryptSoap, and its reply
                // Body is read directly without any decryption step, unlike GetProactiveMessage.
                var soapResult = _soapRequestService.SendSoapRequest(soapMessage, url, action)
                .GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/");

                MessageListResponseType response;
                // Only the Body's inner XML is deserialized. The envelope itself is not part of
                // MessageListResponseType.
                using (var sr = new StringReader(soapResult[0].InnerXml))
                {
                    // The serializer expects the MessageListResponseType root. A Body whose first
                    // child has another root element makes Deserialize throw an
                    // InvalidOperationException, which the catch turns into an empty result.
                    response = (MessageListResponseType)new XmlSerializer(typeof(MessageListResponseType)).Deserialize(sr);
                }

                // If the response holds no MessageList, the cast yields null and the next line
                // throws. The catch below then reports the error and returns an empty list.
                var messageList = response.Items.FirstOrDefault(e => e is MessageList) as MessageList;
                // A count of zero returns before the message list is read and before the
                // repository is queried, so no database access happens when nothing is waiting.
                if (messageList.messageCount == 0)
                {
                    progress.ReportProgress("Сообщений для получения: 0");
                    return new List<MessageInfo>();
                }

                // These message types must match the cases in CreateProactiveDocument. A type
                // listed here without a case is fetched and then only reported as unsupported. A
                // case without an entry here is never fetched.
                var infoIm = messageList.messageList
                    .Where(t => t.messageType == "10"
                    || t.messageType == "11"
                    || t.messageType == "14"
                    || t.messageType == "87"
                    || t.messageType == "88"
                    || t.messageType == "100"
                    || t.messageType == "105").ToList();

                // Drops the messages whose uuid is already stored as a document identifier, so
                // messages saved earlier are not fetched again. The creators below store the
                // message uuid as Document.Identifier, which keeps this check working. Except also
                // returns each element only once, so duplicates in the list are collapsed by
                // MessageInfoComparer.
                var newMessages = infoIm.Except(_dalFacade.Repositories.DocumentRepository.GetExistingIdentifiers(infoIm.Select(t => t.uuid)).Select(e => new MessageInfo
                {
                    uuid = e
                }), new MessageInfoComparer()).ToList();

                // The reported count is taken after both filters. For example, if the gateway
                // lists five messages, four have supported types and one of those four is already
                // stored, the report reads 3. Types are matched as exact strings, so a value such
                // as "010" is dropped before this count.
                progress.ReportProgress(String.Format("Сообщений для получения: {0}", newMessages.Count));

                // Each returned MessageInfo carries the uuid that GetProactiveMessage puts into
                // its request. Except keeps the gateway's order, with duplicates and already
                // stored messages removed.
                return newMessages;
            }
            catch (Exception e)
            {
                // Only the exception's own message goes to the progress report. The longer text
                // from FullMessage goes to the log at Medium priority.
                progress.ReportError(String.Format("Ошибка получения сообщения:  {0}", e.Message));
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
                // Returns a new empty list rather than null, so callers can iterate the result
                // without a null check, both after a failure and in the zero-count case.
                return new List<MessageInfo>();
            }

        }

        /// <summary>
        /// Запрос на получение новых проактив сообщений
        /// </summary>
        /// <param name="connection">Подключение</param>
        /// <param name="newMessage">Новое сообщение</param>
        /// <param name="progress">Прогресс</param>
        public SedoMessageResponseType GetProactiveMessage(IConnection connection, IProgressReport progress, MessageInfo newMessage)
        {
            // This method has no try block. A missing certificate, a network failure or a
            // decryption error reaches the caller as an exception, unlike in the count request.
            // The request repeats the fixed systemInfo values and adds the uuid of the one message
            // to fetch.
            var request = new GetMessageRequest
            {
                interactionType = 2,
                systemInfo = new SystemInfo { software = _variableResources.ProductName, softwareVersion = _variableResources.ProductVersion, specVersion = "1.12" },
                Item = connection.RegNumber,
                uuid = newMessage.uuid
            };

            // The request becomes an XmlDocument the same way as in GetNewMessagesInfo: it is
            // serialized to a temporary stream, rewound, and reloaded with whitespace preserved.
            XmlDocument xmlDocumentRequest;
            using (Stream stream = StreamLocator.GetTempStream())
            {
                new XmlSerializer(typeof(GetMessageRequest)).Serialize(stream, request);
                stream.Position = 0;
                xmlDocumentRequest = new XmlDocument { PreserveWhitespace = true };
                xmlDocumentRequest.Load(stream);
            }

            // soapMessage is reassigned below by SignSoap and then by CryptSoap, so each step
            // works on the document the previous one returned, not on this first instance.
            var soapMessage = _soapFactory.CreateSoap();
            var bodyElement = soapMessage.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0];

            var wsuAttr = soapMessage.CreateAttribute("Id", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            wsuAttr.Value = "body";
            bodyElement.Attributes.Append(wsuAttr);

            // The Body content is complete before SignSoap runs. The signature covers the
            // referenced Body as it is at signing time, so anything appended to Body afterwards
            // would not match the signature.
            bodyElement.AppendChild(soapMessage.ImportNode(xmlDocumentRequest.DocumentElement, true));

            // The certificate update runs before the lookup below, so a freshly fetched server
            // certificate can be found in the same call.
            _updatePribevioClientFactory.GetUpdateClient(UpdateMode.Update, progress).UpdateElnCert();

            // The value read under this key is passed to FindAddressBookCert as the search term.
            var certSubjectName = _settings.GetSetting<string>("pribevio:PribevioElnServiceCertificateThumbprint");
            // The lookup happens before signing, but its null result is checked only after
            // SignSoap. Signing therefore still runs, and a missing company certificate is still
            // reported first, even when the server certificate is absent.
            var pribevioSertificate = _cryptoService.CertLocator.FindAddressBookCert(certSubjectName);

            // The signature references the Body through the "body" value of the wsu:Id attribute
            // added above. Renaming that attribute value without passing the new one here would
            // leave the signature pointing at nothing.
            soapMessage = _gostCryptoService.SignSoap(soapMessage,
                new[] { new SignerInfo 
                    { 
                        // A missing company certificate throws here, inside the signer list. That
                        // happens before the server certificate check below, so a company without
                        // a certificate is reported first even if the server certificate is also
                        // absent.
                        Certificate = connection.Company.CeoCertificate ?? 
                            throw new Exception(string.Format("У компании {0} не выбран сертификат", connection.Company.TitleWithComment))
                            , Identifier = String.Format("http://eln.pribevio.ru/actor/recipient/{0}", connection.RegNumber) } },
                    wsuAttr.Value);

            // This exception is not caught in this method. The caller receives it, and no progress
            // error is reported here.
            if (pribevioSertificate == null)
            {
                throw new Exception("В хранилище не найден сертификат сервера ФСС");
            }

            // The same server certificate is passed in both certificate positions of CryptSoap.
            soapMessage = _gostCryptoService.CryptSoap(soapMessage,
                pribevioSertificate, pribevioSertificate,
                _cryptStrategyFactory.GetConstKeyMethodStrategy("urn:ietf:params:xml:ns:cpxmlsec:algorithms:transport-gost2001"));

            // Same configured URL as the count request; only the SOAPAction differs.
            var url = Properties.Settings.Default.SEDOServiceUrl;
            var action = "http://www.pribevio.ru/integration/ws/gateway/sedo/GetMessage/v01";
            // The reply is kept as a whole document, because the certificate element and the
            // encrypted Body are both read from it before anything is deserialized.
            var soapResult = _soapRequestService.SendSoapRequest(soapMessage, url, action);
            // Reported only after the gateway has answered, so reaching this message means the
            // send step succeeded.
            progress.ReportProgress("Расшифровка ответа...");
            // The reply's X509Certificate text is replaced with the company's own certificate
            // before decryption. This must stay ahead of DecryptSoap, which reads the reply only
            // after this change. If the reply has no such element, SelectSingleNode returns null
            // and this line throws.
            soapResult.SelectSingleNode("//*[local-name()='X509Certificate']").InnerXml = Convert.ToBase64String(connection.Company.CeoCertificate.RawData);
            // Decryption happens before Body is read, because the Body content is encrypted until
            // this call.
            soapResult = _gostCryptoService.DecryptSoap(soapResult);

            SedoMessageResponseType response;
            // Body is looked up in the document returned by DecryptSoap, not in the raw reply, and
            // only its first match's inner XML is deserialized. The envelope and headers are not
            // part of the result.
            using (var sr = new StringReader(soapResult.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].InnerXml))
                response = (SedoMessageResponseType)new XmlSerializer(typeof(SedoMessageResponseType)).Deserialize(sr);

            // The response is returned as deserialized, with no check of its content and no
            // progress message for the outcome.
            return response;
        }

        #region Создание документов

        /// <summary>
        /// Builds the approval form from a confirmation request. Values are copied over and each
        /// block is flagged as editable or required. The four `as` checks test the request item
        /// against four types, and at most one can match. An item of any other type, or a null
        /// item, leaves approve.Item null. Blocks missing in the request stay null in the result.
        /// </summary>
        public approveSocialAssist FillApproveSocialAssist(confirmationRequest request)
        {
            // socialAssistNum and recalculation are copied at the top level whatever the item
            // type, so even a null or unmatched item yields a form carrying these two values.
            var approve = new approveSocialAssist
            {
                socialAssistNum = request.socialAssistNum,
                recalculation = request.recalculation
            };

            // A null item skips all four type checks, and execution goes straight to the return
            // with only the top-level values set.
            if (request.Item.IsNotNull())
            {
                // The four casts are separate if blocks rather than an else-if chain, so all four
                // run in turn. Supporting a fifth benefit type means adding another block of the
                // same shape.
                var benefit1 = request.Item as Benefit1ApproveType;
                if (benefit1.IsNotNull())
                {
                    // Each block in the result is a new object, so editable and required flags set
                    // on it do not touch the request. Where a value is assigned directly instead,
                    // as with notice or the taxpayer arrays, the result and the request hold the
                    // same object.
                    var b1 = new Benefit1ApproveType();
                    if (benefit1.calculationData.IsNotNull())
                    {
                        b1.calculationData = new Benefit1ApproveTypeCalculationData();
                        // baseCalcDays is copied as is, with no flags, like causeRadiation below.
                        b1.calculationData.baseCalcDays = benefit1.calculationData.baseCalcDays;

                        // A null condition list leaves the target list null. An empty array gives
                        // an empty array, because the loop then does not run.
                        if (benefit1.calculationData.calcConditionList.IsNotNull())
                        {
                            // The array is sized from the source so index i lines up one to one
                            // with the source conditions.
                            b1.calculationData.calcConditionList = new Benefit1ApproveTypeCalculationDataCalcCondition[benefit1.calculationData.calcConditionList.Count()];
                            // Count() is a LINQ call on the array and is evaluated again on each
                            // pass. The loop fills one new entry per source entry, so three source
                            // conditions give entries 0, 1 and 2, each holding the source value
                            // with both flags set to true.
                            for (int i = 0; i < benefit1.calculationData.calcConditionList.Count(); i++)
                            {
                                b1.calculationData.calcConditionList[i] = new Benefit1ApproveTypeCalculationDataCalcCondition();
                                b1.calculationData.calcConditionList[i].Value = benefit1.calculationData.calcConditionList[i].Value;
                                b1.calculationData.calcConditionList[i].editable = true;
                                b1.calculationData.calcConditionList[i].required = true;
                                // XmlSerializer writes an optional bool only when its *Specified
                                // flag is true. Without these flags the editable and required
                                // attributes would be left out of the output.
                                b1.calculationData.calcConditionList[i].editableSpecified = true;
                                b1.calculationData.calcConditionList[i].requiredSpecified = true;
                            }
                        }

                        // causeRadiation and its Specified flag are copied as a pair. A value
                        // absent in the request thus stays absent in the output instead of being
                        // written with its default.
                        b1.calculationData.causeRadiation = benefit1.calculationData.causeRadiation;
                        b1.calculationData.causeRadiationSpecified = benefit1.calculationData.causeRadiationSpecified;

                        // downPeriodList is created whenever the request has one, even if its
                        // inner array is null. In that case the result holds an empty list object
                        // with no periods and no flags.
                        if (benefit1.calculationData.downPeriodList.IsNotNull())
                        {
                            b1.calculationData.downPeriodList = new Benefit1ApproveTypeCalculationDataDownPeriodList();
                            if (benefit1.calculationData.downPeriodList.downPeriod.IsNotNull())
                            {
                                b1.calculationData.downPeriodList.downPeriod = new Benefit1ApproveTypeCalculationDataDownPeriodListDownPeriod[benefit1.calculationData.downPeriodList.downPeriod.Count()];

                                for (int i = 0; i < benefit1.calculationData.downPeriodList.downPeriod.Count(); i++)
                                {
                                    // Each down period gets a new entry holding the source
                                    // idleAverage and period. The entries carry no flags
                                    // themselves; only the list does.
                                    b1.calculationData.downPeriodList.downPeriod[i] = new Benefit1ApproveTypeCalculationDataDownPeriodListDownPeriod();
                                    b1.calculationData.downPeriodList.downPeriod[i].idleAverage = benefit1.calculationData.downPeriodList.downPeriod[i].idleAverage;
                                    b1.calculationData.downPeriodList.downPeriod[i].period = benefit1.calculationData.downPeriodList.downPeriod[i].period;
                                }

                                // These flags are set only when the inner period array exists.
                                // excludePeriodList below is flagged even when its array is null.
                                b1.calculationData.downPeriodList.editable = true;
                                b1.calculationData.downPeriodList.required = false;
                                b1.calculationData.downPeriodList.editableSpecified = true;
                                b1.calculationData.downPeriodList.requiredSpecified = true;
                            }
                        }

                        if (benefit1.calculationData.excludePeriodList.IsNotNull())
                        {
                            b1.calculationData.excludePeriodList = new Benefit1ApproveTypeCalculationDataExcludePeriodList();
                            if (benefit1.calculationData.excludePeriodList.excludePeriod.IsNotNull())
                            {
                                // Assigns the same array object, so the result and the request
                                // share it.
                                b1.calculationData.excludePeriodList.excludePeriod = benefit1.calculationData.excludePeriodList.excludePeriod;
                            }

                            // The excluded-period list is marked editable but not required, the
                            // same combination as downPeriodList above.
                            b1.calculationData.excludePeriodList.editable = true;
                            b1.calculationData.excludePeriodList.required = false;
                            b1.calculationData.excludePeriodList.editableSpecified = true;
                            b1.calculationData.excludePeriodList.requiredSpecified = true;
                        }

                        // The experience block is flagged editable and required as soon as it
                        // exists in the request, even if none of its four parts is present.
                        if (benefit1.calculationData.experience.IsNotNull())
                        {
                            b1.calculationData.experience = new Benefit1ApproveTypeCalculationDataExperience();
                            b1.calculationData.experience.editable = true;
                            b1.calculationData.experience.required = true;
                            b1.calculationData.experience.editableSpecified = true;
                            b1.calculationData.experience.requiredSpecified = true;

                            // Insured months and years are marked required. The not-insured months
                            // and years below follow the same copy pattern but are editable and
                            // not required.
                            if (benefit1.calculationData.experience.insurMM.IsNotNull())
                            {
                                b1.calculationData.experience.insurMM = new Benefit1ApproveTypeCalculationDataExperienceInsurMM();
                                b1.calculationData.experience.insurMM.Value = benefit1.calculationData.experience.insurMM.Value;
                                b1.calculationData.experience.insurMM.editable = true;
                                b1.calculationData.experience.insurMM.required = true;
                                b1.calculationData.experience.insurMM.editableSpecified = true;
                                b1.calculationData.experience.insurMM.requiredSpecified = true;
                            }

                            if (benefit1.calculationData.experience.insurYY.IsNotNull())
                            {
                                b1.calculationData.experience.insurYY = new Benefit1ApproveTypeCalculationDataExperienceInsurYY();
                                b1.calculationData.experience.insurYY.Value = benefit1.calculationData.experience.insurYY.Value;
                                b1.calculationData.experience.insurYY.editable = true;
                                b1.calculationData.experience.insurYY.required = true;
                                b1.calculationData.experience.insurYY.editableSpecified = true;
                                b1.calculationData.experience.insurYY.requiredSpecified = true;
                            }

                            if (benefit1.calculationData.experience.notInsurMM.IsNotNull())
                            {
                                b1.calculationData.experience.notInsurMM = new Benefit1ApproveTypeCalculationDataExperienceNotInsurMM();
                                b1.calculationData.experience.notInsurMM.Value = benefit1.calculationData.experience.notInsurMM.Value;
                                b1.calculationData.experience.notInsurMM.editable = true;
                                b1.calculationData.experience.notInsurMM.required = false;
                                b1.calculationData.experience.notInsurMM.editableSpecified = true;
                                b1.calculationData.experience.notInsurMM.requiredSpecified = true;
                            }

                            if (benefit1.calculationData.experience.notInsurYY.IsNotNull())
                            {
                                b1.calculationData.experience.notInsurYY = new Benefit1ApproveTypeCalculationDataExperienceNotInsurYY();
                                b1.calculationData.experience.notInsurYY.Value = benefit1.calculationData.experience.notInsurYY.Value;
                                b1.calculationData.experience.notInsurYY.editable = true;
                                b1.calculationData.experience.notInsurYY.required = false;
                                b1.calculationData.experience.notInsurYY.editableSpecified = true;
                                b1.calculationData.experience.notInsurYY.requiredSpecified = true;
                            }
                        }

                        // kfReg and kfShortDays each copy one value into a new object that is
                        // editable and required. Both are skipped when absent from the request.
                        if (benefit1.calculationData.kfReg.IsNotNull())
                        {
                            b1.calculationData.kfReg = new Benefit1ApproveTypeCalculationDataKfReg();
                            b1.calculationData.kfReg.Value = benefit1.calculationData.kfReg.Value;
                            b1.calculationData.kfReg.editable = true;
                            b1.calculationData.kfReg.required = true;
                            b1.calculationData.kfReg.editableSpecified = true;
                            b1.calculationData.kfReg.requiredSpecified = true;
                        }

                        if (benefit1.calculationData.kfShortDays.IsNotNull())
                        {
                            b1.calculationData.kfShortDays = new Benefit1ApproveTypeCalculationDataKfShortDays();
                            b1.calculationData.kfShortDays.Value = benefit1.calculationData.kfShortDays.Value;
                            b1.calculationData.kfShortDays.editable = true;
                            b1.calculationData.kfShortDays.required = true;
                            b1.calculationData.kfShortDays.editableSpecified = true;
                            b1.calculationData.kfShortDays.requiredSpecified = true;
                        }

                        // The payment period copies only begin and end and gets no flags at all.
                        if (benefit1.calculationData.payPeriodPRIBEVIO.IsNotNull())
                        {
                            b1.calculationData.payPeriodPRIBEVIO = new Benefit1ApproveTypeCalculationDataPayPeriodPRIBEVIO();
                            b1.calculationData.payPeriodPRIBEVIO.begin = benefit1.calculationData.payPeriodPRIBEVIO.begin;
                            b1.calculationData.payPeriodPRIBEVIO.end = benefit1.calculationData.payPeriodPRIBEVIO.end;
                        }

                        // changeYear and its Specified flag travel together for the same reason as
                        // causeRadiation.
                        if (benefit1.calculationData.years.IsNotNull())
                        {
                            b1.calculationData.years = new Benefit1ApproveTypeCalculationDataYears();
                            b1.calculationData.years.changeYear = benefit1.calculationData.years.changeYear;
                            b1.calculationData.years.changeYearSpecified = benefit1.calculationData.years.changeYearSpecified;
                            if (benefit1.calculationData.years.year.IsNotNull())
                            {
                                // One new year entry is created for each source year, even when
                                // the year has neither calc nor baseSum, so the output keeps the
                                // same number of years. For two source years where only the first
                                // has calc, the result has two entries and the second one is
                                // empty.
                                b1.calculationData.years.year = new Benefit1ApproveTypeCalculationDataYearsYear[benefit1.calculationData.years.year.Count()];
                                for (int i = 0; i < benefit1.calculationData.years.year.Count(); i++)
                                {
                                    b1.calculationData.years.year[i] = new Benefit1ApproveTypeCalculationDataYearsYear();
                                    if (benefit1.calculationData.years.year[i].calc.IsNotNull())
                                    {
                                        b1.calculationData.years.year[i].calc = new Benefit1ApproveTypeCalculationDataYearsYearCalc();
                                        b1.calculationData.years.year[i].calc.Value = benefit1.calculationData.years.year[i].calc.Value;
                                        b1.calculationData.years.year[i].calc.editable = true;
                                        b1.calculationData.years.year[i].calc.required = true;
                                        b1.calculationData.years.year[i].calc.editableSpecified = true;
                                        b1.calculationData.years.year[i].calc.requiredSpecified = true;
                                    }
                                    if (benefit1.calculationData.years.year[i].baseSum.IsNotNull())
                                    {
                                        b1.calculationData.years.year[i].baseSum = new Benefit1ApproveTypeCalculationDataYearsYearBaseSum();
                                        b1.calculationData.years.year[i].baseSum.Value = benefit1.calculationData.years.year[i].baseSum.Value;
                                        b1.calculationData.years.year[i].baseSum.editable = true;
                                        b1.calculationData.years.year[i].baseSum.required = true;
                                        b1.calculationData.years.year[i].baseSum.editableSpecified = true;
                                        b1.calculationData.years.year[i].baseSum.requiredSpecified = true;
                                    }
                                }
                            }
                        }
                    }

                    // The elnInfo block is flagged not editable and required whenever it exists,
                    // whether or not it holds a code.
                    if (benefit1.elnInfo.IsNotNull())
                    {
                        b1.elnInfo = new Benefit1ApproveTypeElnInfo();
                        if (benefit1.elnInfo.code.IsNotNull())
                        {
                            b1.elnInfo.code = new Benefit1ApproveTypeElnInfoCode();
                            b1.elnInfo.code.Value = benefit1.elnInfo.code.Value;
                            // The sick-leave code and its block are marked not editable. The SNILS
                            // and registration number fields below follow the same pattern, while
                            // most other fields are editable.
                            b1.elnInfo.code.editable = false;
                            b1.elnInfo.code.required = true;
                            b1.elnInfo.code.editableSpecified = true;
                            b1.elnInfo.code.requiredSpecified = true;
                        }
                        b1.elnInfo.editable = false;
                        b1.elnInfo.required = true;
                        b1.elnInfo.editableSpecified = true;
                        b1.elnInfo.requiredSpecified = true;
                    }

                    // The insuredInfo container gets no flags of its own. Only the children
                    // present in the request are created, each flagged independently.
                    if (benefit1.insuredInfo.IsNotNull())
                    {
                        b1.insuredInfo = new Benefit1ApproveTypeInsuredInfo();
                        if (benefit1.insuredInfo.birthDate.IsNotNull())
                        {
                            b1.insuredInfo.birthDate = new Benefit1ApproveTypeInsuredInfoBirthDate();
                            b1.insuredInfo.birthDate.Value = benefit1.insuredInfo.birthDate.Value;
                            b1.insuredInfo.birthDate.editable = true;
                            b1.insuredInfo.birthDate.required = true;
                            b1.insuredInfo.birthDate.editableSpecified = true;
                            b1.insuredInfo.birthDate.requiredSpecified = true;
                        }

                        if (benefit1.insuredInfo.category.IsNotNull())
                        {
                            b1.insuredInfo.category = new Benefit1ApproveTypeInsuredInfoCategory();
                            b1.insuredInfo.category.Value = benefit1.insuredInfo.category.Value;
                            b1.insuredInfo.category.editable = true;
                            b1.insuredInfo.category.required = true;
                            b1.insuredInfo.category.editableSpecified = true;
                            b1.insuredInfo.category.requiredSpecified = true;
                        }

                        // The three name parts go into one new name object, and the flags apply to
                        // the name as a whole, not to each part.
                        if (benefit1.insuredInfo.fullName.IsNotNull())
                        {
                            b1.insuredInfo.fullName = new Benefit1ApproveTypeInsuredInfoFullName();
                            b1.insuredInfo.fullName.firstName = benefit1.insuredInfo.fullName.firstName;
                            b1.insuredInfo.fullName.lastName = benefit1.insuredInfo.fullName.lastName;
                            b1.insuredInfo.fullName.middleName = benefit1.insuredInfo.fullName.middleName;
                            b1.insuredInfo.fullName.editable = true;
                            b1.insuredInfo.fullName.required = true;
                            b1.insuredInfo.fullName.editableSpecified = true;
                            b1.insuredInfo.fullName.requiredSpecified = true;
                        }

                        if (benefit1.insuredInfo.gender.IsNotNull())
                        {
                            b1.insuredInfo.gender = new Benefit1ApproveTypeInsuredInfoGender();
                            b1.insuredInfo.gender.Value = benefit1.insuredInfo.gender.Value;
                            b1.insuredInfo.gender.editable = true;
                            b1.insuredInfo.gender.required = true;
                            b1.insuredInfo.gender.editableSpecified = true;
                            b1.insuredInfo.gender.requiredSpecified = true;
                        }

                        // Every identity-document part is copied, with the Specified flags of both
                        // dates, and the document as a whole is flagged editable and required.
                        if (benefit1.insuredInfo.id.IsNotNull())
                        {
                            b1.insuredInfo.id = new Benefit1ApproveTypeInsuredInfoID();
                            b1.insuredInfo.id.dept = benefit1.insuredInfo.id.dept;
                            b1.insuredInfo.id.endDate = benefit1.insuredInfo.id.endDate;
                            b1.insuredInfo.id.endDateSpecified = benefit1.insuredInfo.id.endDateSpecified;
                            b1.insuredInfo.id.issueDate = benefit1.insuredInfo.id.issueDate;
                            b1.insuredInfo.id.issueDateSpecified = benefit1.insuredInfo.id.issueDateSpecified;
                            b1.insuredInfo.id.num = benefit1.insuredInfo.id.num;
                            b1.insuredInfo.id.series = benefit1.insuredInfo.id.series;
                            b1.insuredInfo.id.type = benefit1.insuredInfo.id.type;
                            b1.insuredInfo.id.editable = true;
                            b1.insuredInfo.id.required = true;
                            b1.insuredInfo.id.editableSpecified = true;
                            b1.insuredInfo.id.requiredSpecified = true;
                        }

                        // INN is the only insured-person field in this branch marked editable but
                        // not required.
                        if (benefit1.insuredInfo.inn.IsNotNull())
                        {
                            b1.insuredInfo.inn = new Benefit1ApproveTypeInsuredInfoInn();
                            b1.insuredInfo.inn.Value = benefit1.insuredInfo.inn.Value;
                            b1.insuredInfo.inn.editable = true;
                            b1.insuredInfo.inn.required = false;
                            b1.insuredInfo.inn.editableSpecified = true;
                            b1.insuredInfo.inn.requiredSpecified = true;
                        }

                        if (benefit1.insuredInfo.snils.IsNotNull())
                        {
                            b1.insuredInfo.snils = new Benefit1ApproveTypeInsuredInfoSnils();
                            b1.insuredInfo.snils.Value = benefit1.insuredInfo.snils.Value;
                            b1.insuredInfo.snils.editable = false;
                            b1.insuredInfo.snils.required = true;
                            b1.insuredInfo.snils.editableSpecified = true;
                            b1.insuredInfo.snils.requiredSpecified = true;
                        }

                        if (benefit1.insuredInfo.taxpayer.IsNotNull())
                        {
                            b1.insuredInfo.taxpayer = new Benefit1ApproveTypeInsuredInfoTaxpayer();
                            b1.insuredInfo.taxpayer.countryCode = benefit1.insuredInfo.taxpayer.countryCode;
                            // Items and ItemsElementName are copied as a pair. XmlSerializer
                            // matches each item to its element name by index, so the two must keep
                            // the same length and order.
                            b1.insuredInfo.taxpayer.Items = benefit1.insuredInfo.taxpayer.Items;
                            b1.insuredInfo.taxpayer.ItemsElementName = benefit1.insuredInfo.taxpayer.ItemsElementName;
                            b1.insuredInfo.taxpayer.taxpayerStatus = benefit1.insuredInfo.taxpayer.taxpayerStatus;
                            b1.insuredInfo.taxpayer.editable = true;
                            b1.insuredInfo.taxpayer.required = true;
                            b1.insuredInfo.taxpayer.editableSpecified = true;
                            b1.insuredInfo.taxpayer.requiredSpecified = true;
                        }

                        // workContract copies begin and end and is editable and required. The
                        // Benefit1, Benefit4 and Benefit5 branches copy it; the Benefit2 branch
                        // does not.
                        if (benefit1.insuredInfo.workContract.IsNotNull())
                        {
                            b1.insuredInfo.workContract = new Benefit1ApproveTypeInsuredInfoWorkContract();
                            b1.insuredInfo.workContract.begin = benefit1.insuredInfo.workContract.begin;
                            b1.insuredInfo.workContract.end = benefit1.insuredInfo.workContract.end;
                            b1.insuredInfo.workContract.editable = true;
                            b1.insuredInfo.workContract.required = true;
                            b1.insuredInfo.workContract.editableSpecified = true;
                            b1.insuredInfo.workContract.requiredSpecified = true;
                        }
                    }

                    // Like insuredInfo, the insurer container itself is unflagged. parentNo and
                    // partTime are editable and required, while regNum is fixed.
                    if (benefit1.insurerInfo.IsNotNull())
                    {
                        b1.insurerInfo = new Benefit1ApproveTypeInsurerInfo();

                        if (benefit1.insurerInfo.parentNo.IsNotNull())
                        {
                            b1.insurerInfo.parentNo = new Benefit1ApproveTypeInsurerInfoParentNo();
                            b1.insurerInfo.parentNo.Value = benefit1.insurerInfo.parentNo.Value;
                            b1.insurerInfo.parentNo.editable = true;
                            b1.insurerInfo.parentNo.required = true;
                            b1.insurerInfo.parentNo.editableSpecified = true;
                            b1.insurerInfo.parentNo.requiredSpecified = true;
                        }

                        if (benefit1.insurerInfo.partTime.IsNotNull())
                        {
                            b1.insurerInfo.partTime = new Benefit1ApproveTypeInsurerInfoPartTime();
                            b1.insurerInfo.partTime.Value = benefit1.insurerInfo.partTime.Value;
                            b1.insurerInfo.partTime.editable = true;
                            b1.insurerInfo.partTime.required = true;
                            b1.insurerInfo.partTime.editableSpecified = true;
                            b1.insurerInfo.partTime.requiredSpecified = true;
                        }

                        if (benefit1.insurerInfo.regNum.IsNotNull())
                        {
                            b1.insurerInfo.regNum = new Benefit1ApproveTypeInsurerInfoRegNum();
                            b1.insurerInfo.regNum.Value = benefit1.insurerInfo.regNum.Value;
                            b1.insurerInfo.regNum.editable = false;
                            b1.insurerInfo.regNum.required = true;
                            b1.insurerInfo.regNum.editableSpecified = true;
                            b1.insurerInfo.regNum.requiredSpecified = true;
                        }
                    }

                    // notice is copied by reference without flags.
                    b1.notice = benefit1.notice;

                    // receivePayment gets its flags on the new object, while its choice arrays
                    // stay shared with the request.
                    if (benefit1.receivePayment.IsNotNull())
                    {
                        b1.receivePayment = new Benefit1ApproveTypeReceivePayment();
                        b1.receivePayment.editable = true;
                        b1.receivePayment.required = true;
                        b1.receivePayment.editableSpecified = true;
                        b1.receivePayment.requiredSpecified = true;
                        // Same paired choice arrays as taxpayer: Items and ItemsElementName must
                        // stay aligned by index.
                        b1.receivePayment.Items = benefit1.receivePayment.Items;
                        b1.receivePayment.ItemsElementName = benefit1.receivePayment.ItemsElementName;
                    }

                    // The finished copy becomes approve.Item. The later casts of the same item
                    // yield null, so nothing overwrites it.
                    approve.Item = b1;
                }

                // The Benefit2 copy follows the Benefit1 pattern, but its calculation data has no
                // down periods, excluded periods or payment period, and its insured person has no
                // workContract. It adds a vacation block.
                var benefit2 = request.Item as Benefit2ApproveType;
                if (benefit2.IsNotNull())
                {
                    var b2 = new Benefit2ApproveType();

                    // As in the Benefit1 branch, calculationData is created whenever the request
                    // has one, and each of its parts is filled only when present.
                    if (benefit2.calculationData.IsNotNull())
                    {
                        b2.calculationData = new Benefit2ApproveTypeCalculationData();
                        b2.calculationData.baseCalcDays = benefit2.calculationData.baseCalcDays;
                        if (benefit2.calculationData.calcConditionList.IsNotNull())
                        {
                            b2.calculationData.calcConditionList = new Benefit2ApproveTypeCalculationDataCalcCondition[benefit2.calculationData.calcConditionList.Count()];
                            for (int i = 0; i < benefit2.calculationData.calcConditionList.Count(); i++)
                            {
                                b2.calculationData.calcConditionList[i] = new Benefit2ApproveTypeCalculationDataCalcCondition();
                                b2.calculationData.calcConditionList[i].Value = benefit2.calculationData.calcConditionList[i].Value;
                                b2.calculationData.calcConditionList[i].editable = true;
                                b2.calculationData.calcConditionList[i].required = true;
                                b2.calculationData.calcConditionList[i].editableSpecified = true;
                                b2.calculationData.calcConditionList[i].requiredSpecified = true;
                            }
                        }
                        b2.calculationData.causeRadiation = benefit2.calculationData.causeRadiation;
                        b2.calculationData.causeRadiationSpecified = benefit2.calculationData.causeRadiationSpecified;
                        if (benefit2.calculationData.experience.IsNotNull())
                        {
                            b2.calculationData.experience = new Benefit2ApproveTypeCalculationDataExperience();
                            b2.calculationData.experience.editable = true;
                            b2.calculationData.experience.required = true;
                            b2.calculationData.experience.editableSpecified = true;
                            b2.calculationData.experience.requiredSpecified = true;

                            if (benefit2.calculationData.experience.insurMM.IsNotNull())
                            {
                                b2.calculationData.experience.insurMM = new Benefit2ApproveTypeCalculationDataExperienceInsurMM();
                                b2.calculationData.experience.insurMM.Value = benefit2.calculationData.experience.insurMM.Value;
                                b2.calculationData.experience.insurMM.editable = true;
                                b2.calculationData.experience.insurMM.required = true;
                                b2.calculationData.experience.insurMM.editableSpecified = true;
                                b2.calculationData.experience.insurMM.requiredSpecified = true;
                            }

                            if (benefit2.calculationData.experience.insurYY.IsNotNull())
                            {
                                b2.calculationData.experience.insurYY = new Benefit2ApproveTypeCalculationDataExperienceInsurYY();
                                b2.calculationData.experience.insurYY.Value = benefit2.calculationData.experience.insurYY.Value;
                                b2.calculationData.experience.insurYY.editable = true;
                                b2.calculationData.experience.insurYY.required = true;
                                b2.calculationData.experience.insurYY.editableSpecified = true;
                                b2.calculationData.experience.insurYY.requiredSpecified = true;
                            }

                            if (benefit2.calculationData.experience.notInsurMM.IsNotNull())
                            {
                                b2.calculationData.experience.notInsurMM = new Benefit2ApproveTypeCalculationDataExperienceNotInsurMM();
                                b2.calculationData.experience.notInsurMM.Value = benefit2.calculationData.experience.notInsurMM.Value;
                                b2.calculationData.experience.notInsurMM.editable = true;
                                b2.calculationData.experience.notInsurMM.required = false;
                                b2.calculationData.experience.notInsurMM.editableSpecified = true;
                                b2.calculationData.experience.notInsurMM.requiredSpecified = true;
                            }

                            if (benefit2.calculationData.experience.notInsurYY.IsNotNull())
                            {
                                b2.calculationData.experience.notInsurYY = new Benefit2ApproveTypeCalculationDataExperienceNotInsurYY();
                                b2.calculationData.experience.notInsurYY.Value = benefit2.calculationData.experience.notInsurYY.Value;
                                b2.calculationData.experience.notInsurYY.editable = true;
                                b2.calculationData.experience.notInsurYY.required = false;
                                b2.calculationData.experience.notInsurYY.editableSpecified = true;
                                b2.calculationData.experience.notInsurYY.requiredSpecified = true;
                            }
                        }

                        if (benefit2.calculationData.kfReg.IsNotNull())
                        {
                            b2.calculationData.kfReg = new Benefit2ApproveTypeCalculationDataKfReg();
                            b2.calculationData.kfReg.Value = benefit2.calculationData.kfReg.Value;
                            b2.calculationData.kfReg.editable = true;
                            b2.calculationData.kfReg.required = true;
                            b2.calculationData.kfReg.editableSpecified = true;
                            b2.calculationData.kfReg.requiredSpecified = true;
                        }

                        if (benefit2.calculationData.kfShortDays.IsNotNull())
                        {
                            b2.calculationData.kfShortDays = new Benefit2ApproveTypeCalculationDataKfShortDays();
                            b2.calculationData.kfShortDays.Value = benefit2.calculationData.kfShortDays.Value;
                            b2.calculationData.kfShortDays.editable = true;
                            b2.calculationData.kfShortDays.required = true;
                            b2.calculationData.kfShortDays.editableSpecified = true;
                            b2.calculationData.kfShortDays.requiredSpecified = true;
                        }

                        if (benefit2.calculationData.years.IsNotNull())
                        {
                            b2.calculationData.years = new Benefit2ApproveTypeCalculationDataYears();
                            b2.calculationData.years.changeYear = benefit2.calculationData.years.changeYear;
                            b2.calculationData.years.changeYearSpecified = benefit2.calculationData.years.changeYearSpecified;
                            if (benefit2.calculationData.years.year.IsNotNull())
                            {
                                b2.calculationData.years.year = new Benefit2ApproveTypeCalculationDataYearsYear[benefit2.calculationData.years.year.Count()];
                                for (int i = 0; i < benefit2.calculationData.years.year.Count(); i++)
                                {
                                    b2.calculationData.years.year[i] = new Benefit2ApproveTypeCalculationDataYearsYear();
                                    if (benefit2.calculationData.years.year[i].calc.IsNotNull())
                                    {
                                        b2.calculationData.years.year[i].calc = new Benefit2ApproveTypeCalculationDataYearsYearCalc();
                                        b2.calculationData.years.year[i].calc.Value = benefit2.calculationData.years.year[i].calc.Value;
                                        b2.calculationData.years.year[i].calc.editable = true;
                                        b2.calculationData.years.year[i].calc.required = true;
                                        b2.calculationData.years.year[i].calc.editableSpecified = true;
                                        b2.calculationData.years.year[i].calc.requiredSpecified = true;
                                    }
                                    if (benefit2.calculationData.years.year[i].baseSum.IsNotNull())
                                    {
                                        b2.calculationData.years.year[i].baseSum = new Benefit2ApproveTypeCalculationDataYearsYearBaseSum();
                                        b2.calculationData.years.year[i].baseSum.Value = benefit2.calculationData.years.year[i].baseSum.Value;
                                        b2.calculationData.years.year[i].baseSum.editable = true;
                                        b2.calculationData.years.year[i].baseSum.required = true;
                                        b2.calculationData.years.year[i].baseSum.editableSpecified = true;
                                        b2.calculationData.years.year[i].baseSum.requiredSpecified = true;
                                    }
                                }
                            }
                        }
                    }

                    // Flagged like the Benefit1 elnInfo: the block and its code are fixed but
                    // required.
                    if (benefit2.elnInfo.IsNotNull())
                    {
                        b2.elnInfo = new Benefit2ApproveTypeElnInfo();
                        if (benefit2.elnInfo.code.IsNotNull())
                        {
                            b2.elnInfo.code = new Benefit2ApproveTypeElnInfoCode();
                            b2.elnInfo.code.Value = benefit2.elnInfo.code.Value;
                            b2.elnInfo.code.editable = false;
                            b2.elnInfo.code.required = true;
                            b2.elnInfo.code.editableSpecified = true;
                            b2.elnInfo.code.requiredSpecified = true;
                        }
                        b2.elnInfo.editable = false;
                        b2.elnInfo.required = true;
                        b2.elnInfo.editableSpecified = true;
                        b2.elnInfo.requiredSpecified = true;
                    }

                    if (benefit2.insuredInfo.IsNotNull())
                    {
                        b2.insuredInfo = new Benefit2ApproveTypeInsuredInfo();
                        if (benefit2.insuredInfo.birthDate.IsNotNull())
                        {
                            b2.insuredInfo.birthDate = new Benefit2ApproveTypeInsuredInfoBirthDate();
                            b2.insuredInfo.birthDate.Value = benefit2.insuredInfo.birthDate.Value;
                            b2.insuredInfo.birthDate.editable = true;
                            b2.insuredInfo.birthDate.required = true;
                            b2.insuredInfo.birthDate.editableSpecified = true;
                            b2.insuredInfo.birthDate.requiredSpecified = true;
                        }

                        if (benefit2.insuredInfo.category.IsNotNull())
                        {
                            b2.insuredInfo.category = new Benefit2ApproveTypeInsuredInfoCategory();
                            b2.insuredInfo.category.Value = benefit2.insuredInfo.category.Value;
                            b2.insuredInfo.category.editable = true;
                            b2.insuredInfo.category.required = true;
                            b2.insuredInfo.category.editableSpecified = true;
                            b2.insuredInfo.category.requiredSpecified = true;
                        }

                        if (benefit2.insuredInfo.fullName.IsNotNull())
                        {
                            b2.insuredInfo.fullName = new Benefit2ApproveTypeInsuredInfoFullName();
                            b2.insuredInfo.fullName.firstName = benefit2.insuredInfo.fullName.firstName;
                            b2.insuredInfo.fullName.lastName = benefit2.insuredInfo.fullName.lastName;
                            b2.insuredInfo.fullName.middleName = benefit2.insuredInfo.fullName.middleName;
                            b2.insuredInfo.fullName.editable = true;
                            b2.insuredInfo.fullName.required = true;
                            b2.insuredInfo.fullName.editableSpecified = true;
                            b2.insuredInfo.fullName.requiredSpecified = true;
                        }

                        if (benefit2.insuredInfo.gender.IsNotNull())
                        {
                            b2.insuredInfo.gender = new Benefit2ApproveTypeInsuredInfoGender();
                            b2.insuredInfo.gender.Value = benefit2.insuredInfo.gender.Value;
                            b2.insuredInfo.gender.editable = true;
                            b2.insuredInfo.gender.required = true;
                            b2.insuredInfo.gender.editableSpecified = true;
                            b2.insuredInfo.gender.requiredSpecified = true;
                        }

                        if (benefit2.insuredInfo.id.IsNotNull())
                        {
                            b2.insuredInfo.id = new Benefit2ApproveTypeInsuredInfoID();
                            b2.insuredInfo.id.dept = benefit2.insuredInfo.id.dept;
                            b2.insuredInfo.id.endDate = benefit2.insuredInfo.id.endDate;
                            b2.insuredInfo.id.endDateSpecified = benefit2.insuredInfo.id.endDateSpecified;
                            b2.insuredInfo.id.issueDate = benefit2.insuredInfo.id.issueDate;
                            b2.insuredInfo.id.issueDateSpecified = benefit2.insuredInfo.id.issueDateSpecified;
                            b2.insuredInfo.id.num = benefit2.insuredInfo.id.num;
                            b2.insuredInfo.id.series = benefit2.insuredInfo.id.series;
                            b2.insuredInfo.id.type = benefit2.insuredInfo.id.type;
                            b2.insuredInfo.id.editable = true;
                            b2.insuredInfo.id.required = true;
                            b2.insuredInfo.id.editableSpecified = true;
                            b2.insuredInfo.id.requiredSpecified = true;
                        }

                        if (benefit2.insuredInfo.inn.IsNotNull())
                        {
                            b2.insuredInfo.inn = new Benefit2ApproveTypeInsuredInfoInn();
                            b2.insuredInfo.inn.Value = benefit2.insuredInfo.inn.Value;
                            b2.insuredInfo.inn.editable = true;
                            b2.insuredInfo.inn.required = false;
                            b2.insuredInfo.inn.editableSpecified = true;
                            b2.insuredInfo.inn.requiredSpecified = true;
                        }

                        if (benefit2.insuredInfo.snils.IsNotNull())
                        {
                            b2.insuredInfo.snils = new Benefit2ApproveTypeInsuredInfoSnils();
                            b2.insuredInfo.snils.Value = benefit2.insuredInfo.snils.Value;
                            b2.insuredInfo.snils.editable = false;
                            b2.insuredInfo.snils.required = true;
                            b2.insuredInfo.snils.editableSpecified = true;
                            b2.insuredInfo.snils.requiredSpecified = true;
                        }

                        // Items and ItemsElementName are again copied as an aligned pair, and both
                        // stay shared with the request.
                        if (benefit2.insuredInfo.taxpayer.IsNotNull())
                        {
                            b2.insuredInfo.taxpayer = new Benefit2ApproveTypeInsuredInfoTaxpayer();
                            b2.insuredInfo.taxpayer.countryCode = benefit2.insuredInfo.taxpayer.countryCode;
                            b2.insuredInfo.taxpayer.Items = benefit2.insuredInfo.taxpayer.Items;
                            b2.insuredInfo.taxpayer.ItemsElementName = benefit2.insuredInfo.taxpayer.ItemsElementName;
                            b2.insuredInfo.taxpayer.taxpayerStatus = benefit2.insuredInfo.taxpayer.taxpayerStatus;
                            b2.insuredInfo.taxpayer.editable = true;
                            b2.insuredInfo.taxpayer.required = true;
                            b2.insuredInfo.taxpayer.editableSpecified = true;
                            b2.insuredInfo.taxpayer.requiredSpecified = true;
                        }
                    }

                    if (benefit2.insurerInfo.IsNotNull())
                    {
                        b2.insurerInfo = new Benefit2ApproveTypeInsurerInfo();

                        if (benefit2.insurerInfo.parentNo.IsNotNull())
                        {
                            b2.insurerInfo.parentNo = new Benefit2ApproveTypeInsurerInfoParentNo();
                            b2.insurerInfo.parentNo.Value = benefit2.insurerInfo.parentNo.Value;
                            b2.insurerInfo.parentNo.editable = true;
                            b2.insurerInfo.parentNo.required = true;
                            b2.insurerInfo.parentNo.editableSpecified = true;
                            b2.insurerInfo.parentNo.requiredSpecified = true;
                        }

                        if (benefit2.insurerInfo.partTime.IsNotNull())
                        {
                            b2.insurerInfo.partTime = new Benefit2ApproveTypeInsurerInfoPartTime();
                            b2.insurerInfo.partTime.Value = benefit2.insurerInfo.partTime.Value;
                            b2.insurerInfo.partTime.editable = true;
                            b2.insurerInfo.partTime.required = true;
                            b2.insurerInfo.partTime.editableSpecified = true;
                            b2.insurerInfo.partTime.requiredSpecified = true;
                        }

                        if (benefit2.insurerInfo.regNum.IsNotNull())
                        {
                            b2.insurerInfo.regNum = new Benefit2ApproveTypeInsurerInfoRegNum();
                            b2.insurerInfo.regNum.Value = benefit2.insurerInfo.regNum.Value;
                            b2.insurerInfo.regNum.editable = false;
                            b2.insurerInfo.regNum.required = true;
                            b2.insurerInfo.regNum.editableSpecified = true;
                            b2.insurerInfo.regNum.requiredSpecified = true;
                        }

                    }

                    b2.notice = benefit2.notice;

                    if (benefit2.receivePayment.IsNotNull())
                    {
                        b2.receivePayment = new Benefit2ApproveTypeReceivePayment();
                        b2.receivePayment.editable = true;
                        b2.receivePayment.required = true;
                        b2.receivePayment.editableSpecified = true;
                        b2.receivePayment.requiredSpecified = true;
                        b2.receivePayment.Items = benefit2.receivePayment.Items;
                        b2.receivePayment.ItemsElementName = benefit2.receivePayment.ItemsElementName;
                    }

                    // The vacation block exists only in this branch. It is required but not
                    // editable, and its dates and number are copied without flags of their own.
                    if (benefit2.vacation.IsNotNull())
                    {
                        b2.vacation = new Benefit2ApproveTypeVacation();
                        b2.vacation.editable = false;
                        b2.vacation.required = true;
                        b2.vacation.editableSpecified = true;
                        b2.vacation.requiredSpecified = true;
                        b2.vacation.beginDate = benefit2.vacation.beginDate;
                        b2.vacation.endDate = benefit2.vacation.endDate;
                        b2.vacation.issueDate = benefit2.vacation.issueDate;
                        b2.vacation.num = benefit2.vacation.num;
                    }

                    // Assigned only when the item was a Benefit2ApproveType, in which case the
                    // Benefit1 block above did not run.
                    approve.Item = b2;
                }

                // Benefit4 has the smallest calculation data here, copying only kfReg, with no
                // years, experience or conditions. Its insured person gains childRelType, and the
                // item adds birthInfo, refFamilyInfo and wardInfo.
                var benefit4 = request.Item as Benefit4ApproveType;
                if (benefit4.IsNotNull())
                {
                    var b4 = new Benefit4ApproveType();
                    if (benefit4.calculationData.IsNotNull())
                    {
                        // calculationData is created whenever the request has one, even if kfReg
                        // is absent, which leaves an empty block in the result.
                        b4.calculationData = new Benefit4ApproveTypeCalculationData();

                        if (benefit4.calculationData.kfReg.IsNotNull())
                        {
                            b4.calculationData.kfReg = new Benefit4ApproveTypeCalculationDataKfReg();
                            b4.calculationData.kfReg.Value = benefit4.calculationData.kfReg.Value;
                            b4.calculationData.kfReg.editable = true;
                            b4.calculationData.kfReg.required = true;
                            b4.calculationData.kfReg.editableSpecified = true;
                            b4.calculationData.kfReg.requiredSpecified = true;
                        }
                    }

                    if (benefit4.insuredInfo.IsNotNull())
                    {
                        b4.insuredInfo = new Benefit4ApproveTypeInsuredInfo();
                        if (benefit4.insuredInfo.birthDate.IsNotNull())
                        {
                            b4.insuredInfo.birthDate = new Benefit4ApproveTypeInsuredInfoBirthDate();
                            b4.insuredInfo.birthDate.Value = benefit4.insuredInfo.birthDate.Value;
                            b4.insuredInfo.birthDate.editable = true;
                            b4.insuredInfo.birthDate.required = true;
                            b4.insuredInfo.birthDate.editableSpecified = true;
                            b4.insuredInfo.birthDate.requiredSpecified = true;
                        }

                        if (benefit4.insuredInfo.category.IsNotNull())
                        {
                            b4.insuredInfo.category = new Benefit4ApproveTypeInsuredInfoCategory();
                            b4.insuredInfo.category.Value = benefit4.insuredInfo.category.Value;
                            b4.insuredInfo.category.editable = true;
                            b4.insuredInfo.category.required = true;
                            b4.insuredInfo.category.editableSpecified = true;
                            b4.insuredInfo.category.requiredSpecified = true;
                        }


                        if (benefit4.insuredInfo.fullName.IsNotNull())
                        {
                            b4.insuredInfo.fullName = new Benefit4ApproveTypeInsuredInfoFullName();
                            b4.insuredInfo.fullName.firstName = benefit4.insuredInfo.fullName.firstName;
                            b4.insuredInfo.fullName.lastName = benefit4.insuredInfo.fullName.lastName;
                            b4.insuredInfo.fullName.middleName = benefit4.insuredInfo.fullName.middleName;
                            b4.insuredInfo.fullName.editable = true;
                            b4.insuredInfo.fullName.required = true;
                            b4.insuredInfo.fullName.editableSpecified = true;
                            b4.insuredInfo.fullName.requiredSpecified = true;
                        }

                        if (benefit4.insuredInfo.gender.IsNotNull())
                        {
                            b4.insuredInfo.gender = new Benefit4ApproveTypeInsuredInfoGender();
                            b4.insuredInfo.gender.Value = benefit4.insuredInfo.gender.Value;
                            b4.insuredInfo.gender.editable = true;
                            b4.insuredInfo.gender.required = true;
                            b4.insuredInfo.gender.editableSpecified = true;
                            b4.insuredInfo.gender.requiredSpecified = true;
                        }

                        if (benefit4.insuredInfo.id.IsNotNull())
                        {
                            b4.insuredInfo.id = new Benefit4ApproveTypeInsuredInfoID();
                            b4.insuredInfo.id.dept = benefit4.insuredInfo.id.dept;
                            b4.insuredInfo.id.endDate = benefit4.insuredInfo.id.endDate;
                            b4.insuredInfo.id.endDateSpecified = benefit4.insuredInfo.id.endDateSpecified;
                            b4.insuredInfo.id.issueDate = benefit4.insuredInfo.id.issueDate;
                            b4.insuredInfo.id.issueDateSpecified = benefit4.insuredInfo.id.issueDateSpecified;
                            b4.insuredInfo.id.num = benefit4.insuredInfo.id.num;
                            b4.insuredInfo.id.series = benefit4.insuredInfo.id.series;
                            b4.insuredInfo.id.type = benefit4.insuredInfo.id.type;
                            b4.insuredInfo.id.editable = true;
                            b4.insuredInfo.id.required = true;
                            b4.insuredInfo.id.editableSpecified = true;
                            b4.insuredInfo.id.requiredSpecified = true;
                        }

                        if (benefit4.insuredInfo.inn.IsNotNull())
                        {
                            b4.insuredInfo.inn = new Benefit4ApproveTypeInsuredInfoInn();
                            b4.insuredInfo.inn.Value = benefit4.insuredInfo.inn.Value;
                            b4.insuredInfo.inn.editable = true;
                            b4.insuredInfo.inn.required = false;
                            b4.insuredInfo.inn.editableSpecified = true;
                            b4.insuredInfo.inn.requiredSpecified = true;
                        }

                        if (benefit4.insuredInfo.snils.IsNotNull())
                        {
                            b4.insuredInfo.snils = new Benefit4ApproveTypeInsuredInfoSnils();
                            b4.insuredInfo.snils.Value = benefit4.insuredInfo.snils.Value;
                            b4.insuredInfo.snils.editable = false;
                            b4.insuredInfo.snils.required = true;
                            b4.insuredInfo.snils.editableSpecified = true;
                            b4.insuredInfo.snils.requiredSpecified = true;
                        }

                        if (benefit4.insuredInfo.taxpayer.IsNotNull())
                        {
                            b4.insuredInfo.taxpayer = new Benefit4ApproveTypeInsuredInfoTaxpayer();
                            b4.insuredInfo.taxpayer.countryCode = benefit4.insuredInfo.taxpayer.countryCode;
                            b4.insuredInfo.taxpayer.Items = benefit4.insuredInfo.taxpayer.Items;
                            b4.insuredInfo.taxpayer.ItemsElementName = benefit4.insuredInfo.taxpayer.ItemsElementName;
                            b4.insuredInfo.taxpayer.taxpayerStatus = benefit4.insuredInfo.taxpayer.taxpayerStatus;
                            b4.insuredInfo.taxpayer.editable = true;
                            b4.insuredInfo.taxpayer.required = true;
                            b4.insuredInfo.taxpayer.editableSpecified = true;
                            b4.insuredInfo.taxpayer.requiredSpecified = true;
                        }

                        if (benefit4.insuredInfo.workContract.IsNotNull())
                        {
                            b4.insuredInfo.workContract = new Benefit4ApproveTypeInsuredInfoWorkContract();
                            b4.insuredInfo.workContract.begin = benefit4.insuredInfo.workContract.begin;
                            b4.insuredInfo.workContract.end = benefit4.insuredInfo.workContract.end;
                            b4.insuredInfo.workContract.editable = true;
                            b4.insuredInfo.workContract.required = true;
                            b4.insuredInfo.workContract.editableSpecified = true;
                            b4.insuredInfo.workContract.requiredSpecified = true;
                        }

                        // childRelType is copied only in the Benefit4 and Benefit5 branches and is
                        // editable and required.
                        if (benefit4.insuredInfo.childRelType.IsNotNull())
                        {
                            b4.insuredInfo.childRelType = new Benefit4ApproveTypeInsuredInfoChildRelType();
                            b4.insuredInfo.childRelType.Value = benefit4.insuredInfo.childRelType.Value;
                            b4.insuredInfo.childRelType.editable = true;
                            b4.insuredInfo.childRelType.required = true;
                            b4.insuredInfo.childRelType.editableSpecified = true;
                            b4.insuredInfo.childRelType.requiredSpecified = true;
                        }
                    }

                    if (benefit4.insurerInfo.IsNotNull())
                    {
                        b4.insurerInfo = new Benefit4ApproveTypeInsurerInfo();

                        if (benefit4.insurerInfo.parentNo.IsNotNull())
                        {
                            b4.insurerInfo.parentNo = new Benefit4ApproveTypeInsurerInfoParentNo();
                            b4.insurerInfo.parentNo.Value = benefit4.insurerInfo.parentNo.Value;
                            b4.insurerInfo.parentNo.editable = true;
                            b4.insurerInfo.parentNo.required = true;
                            b4.insurerInfo.parentNo.editableSpecified = true;
                            b4.insurerInfo.parentNo.requiredSpecified = true;
                        }

                        if (benefit4.insurerInfo.partTime.IsNotNull())
                        {
                            b4.insurerInfo.partTime = new Benefit4ApproveTypeInsurerInfoPartTime();
                            b4.insurerInfo.partTime.Value = benefit4.insurerInfo.partTime.Value;
                            b4.insurerInfo.partTime.editable = true;
                            b4.insurerInfo.partTime.required = true;
                            b4.insurerInfo.partTime.editableSpecified = true;
                            b4.insurerInfo.partTime.requiredSpecified = true;
                        }

                        if (benefit4.insurerInfo.regNum.IsNotNull())
                        {
                            b4.insurerInfo.regNum = new Benefit4ApproveTypeInsurerInfoRegNum();
                            b4.insurerInfo.regNum.Value = benefit4.insurerInfo.regNum.Value;
                            b4.insurerInfo.regNum.editable = false;
                            b4.insurerInfo.regNum.required = true;
                            b4.insurerInfo.regNum.editableSpecified = true;
                            b4.insurerInfo.regNum.requiredSpecified = true;
                        }

                    }

                    b4.notice = benefit4.notice;
                    if (benefit4.receivePayment.IsNotNull())
                    {
                        b4.receivePayment = new Benefit4ApproveTypeReceivePayment();
                        b4.receivePayment.editable = true;
                        b4.receivePayment.required = true;
                        b4.receivePayment.editableSpecified = true;
                        b4.receivePayment.requiredSpecified = true;
                        b4.receivePayment.Items = benefit4.receivePayment.Items;
                        b4.receivePayment.ItemsElementName = benefit4.receivePayment.ItemsElementName;
                    }

                    // birthInfo is flagged editable and required as a whole. Its birth date, name,
                    // Item choice and SNILS are assigned directly, so they are shared with the
                    // request.
                    if (benefit4.birthInfo.IsNotNull())
                    {
                        b4.birthInfo = new Benefit4ApproveTypeBirthInfo();
                        b4.birthInfo.editable = true;
                        b4.birthInfo.required = true;
                        b4.birthInfo.editableSpecified = true;
                        b4.birthInfo.requiredSpecified = true;
                        b4.birthInfo.birthDate = benefit4.birthInfo.birthDate;
                        b4.birthInfo.fullName = benefit4.birthInfo.fullName;
                        b4.birthInfo.Item = benefit4.birthInfo.Item;
                        b4.birthInfo.snils = benefit4.birthInfo.snils;
                    }

                    // refFamilyInfo copies issueDate and num with no flags, unlike the wardInfo
                    // block next to it.
                    if (benefit4.refFamilyInfo.IsNotNull())
                    {
                        b4.refFamilyInfo = new Benefit4ApproveTypeRefFamilyInfo();
                        b4.refFamilyInfo.issueDate = benefit4.refFamilyInfo.issueDate;
                        b4.refFamilyInfo.num = benefit4.refFamilyInfo.num;
                    }

                    // wardInfo is editable but not required. Its num, issueDate and type are
                    // assigned directly and get no further flags in this branch, unlike in the
                    // Benefit5 branch below.
                    if (benefit4.wardInfo.IsNotNull())
                    {
                        b4.wardInfo = new Benefit4ApproveTypeWardInfo();
                        b4.wardInfo.editable = true;
                        b4.wardInfo.required = false;
                        b4.wardInfo.editableSpecified = true;
                        b4.wardInfo.requiredSpecified = true;
                        b4.wardInfo.num = benefit4.wardInfo.num;
                        b4.wardInfo.issueDate = benefit4.wardInfo.issueDate;
                        b4.wardInfo.type = benefit4.wardInfo.type;
                    }

                    if (benefit4.Item.IsNotNull())
                    {
                        // Item is copied by reference only when present. A null source leaves
                        // b4.Item at its default.
                        b4.Item = benefit4.Item;
                    }

                    // Assigned only when the item was a Benefit4ApproveType.
                    approve.Item = b4;
                }

                // Benefit5 is the only branch that sets flags on child objects it shares with the
                // request rather than on new ones. It is also the only branch that copies
                // multipart, liveCond, motherOut and otherChild.
                var benefit5 = request.Item as Benefit5ApproveType;
                if (benefit5.IsNotNull())
                {
                    var b5 = new Benefit5ApproveType();
                    if (benefit5.wardInfo.IsNotNull())
                    {
                        b5.wardInfo = new Benefit5ApproveTypeWardInfo();
                        b5.wardInfo.editable = true;
                        b5.wardInfo.required = false;
                        b5.wardInfo.editableSpecified = true;
                        b5.wardInfo.requiredSpecified = true;
                        b5.wardInfo.num = benefit5.wardInfo.num;
                        b5.wardInfo.issueDate = benefit5.wardInfo.issueDate;
                        b5.wardInfo.type = benefit5.wardInfo.type;

                        // wardInfo.num and issueDate are the same objects as in the request.
                        // Setting flags here also changes them on the request object.
                        if (b5.wardInfo.num.IsNotNull())
                        {
                            b5.wardInfo.num.editable = true;
                            b5.wardInfo.num.required = true;
                            b5.wardInfo.num.editableSpecified = true;
                            b5.wardInfo.num.requiredSpecified = true;
                        }
                        if (b5.wardInfo.issueDate.IsNotNull())
                        {
                            b5.wardInfo.issueDate.editable = true;
                            b5.wardInfo.issueDate.required = true;
                            b5.wardInfo.issueDate.editableSpecified = true;
                            b5.wardInfo.issueDate.requiredSpecified = true;
                        }
                    }

                    // childInfo and baseDocuments copy their parts by reference into new
                    // containers and get no flags.
                    if (benefit5.childInfo.IsNotNull())
                    {
                        b5.childInfo = new Benefit5ApproveTypeChildInfo();
                        b5.childInfo.birthDate = benefit5.childInfo.birthDate;
                        b5.childInfo.fullName = benefit5.childInfo.fullName;
                        b5.childInfo.snils = benefit5.childInfo.snils;
                    }

                    if (benefit5.baseDocuments.IsNotNull())
                    {
                        b5.baseDocuments = new Benefit5ApproveTypeBaseDocuments();
                        b5.baseDocuments.identifyDocument = benefit5.baseDocuments.identifyDocument;
                        b5.baseDocuments.vacation = benefit5.baseDocuments.vacation;
                    }

                    if (benefit5.refNpay.IsNotNull())
                    {
                        b5.refNpay = new Benefit5ApproveTypeRefNpay();
                        b5.refNpay.issueDate = benefit5.refNpay.issueDate;
                        // issueDate, num and refType are shared with the request, so these flags
                        // also show up on the request's refNpay.
                        if (b5.refNpay.issueDate.IsNotNull())
                        {
                            b5.refNpay.issueDate.editable = true;
                            b5.refNpay.issueDate.required = true;
                            b5.refNpay.issueDate.editableSpecified = true;
                            b5.refNpay.issueDate.requiredSpecified = true;
                        }
                        b5.refNpay.num = benefit5.refNpay.num;
                        if (b5.refNpay.num.IsNotNull())
                        {
                            b5.refNpay.num.editable = true;
                            b5.refNpay.num.required = true;
                            b5.refNpay.num.editableSpecified = true;
                            b5.refNpay.num.requiredSpecified = true;
                        }
                        b5.refNpay.refType = benefit5.refNpay.refType;
                        if (b5.refNpay.refType.IsNotNull())
                        {
                            b5.refNpay.refType.editable = true;
                            b5.refNpay.refType.required = true;
                            b5.refNpay.refType.editableSpecified = true;
                            b5.refNpay.refType.requiredSpecified = true;
                        }
                    }

                    // childSer is copied into a new object that is editable and required.
                    if (benefit5.childSer.IsNotNull())
                    {
                        b5.childSer = new Benefit5ApproveTypeChildSer();
                        b5.childSer.Value = benefit5.childSer.Value;
                        b5.childSer.editable = true;
                        b5.childSer.required = true;
                        b5.childSer.editableSpecified = true;
                        b5.childSer.requiredSpecified = true;
                    }

                    // motherOut is assigned directly with no flags, like notice.
                    b5.motherOut = benefit5.motherOut;

                    // Both otherChild values are copied into a new object without flags.
                    if (benefit5.otherChild.IsNotNull())
                    {
                        b5.otherChild = new Benefit5ApproveTypeOtherChild();
                        b5.otherChild.otherChildFlagBirth = benefit5.otherChild.otherChildFlagBirth;
                        b5.otherChild.otherChildFlagDeath = benefit5.otherChild.otherChildFlagDeath;
                    }

                    if (benefit5.calculationData.IsNotNull())
                    {
                        b5.calculationData = new Benefit5ApproveTypeCalculationData();
                        b5.calculationData.baseCalcDays = benefit5.calculationData.baseCalcDays;

                        // Only avgSal is copied from multipart, and the new multipart object gets
                        // no flags.
                        if (benefit5.calculationData.multipart.IsNotNull())
                        {
                            b5.calculationData.multipart = new Benefit5ApproveTypeCalculationDataMultipart();
                            b5.calculationData.multipart.avgSal = benefit5.calculationData.multipart.avgSal;
                        }

                        if (benefit5.calculationData.calcConditionList.IsNotNull())
                        {
                            b5.calculationData.calcConditionList = new Benefit5ApproveTypeCalculationDataCalcCondition[benefit5.calculationData.calcConditionList.Count()];
                            for (int i = 0; i < benefit5.calculationData.calcConditionList.Count(); i++)
                            {
                                b5.calculationData.calcConditionList[i] = new Benefit5ApproveTypeCalculationDataCalcCondition();
                                b5.calculationData.calcConditionList[i].Value = benefit5.calculationData.calcConditionList[i].Value;
                                b5.calculationData.calcConditionList[i].editable = true;
                                b5.calculationData.calcConditionList[i].required = true;
                                b5.calculationData.calcConditionList[i].editableSpecified = true;
                                b5.calculationData.calcConditionList[i].requiredSpecified = true;
                            }
                        }

                        // liveCond is nullable and is copied only when it has a value. A missing
                        // source value leaves the target at its default.
                        if (benefit5.calculationData.liveCond.HasValue)
                        {
                            b5.calculationData.liveCond = benefit5.calculationData.liveCond.Value;
                        }

                        b5.calculationData.causeRadiation = benefit5.calculationData.causeRadiation;
                        b5.calculationData.causeRadiationSpecified = benefit5.calculationData.causeRadiationSpecified;

                        if (benefit5.calculationData.experience.IsNotNull())
                        {
                            // Unlike the other benefit types, this experience block gets no
                            // editable or required flags of its own; only its children do.
                            b5.calculationData.experience = new Benefit5ApproveTypeCalculationDataExperience();
                            if (benefit5.calculationData.experience.insurMM.IsNotNull())
                            {
                                b5.calculationData.experience.insurMM = new Benefit5ApproveTypeCalculationDataExperienceInsurMM();
                                b5.calculationData.experience.insurMM.Value = benefit5.calculationData.experience.insurMM.Value;
                                b5.calculationData.experience.insurMM.editable = true;
                                b5.calculationData.experience.insurMM.required = true;
                                b5.calculationData.experience.insurMM.editableSpecified = true;
                                b5.calculationData.experience.insurMM.requiredSpecified = true;
                            }

                            if (benefit5.calculationData.experience.insurYY.IsNotNull())
                            {
                                b5.calculationData.experience.insurYY = new Benefit5ApproveTypeCalculationDataExperienceInsurYY();
                                b5.calculationData.experience.insurYY.Value = benefit5.calculationData.experience.insurYY.Value;
                                b5.calculationData.experience.insurYY.editable = true;
                                b5.calculationData.experience.insurYY.required = true;
                                b5.calculationData.experience.insurYY.editableSpecified = true;
                                b5.calculationData.experience.insurYY.requiredSpecified = true;
                            }

                            if (benefit5.calculationData.experience.notInsurMM.IsNotNull())
                            {
                                b5.calculationData.experience.notInsurMM = new Benefit5ApproveTypeCalculationDataExperienceNotInsurMM();
                                b5.calculationData.experience.notInsurMM.Value = benefit5.calculationData.experience.notInsurMM.Value;
                                b5.calculationData.experience.notInsurMM.editable = true;
                                b5.calculationData.experience.notInsurMM.required = false;
                                b5.calculationData.experience.notInsurMM.editableSpecified = true;
                                b5.calculationData.experience.notInsurMM.requiredSpecified = true;
                            }

                            if (benefit5.calculationData.experience.notInsurYY.IsNotNull())
                            {
                                b5.calculationData.experience.notInsurYY = new Benefit5ApproveTypeCalculationDataExperienceNotInsurYY();
                                b5.calculationData.experience.notInsurYY.Value = benefit5.calculationData.experience.notInsurYY.Value;
                                b5.calculationData.experience.notInsurYY.editable = true;
                                b5.calculationData.experience.notInsurYY.required = false;
                                b5.calculationData.experience.notInsurYY.editableSpecified = true;
                                b5.calculationData.experience.notInsurYY.requiredSpecified = true;
                            }
                        }

                        if (benefit5.calculationData.kfReg.IsNotNull())
                        {
                            b5.calculationData.kfReg = new Benefit5ApproveTypeCalculationDataKfReg();
                            b5.calculationData.kfReg.Value = benefit5.calculationData.kfReg.Value;
                            b5.calculationData.kfReg.editable = true;
                            b5.calculationData.kfReg.required = true;
                            b5.calculationData.kfReg.editableSpecified = true;
                            b5.calculationData.kfReg.requiredSpecified = true;
                        }

                        if (benefit5.calculationData.kfShortDays.IsNotNull())
                        {
                            b5.calculationData.kfShortDays = new Benefit5ApproveTypeCalculationDataKfShortDays();
                            b5.calculationData.kfShortDays.Value = benefit5.calculationData.kfShortDays.Value;
                            b5.calculationData.kfShortDays.editable = true;
                            b5.calculationData.kfShortDays.required = true;
                            b5.calculationData.kfShortDays.editableSpecified = true;
                            b5.calculationData.kfShortDays.requiredSpecified = true;
                        }

                        if (benefit5.calculationData.years.IsNotNull())
                        {
                            b5.calculationData.years = new Benefit5ApproveTypeCalculationDataYears();
                            b5.calculationData.years.changeYear = benefit5.calculationData.years.changeYear;
                            b5.calculationData.years.changeYearSpecified = benefit5.calculationData.years.changeYearSpecified;
                            if (benefit5.calculationData.years.year.IsNotNull())
                            {
                                b5.calculationData.years.year = new Benefit5ApproveTypeCalculationDataYearsYear[benefit5.calculationData.years.year.Count()];
                                for (int i = 0; i < benefit5.calculationData.years.year.Count(); i++)
                                {
                                    b5.calculationData.years.year[i] = new Benefit5ApproveTypeCalculationDataYearsYear();
                                    if (benefit5.calculationData.years.year[i].calc.IsNotNull())
                                    {
                                        b5.calculationData.years.year[i].calc = new Benefit5ApproveTypeCalculationDataYearsYearCalc();
                                        b5.calculationData.years.year[i].calc.Value = benefit5.calculationData.years.year[i].calc.Value;
                                        b5.calculationData.years.year[i].calc.editable = true;
                                        b5.calculationData.years.year[i].calc.required = true;
                                        b5.calculationData.years.year[i].calc.editableSpecified = true;
                                        b5.calculationData.years.year[i].calc.requiredSpecified = true;
                                    }
                                    if (benefit5.calculationData.years.year[i].baseSum.IsNotNull())
                                    {
                                        b5.calculationData.years.year[i].baseSum = new Benefit5ApproveTypeCalculationDataYearsYearBaseSum();
                                        b5.calculationData.years.year[i].baseSum.Value = benefit5.calculationData.years.year[i].baseSum.Value;
                                        b5.calculationData.years.year[i].baseSum.editable = true;
                                        b5.calculationData.years.year[i].baseSum.required = true;
                                        b5.calculationData.years.year[i].baseSum.editableSpecified = true;
                                        b5.calculationData.years.year[i].baseSum.requiredSpecified = true;
                                    }
                                }
                            }
                        }
                    }

                    // The insured-person block repeats the Benefit4 pattern, including
                    // childRelType, except that the taxpayer's shared children are flagged as
                    // well.
                    if (benefit5.insuredInfo.IsNotNull())
                    {
                        b5.insuredInfo = new Benefit5ApproveTypeInsuredInfo();
                        if (benefit5.insuredInfo.birthDate.IsNotNull())
                        {
                            b5.insuredInfo.birthDate = new Benefit5ApproveTypeInsuredInfoBirthDate();
                            b5.insuredInfo.birthDate.Value = benefit5.insuredInfo.birthDate.Value;
                            b5.insuredInfo.birthDate.editable = true;
                            b5.insuredInfo.birthDate.required = true;
                            b5.insuredInfo.birthDate.editableSpecified = true;
                            b5.insuredInfo.birthDate.requiredSpecified = true;
                        }

                        if (benefit5.insuredInfo.category.IsNotNull())
                        {
                            b5.insuredInfo.category = new Benefit5ApproveTypeInsuredInfoCategory();
                            b5.insuredInfo.category.Value = benefit5.insuredInfo.category.Value;
                            b5.insuredInfo.category.editable = true;
                            b5.insuredInfo.category.required = true;
                            b5.insuredInfo.category.editableSpecified = true;
                            b5.insuredInfo.category.requiredSpecified = true;
                        }


                        if (benefit5.insuredInfo.fullName.IsNotNull())
                        {
                            b5.insuredInfo.fullName = new Benefit5ApproveTypeInsuredInfoFullName();
                            b5.insuredInfo.fullName.firstName = benefit5.insuredInfo.fullName.firstName;
                            b5.insuredInfo.fullName.lastName = benefit5.insuredInfo.fullName.lastName;
                            b5.insuredInfo.fullName.middleName = benefit5.insuredInfo.fullName.middleName;
                            b5.insuredInfo.fullName.editable = true;
                            b5.insuredInfo.fullName.required = true;
                            b5.insuredInfo.fullName.editableSpecified = true;
                            b5.insuredInfo.fullName.requiredSpecified = true;
                        }

                        if (benefit5.insuredInfo.gender.IsNotNull())
                        {
                            b5.insuredInfo.gender = new Benefit5ApproveTypeInsuredInfoGender();
                            b5.insuredInfo.gender.Value = benefit5.insuredInfo.gender.Value;
                            b5.insuredInfo.gender.editable = true;
                            b5.insuredInfo.gender.required = true;
                            b5.insuredInfo.gender.editableSpecified = true;
                            b5.insuredInfo.gender.requiredSpecified = true;
                        }

                        if (benefit5.insuredInfo.id.IsNotNull())
                        {
                            b5.insuredInfo.id = new Benefit5ApproveTypeInsuredInfoID();
                            b5.insuredInfo.id.dept = benefit5.insuredInfo.id.dept;
                            b5.insuredInfo.id.endDate = benefit5.insuredInfo.id.endDate;
                            b5.insuredInfo.id.endDateSpecified = benefit5.insuredInfo.id.endDateSpecified;
                            b5.insuredInfo.id.issueDate = benefit5.insuredInfo.id.issueDate;
                            b5.insuredInfo.id.issueDateSpecified = benefit5.insuredInfo.id.issueDateSpecified;
                            b5.insuredInfo.id.num = benefit5.insuredInfo.id.num;
                            b5.insuredInfo.id.series = benefit5.insuredInfo.id.series;
                            b5.insuredInfo.id.type = benefit5.insuredInfo.id.type;
                            b5.insuredInfo.id.editable = true;
                            b5.insuredInfo.id.required = true;
                            b5.insuredInfo.id.editableSpecified = true;
                            b5.insuredInfo.id.requiredSpecified = true;
                        }

                        if (benefit5.insuredInfo.inn.IsNotNull())
                        {
                            b5.insuredInfo.inn = new Benefit5ApproveTypeInsuredInfoInn();
                            b5.insuredInfo.inn.Value = benefit5.insuredInfo.inn.Value;
                            b5.insuredInfo.inn.editable = true;
                            b5.insuredInfo.inn.required = false;
                            b5.insuredInfo.inn.editableSpecified = true;
                            b5.insuredInfo.inn.requiredSpecified = true;
                        }

                        if (benefit5.insuredInfo.snils.IsNotNull())
                        {
                            b5.insuredInfo.snils = new Benefit5ApproveTypeInsuredInfoSnils();
                            b5.insuredInfo.snils.Value = benefit5.insuredInfo.snils.Value;
                            b5.insuredInfo.snils.editable = false;
                            b5.insuredInfo.snils.required = true;
                            b5.insuredInfo.snils.editableSpecified = true;
                            b5.insuredInfo.snils.requiredSpecified = true;
                        }

                        if (benefit5.insuredInfo.taxpayer.IsNotNull())
                        {
                            b5.insuredInfo.taxpayer = new Benefit5ApproveTypeInsuredInfoTaxpayer();
                            b5.insuredInfo.taxpayer.countryCode = benefit5.insuredInfo.taxpayer.countryCode;
                            b5.insuredInfo.taxpayer.Items = benefit5.insuredInfo.taxpayer.Items;
                            b5.insuredInfo.taxpayer.ItemsElementName = benefit5.insuredInfo.taxpayer.ItemsElementName;
                            b5.insuredInfo.taxpayer.taxpayerStatus = benefit5.insuredInfo.taxpayer.taxpayerStatus;
                            // taxpayerStatus and countryCode are shared with the request. The
                            // flags set here also apply to the request object. countryCode is the
                            // only field in this block marked not required.
                            b5.insuredInfo.taxpayer.taxpayerStatus.editable = true;
                            b5.insuredInfo.taxpayer.taxpayerStatus.editableSpecified = true;
                            b5.insuredInfo.taxpayer.taxpayerStatus.required = true;
                            b5.insuredInfo.taxpayer.taxpayerStatus.requiredSpecified = true;
                            b5.insuredInfo.taxpayer.countryCode.editable = true;
                            b5.insuredInfo.taxpayer.countryCode.editableSpecified = true;
                            b5.insuredInfo.taxpayer.countryCode.required = false;
                            b5.insuredInfo.taxpayer.countryCode.requiredSpecified = true;
                        }

                        if (benefit5.insuredInfo.workContract.IsNotNull())
                        {
                            b5.insuredInfo.workContract = new Benefit5ApproveTypeInsuredInfoWorkContract();
                            b5.insuredInfo.workContract.begin = benefit5.insuredInfo.workContract.begin;
                            b5.insuredInfo.workContract.end = benefit5.insuredInfo.workContract.end;
                            b5.insuredInfo.workContract.editable = true;
                            b5.insuredInfo.workContract.required = true;
                            b5.insuredInfo.workContract.editableSpecified = true;
                            b5.insuredInfo.workContract.requiredSpecified = true;
                        }

                        if (benefit5.insuredInfo.childRelType.IsNotNull())
                        {
                            b5.insuredInfo.childRelType = new Benefit5ApproveTypeInsuredInfoChildRelType();
                            b5.insuredInfo.childRelType.Value = benefit5.insuredInfo.childRelType.Value;
                            b5.insuredInfo.childRelType.editable = true;
                            b5.insuredInfo.childRelType.required = true;
                            b5.insuredInfo.childRelType.editableSpecified = true;
                            b5.insuredInfo.childRelType.requiredSpecified = true;
                        }
                    }

                    // The insurer block matches the other branches: parentNo and partTime editable
                    // and required, regNum fixed.
                    if (benefit5.insurerInfo.IsNotNull())
                    {
                        b5.insurerInfo = new Benefit5ApproveTypeInsurerInfo();

                        if (benefit5.insurerInfo.parentNo.IsNotNull())
                        {
                            b5.insurerInfo.parentNo = new Benefit5ApproveTypeInsurerInfoParentNo();
                            b5.insurerInfo.parentNo.Value = benefit5.insurerInfo.parentNo.Value;
                            b5.insurerInfo.parentNo.editable = true;
                            b5.insurerInfo.parentNo.required = true;
                            b5.insurerInfo.parentNo.editableSpecified = true;
                            b5.insurerInfo.parentNo.requiredSpecified = true;
                        }

                        if (benefit5.insurerInfo.partTime.IsNotNull())
                        {
                            b5.insurerInfo.partTime = new Benefit5ApproveTypeInsurerInfoPartTime();
                            b5.insurerInfo.partTime.Value = benefit5.insurerInfo.partTime.Value;
                            b5.insurerInfo.partTime.editable = true;
                            b5.insurerInfo.partTime.required = true;
                            b5.insurerInfo.partTime.editableSpecified = true;
                            b5.insurerInfo.partTime.requiredSpecified = true;
                        }

                        if (benefit5.insurerInfo.regNum.IsNotNull())
                        {
                            b5.insurerInfo.regNum = new Benefit5ApproveTypeInsurerInfoRegNum();
                            b5.insurerInfo.regNum.Value = benefit5.insurerInfo.regNum.Value;
                            b5.insurerInfo.regNum.editable = false;
                            b5.insurerInfo.regNum.required = true;
                            b5.insurerInfo.regNum.editableSpecified = true;
                            b5.insurerInfo.regNum.requiredSpecified = true;
                        }
                    }

                    b5.notice = benefit5.notice;

                    if (benefit5.receivePayment.IsNotNull())
                    {
                        b5.receivePayment = new Benefit5ApproveTypeReceivePayment();
                        b5.receivePayment.editable = true;
                        b5.receivePayment.required = true;
                        b5.receivePayment.editableSpecified = true;
                        b5.receivePayment.requiredSpecified = true;
                        b5.receivePayment.Items = benefit5.receivePayment.Items;
                        b5.receivePayment.ItemsElementName = benefit5.receivePayment.ItemsElementName;
                    }

                    // Assigned only when the item was a Benefit5ApproveType.
                    approve.Item = b5;
                }


            }

            // The returned object is new, but some leaf objects are shared with the request, so a
            // later change made through either object shows in both.
            return approve;
        }

        /// <summary>
        /// Sends a fetched message to its handler by type. needConfirm is used only for the two
        /// types that start a new exchange. An unknown type is only reported, and nothing is
        /// stored.
        /// </summary>
        public void CreateProactiveDocument(IConnection connection, SedoMessage sedoMessage, bool needConfirm, IProgressReport progress)
        {
            // The handlers catch no exceptions, so a malformed payload, a uuid that is not a GUID,
            // or a repository error propagates to the caller of this method. needConfirm reaches
            // only CreateNotice and ConfirmationRequest. In the other handlers, where the document
            // goes depends on whether a related exchange is found.
            switch (sedoMessage.messageType)
            {
                case "10":
                    CreateNotice(sedoMessage, connection, needConfirm);
                    break;
                case "11":
                    // Types 11, 14, 87 and 105 all find an existing exchange through an id inside
                    // the payload and fall back to a standalone document when none is found.
                    CreateConfirmResult(sedoMessage, connection);
                    break;
                case "14":
                    CreateError(sedoMessage, connection);
                    break;
                case "88":
                    // Type 88 is linked through the SNILS of matching workers rather than through
                    // an id in the payload.
                    MismatchInfo(sedoMessage, connection);
                    break;
                case "100":
                    // The document and transaction types are passed as arguments, so another
                    // request type could reuse this handler through a new case with different
                    // values.
                    ConfirmationRequest(sedoMessage, connection, DocumentType.confirmationRequestDocGuid, needConfirm, TransactionType.confirmationRequestReceive);
                    break;
                case "105":
                    ApproveSocialAssistResult(sedoMessage, connection);
                    break;
                case "87":
                    InsuredPersonResponse(sedoMessage, connection);
                    break;
                // An unknown type is reported as an error through progress but does not throw, and
                // nothing is stored for it.
                default: progress.ReportError(String.Format("Тип {0} не поддерживается", sedoMessage.messageType)); break;
            }
        }

        /// <summary>
        /// Each handler opens its own new unit of work, so one message's failure does not roll back
        /// others already saved.
        /// </summary>
        private void CreateError(SedoMessage sedoMessage, IConnection connection)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                // The payload is base64 text holding XML. It is decoded here for deserialization
                // and decoded again in the call below for storage, so the stored bytes are the
                // decoded payload exactly as received.
                using (var stream = new MemoryStream(Convert.FromBase64String(sedoMessage.message)))
                {
                    // A payload that is not an InvalidDataFault throws inside Deserialize, before
                    // any document or exchange is created.
                    var error = (InvalidDataFault)new XmlSerializer(typeof(InvalidDataFault)).Deserialize(stream);
                    // The related exchange is found by the inbound uuid carried in the fault
                    // payload.
                    var relatedExchange = _dalFacade.Repositories.ExchangeRepository.Query(new PribevioExchangeQueryParam() { ExchangeId = error.uuidInbound }).FirstOrDefault();

                    // The save is committed by the called method's own inner scope. The outer
                    // scope here is never committed.
                    if (relatedExchange.IsNull())
                        CreateStandaloneDocument(connection, sedoMessage.uuid, Convert.FromBase64String(sedoMessage.message), DocumentType.failDocGuid, TransactionType.failReceive);
                    else
                    CreateDefaultDocument(relatedExchange,
                        sedoMessage.uuid,
                        Convert.FromBase64String(sedoMessage.message),
                        DocumentType.failDocGuid,
                        TransactionType.failReceive
                        );
                }
            }
        }

        /// <summary>
        /// Handles read confirmations. The linked exchange comes from the uuid of the first confirm
        /// result, and the split between joining an exchange and storing a standalone document
        /// works as in CreateError.
        /// </summary>
        private void CreateConfirmResult(SedoMessage sedoMessage, IConnection connection)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                using (var stream = new MemoryStream(Convert.FromBase64String(sedoMessage.message)))
                {
                    // Deserialize reads this stream to its end. The stored content is decoded
                    // again from the base64 text, not read back from this stream.
                    var response = (ConfirmMessageReadResponseType)new XmlSerializer(typeof(ConfirmMessageReadResponseType)).Deserialize(stream);
                    // First() throws if the response carries no confirm results.
                    var confirmResult = response.confirmResults.First();
                    // Only the first result's uuid is used, so when a response confirms several
                    // messages, it is filed under the first one's exchange only.
                    var relatedExchange = _dalFacade.Repositories.ExchangeRepository.Query(new PribevioExchangeQueryParam() { ExchangeId = confirmResult.uuid }).FirstOrDefault();

                    // Null means no stored exchange has that id. The message is then kept in a new
                    // exchange of its own rather than dropped.
                    if (relatedExchange.IsNull())
                        CreateStandaloneDocument(connection, sedoMessage.uuid, Convert.FromBase64String(sedoMessage.message), DocumentType.confirmReadGuid, TransactionType.confirmationReceiveResult);
                    else
                    CreateDefaultDocument(relatedExchange,
                        sedoMessage.uuid,
                        Convert.FromBase64String(sedoMessage.message),
                        DocumentType.confirmReadGuid,
                        TransactionType.confirmationReceiveResult
                        );
                }
            }
        }

        /// <summary>
        /// Handles notices, whose payload carries an embedded file. The file is split off into a
        /// separate attachment before the rest of the XML is stored.
        /// </summary>
        private void CreateNotice(SedoMessage sedoMessage, IConnection connection, bool needConfirm)
        {
            // Unlike the reply handlers, this one builds and saves the document itself within this
            // scope and commits it, without calling the shared save helpers.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                using (var stream = new MemoryStream(Convert.FromBase64String(sedoMessage.message)))
                {
                    // The builder sets the document type, the fixed version "1.00", the connection
                    // and the local creation time; Done yields the entity filled in below.
                    var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                        .SetTypeAndVersion(DocumentType.noticeDocGuid, "1.00")
                        .ForConnection(connection)
                        .CreationDate(DateTime.Now)
                        .Done();

                    // The document identifier is the message uuid, which is what
                    // GetNewMessagesInfo compares against to skip stored messages. new Guid throws
                    // FormatException if the uuid is not a GUID.
                    document.Identifier = new Guid(sedoMessage.uuid);
                    document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();

                    // The stream has not been read yet, so Load parses the whole payload from the
                    // start.
                    var xdoc = new XmlDocument();
                    xdoc.Load(stream);

                    // The attachment element is looked up in its namespace, while content and ext
                    // are looked up by local name with no namespace. Index [0] throws if any of
                    // them is missing.
                    var attachmentNode = xdoc.GetElementsByTagName("attachment", "http://www.pribevio.ru/integration/types/commonUq/v01")[0];
                    var contentNode = xdoc.GetElementsByTagName("content")[0];
                    var extNode = xdoc.GetElementsByTagName("ext")[0].InnerXml;

                    // The attachment is built with an empty callback and given its own new
                    // identifier, separate from the document's identifier.
                    var attachment = new LANBEREL.Pribevio.DAL.Entities.AttachmentEntity(r => { });
                    attachment.Identifier = Guid.NewGuid();
                    // The attachment file name is its new GUID plus the extension text from ext,
                    // for example "<guid>.pdf" when ext holds "pdf".
                    attachment.Name = string.Format("{0}.{1}", attachment.Identifier, extNode);
                    // The file bytes are decoded from the base64 text inside content. This happens
                    // before the attachment node is removed below, so the bytes are already copied
                    // out by then.
                    attachment.Content.WriteData(Convert.FromBase64String(contentNode.InnerXml));

                    // The attachment node is removed before the XML is saved, so the stored
                    // document content holds the message without the embedded file, which is kept
                    // separately.
                    attachmentNode.ParentNode.RemoveChild(attachmentNode);
                    // Replaces the document's attachment list with a list holding only this
                    // attachment.
                    document.Attachments = new List<LANBEREL.Pribevio.DAL.Entities.IAttachment>() { attachment };

                    // The file name is the bare uuid, without the registration-number prefix and
                    // ".xml" ending that CreateDefaultDocument, CreateStandaloneDocument and
                    // MismatchInfo use.
                    document.FileName = sedoMessage.uuid;
                    // Encoding.Default is the system ANSI code page, so characters outside it are
                    // not kept in the stored bytes.
                    document.Content.WriteData(System.Text.Encoding.Default.GetBytes(xdoc.OuterXml));

                    // The notice always starts a new exchange; no related exchange is looked up
                    // for it.
                    var exchange = _exchangeFactory.CreateForDocument(document);

                    // With confirmation required, the exchange waits for a further transaction.
                    // Otherwise it is stored as already complete.
                    if (needConfirm)
                        exchange.Status = DocumentExchangeStatus.WaitTransaction;
                    else
                        exchange.Status = DocumentExchangeStatus.Sent;

                    // A new incoming exchange uses its own identifier as its ExchangeID.
                    exchange.ExchangeID = exchange.Identifier.ToString();

                    // The transaction status is set directly to Sent, because the exchange is new
                    // and the status service is not involved.
                    var transaction = exchange.AddTransaction(TransactionType.noticeReceive);
                    transaction.Direction = TransactionDirection.In;
                    transaction.Status = TransactionStatus.Sent;
                    transaction.AddDocument(document);

                    // Save and Commit come last. If any step above throws, Commit is not reached
                    // and the scope is disposed without it.
                    _dalFacade.Repositories.ExchangeRepository.Save(exchange);

                    scope.Commit();
                }
            }
        }

        /// <summary>
        /// Handles mismatch reports. They carry a SNILS rather than the id of the exchange they
        /// answer, so the related exchange is searched for through the company's workers.
        /// </summary>
        private void MismatchInfo(SedoMessage sedoMessage, IConnection connection)
        {
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                using (var stream = new MemoryStream(Convert.FromBase64String(sedoMessage.message)))
                {
                    var response = (InsuredPersonMismatchType)new XmlSerializer(typeof(InsuredPersonMismatchType)).Deserialize(stream);

                    // SNILS values are compared with dashes and spaces removed on both sides. For
                    // example, "123-456-789 01" and "12345678901" match.
                    var workersBySnils = _workersDictionary().GetWorkersShortInfo(connection.Company.InnString)
                        .Where(s => s.Snils.Replace("-", "").Replace(" ", "") == response.snils.Replace("-", "").Replace(" ", ""));

                    // The lazy SNILS filter runs here, when ToList collects the identifiers. More
                    // than one worker may match the same SNILS, and all of them are kept.
                    var workersBySnilsIdentifiers = workersBySnils.Select(t => t.Identifier).ToList();

                    // Finds the stored insured-person request documents for those workers and
                    // keeps their identifiers as strings, the form the exchange query below takes.
                    var relatedRequestDocumentsIdentifiers = _dalFacade.Repositories.DocumentRepository.Query(new PribevioDocumentQueryParam() { WorkersIdentifiers = workersBySnilsIdentifiers, Type = DocumentType.insuredPersonRequestDocGuid }).Select(t => t.Identifier.ToString()).ToList();
                    // Takes the newest exchange still waiting for a response that relates to an
                    // insured-person request for any of the matched workers.
                    var relatedExchange = _dalFacade.Repositories.ExchangeRepository.Query(new PribevioExchangeQueryParam() { ByRelatedDocumentIdentifiers = relatedRequestDocumentsIdentifiers, Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.WaitResponse }, OrderByCreationDate = OrderBy.Desc }).FirstOrDefault();


                    var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                        .SetTypeAndVersion(DocumentType.insuredPersonMismatchGuid, "1.00")
                        .ForConnection(connection)
                        .CreationDate(DateTime.Now)
                        .Done();

                    document.Identifier = new Guid(sedoMessage.uuid);
                    // For example, registration number 12345 and uuid u give the file name
                    // "12345_u.xml".
                    document.FileName = String.Format("{0}_{1}.xml", connection.RegNumber, sedoMessage.uuid);
                    // The decoded payload is stored unchanged. The deserialized response serves
                    // only the SNILS search above.
                    document.Content.WriteData(Convert.FromBase64String(sedoMessage.message));

                    // With no waiting exchange, the mismatch starts its own exchange, marked
                    // complete. Otherwise it is added to the found exchange, and the status
                    // service sets the status.
                    if (relatedExchange.IsNull())
                    {
                        // The new exchange uses its own identifier as its ExchangeID, like the
                        // other newly started exchanges.
                        relatedExchange = _exchangeFactory.CreateForDocument(document);
                        relatedExchange.ExchangeID = relatedExchange.Identifier.ToString();
                        var transaction = relatedExchange.AddTransaction(TransactionType.insuredPersonMismatchReceive);
                        transaction.Direction = TransactionDirection.In;
                        transaction.AddDocument(document);
                        relatedExchange.Status = DocumentExchangeStatus.Sent;
                    }
                    else
                    {
                        var transaction = relatedExchange.AddTransaction(TransactionType.insuredPersonMismatchReceive);
                        transaction.Direction = TransactionDirection.In;
                        transaction.AddDocument(document);
                        _statusService.UpdateStatus(relatedExchange, transaction, TransactionStatus.Sent);
                    }

                    // Whichever exchange was chosen, new or found, is saved with the added
                    // transaction and committed in this same scope.
                    _dalFacade.Repositories.ExchangeRepository.Save(relatedExchange);
                    scope.Commit();
                }
            }
        }

        /// <summary>
        /// Handles insured-person responses. The exchange is found by comparing responseOn with
        /// stored ExchangeID values, and the rest follows CreateError.
        /// </summary>
        private void InsuredPersonResponse(SedoMessage sedoMessage, IConnection connection)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                using (var stream = new MemoryStream(Convert.FromBase64String(sedoMessage.message)))
                {
                    var response = (insuredPersonResponse)new XmlSerializer(typeof(insuredPersonResponse)).Deserialize(stream);
                    var relatedExchange = _dalFacade.Repositories.ExchangeRepository.Query(new PribevioExchangeQueryParam() { ExchangeId = response.responseOn }).FirstOrDefault();

                    if (relatedExchange.IsNull())
                        CreateStandaloneDocument(connection, sedoMessage.uuid, Convert.FromBase64String(sedoMessage.message), DocumentType.insuredPersonResponseGuid, TransactionType.insuredPersonResponseReceive);
                    else
                    CreateDefaultDocument(relatedExchange,
                        sedoMessage.uuid,
                        Convert.FromBase64String(sedoMessage.message),
                        DocumentType.insuredPersonResponseGuid,
                        TransactionType.insuredPersonResponseReceive
                        );
                }
            }
        }

        /// <summary>
        /// Handles approval results in the same way as insured-person responses, linking through
        /// responseOn.
        /// </summary>
        private void ApproveSocialAssistResult(SedoMessage sedoMessage, IConnection connection)
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                using (var stream = new MemoryStream(Convert.FromBase64String(sedoMessage.message)))
                {
                    var response = (approveSocialAssistResult)new XmlSerializer(typeof(approveSocialAssistResult)).Deserialize(stream);
                    var relatedExchange = _dalFacade.Repositories.ExchangeRepository.Query(new PribevioExchangeQueryParam() { ExchangeId = response.responseOn }).FirstOrDefault();

                    if (relatedExchange.IsNull())
                        CreateStandaloneDocument(connection, sedoMessage.uuid, Convert.FromBase64String(sedoMessage.message), DocumentType.approveSocialAssistResultGuid, TransactionType.approveSocialAssistResultReceive);
                    else
                    CreateDefaultDocument(relatedExchange,
                        sedoMessage.uuid,
                        Convert.FromBase64String(sedoMessage.message),
                        DocumentType.approveSocialAssistResultGuid,
                        TransactionType.approveSocialAssistResultReceive
                        );
                }
            }
        }

        /// <summary>
        /// Handles confirmation requests. It starts a new exchange with the received request as its
        /// first document, and no related exchange is looked up.
        /// </summary>
        private void ConfirmationRequest(SedoMessage sedoMessage, IConnection connection, DocumentType docType, bool needConfirm, TransactionType type)
        {
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                using (var stream = new MemoryStream(Convert.FromBase64String(sedoMessage.message)))
                {
                    var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                        .SetTypeAndVersion(docType, "1.00")
                        .ForConnection(connection)
                        .CreationDate(DateTime.Now)
                        .Done();

                    // Identifier is the message uuid, so once this scope commits,
                    // GetNewMessagesInfo leaves this message out on later runs.
                    document.Identifier = new Guid(sedoMessage.uuid);
                    document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
                    document.FileName = sedoMessage.uuid;
                    // The stream is still at position 0, so the full decoded payload is stored
                    // unchanged.
                    document.Content.WriteData(stream.ReadAllBytes());

                    var exchange = _exchangeFactory.CreateForDocument(document);

                    // Same status rule as CreateNotice: WaitTransaction when needConfirm is true,
                    // otherwise Sent.
                    if (needConfirm)
                        exchange.Status = DocumentExchangeStatus.WaitTransaction;
                    else
                        exchange.Status = DocumentExchangeStatus.Sent;

                    exchange.ExchangeID = exchange.Identifier.ToString();

                    // The transaction type is the caller's argument; the only call in
                    // CreateProactiveDocument passes confirmationRequestReceive.
                    var transaction = exchange.AddTransaction(type);
                    transaction.Direction = TransactionDirection.In;
                    transaction.Status = TransactionStatus.Sent;
                    transaction.AddDocument(document);

                    _dalFacade.Repositories.ExchangeRepository.Save(exchange);

                    scope.Commit();
                }
            }
        }

        /// <summary>
        /// Adds an incoming document to an existing exchange. The document identifier is the
        /// message uuid, and the file name is "&lt;regNumber&gt;_&lt;uuid&gt;.xml". The exchange's
        /// connection is used for both the document and the file name.
        /// </summary>
        private void CreateDefaultDocument(IDocumentExchange exchange, string sedoIdentifier, byte[] content, DocumentType documentType, TransactionType transactionType)
        {
            // Called from inside a handler's own RequiresNew scope, this opens a further
            // RequiresNew scope and commits it itself, so the save does not wait on the outer
            // scope.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                   .SetTypeAndVersion(documentType, "1.00")
                   .ForConnection(exchange.Connection)
                   .CreationDate(DateTime.Now)
                   .Done();

                document.Identifier = new Guid(sedoIdentifier);
                document.FileName = String.Format("{0}_{1}.xml", exchange.Connection.RegNumber, sedoIdentifier);
                document.Content.WriteData(content);

                // The transaction is added to the loaded exchange, so the exchange gains one more
                // inbound transaction for each reply filed under it.
                var transaction = exchange.AddTransaction(transactionType);
                transaction.Direction = TransactionDirection.In;
                transaction.AddDocument(document);

                // Status changes go through the status service instead of a direct assignment, so
                // the exchange status follows the new transaction.
                _statusService.UpdateStatus(exchange, transaction, TransactionStatus.Sent);
                _dalFacade.Repositories.ExchangeRepository.Save(exchange);

                scope.Commit();
            }
        }

        /// <summary>
        /// Stores an incoming document in its own new exchange, marked complete, when no related
        /// exchange is stored locally.
        /// </summary>
        private void CreateStandaloneDocument(IConnection connection, string sedoIdentifier, byte[] content, DocumentType documentType, TransactionType transactionType)
        {
            // Like CreateDefaultDocument, this runs in its own RequiresNew scope and commits it
            // before returning.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                   .SetTypeAndVersion(documentType, "1.00")
                   .ForConnection(connection)
                   .CreationDate(DateTime.Now)
                   .Done();

                document.Identifier = new Guid(sedoIdentifier);
                document.FileName = String.Format("{0}_{1}.xml", connection.RegNumber, sedoIdentifier);
                document.Content.WriteData(content);

                // The new exchange uses its own identifier as its ExchangeID, as the other new
                // exchanges do.
                var exchange = _exchangeFactory.CreateForDocument(document);
                exchange.ExchangeID = exchange.Identifier.ToString();
                var transaction = exchange.AddTransaction(transactionType);
                transaction.Direction = TransactionDirection.In;
                // The transaction and, below, the exchange are both set to Sent directly, so the
                // standalone exchange is stored as complete without going through the status
                // service.
                transaction.Status = TransactionStatus.Sent;
                transaction.AddDocument(document);
                exchange.Status = DocumentExchangeStatus.Sent;

                _dalFacade.Repositories.ExchangeRepository.Save(exchange);

                scope.Commit();
            }
        }
        #endregion
    }
}
