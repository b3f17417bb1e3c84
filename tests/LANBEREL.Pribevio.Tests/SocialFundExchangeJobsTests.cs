/*
 * Runs each job from an activities set built by Set, which shares one set of mocks between the
 * sheet service, the message service and the set. The SOAP sender is set up per test for the SOAP
 * actions it should answer, and Reply wraps a serialized response body in an envelope for it.
 * Sheets come from SheetWith, or are captured by NewSheetsSaved as the job saves them. After each
 * run the test reads the stored entities, the state left on the exchange and transaction mocks, or
 * the progress reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using GostCryptography.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Builders.Implementations;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities.DisabiltySheet;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Factories;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Activities;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.IO;
using Moq;
using TORDALOR.Utility.SOAP;
using Xunit;
using Sedo = LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using Eln1 = LANBEREL.Pribevio.DocumentObjectMode.ELN;
using Eln2 = LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// The sick-leave sheet and message jobs started from the activities set that the module
    /// registers: the sheet and message services, the exporters and the workers binding are the
    /// program's own, the fund's web services answer through the SOAP sender and the GOST crypto
    /// (a provider we lack) passes the envelope through; the store stays behind its interfaces.
    /// </summary>
    public class SocialFundExchangeJobsTests
    {
        /// <summary>
        /// A certificate from TestCertificates.Rsa, used as the company's CEO certificate and
        /// shared by every test in the class.
        /// </summary>
        private static readonly X509Certificate2 Ceo = TestCertificates.Rsa("CN=Иванов Иван Иванович");

        private readonly Mock<IPribevioDalFacade> _dal = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IPribevioUoWService> _uow = new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// The SOAP sender has no DefaultValue.Mock, so an action without a setup gets null; each
        /// test sets up exactly the actions it expects.
        /// </summary>
        private readonly Mock<ISOAPWebRequestService> _fund = new Mock<ISOAPWebRequestService>();
        private readonly Mock<IGostCryptoService> _gost = new Mock<IGostCryptoService>();
        /// <summary>
        /// Recursive, so CertLocator returns a mock that the constructor can configure.
        /// </summary>
        private readonly Mock<ICryptoService> _crypto = new Mock<ICryptoService> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IFileService> _files = new Mock<IFileService>();
        private readonly Mock<IWorkersDictionary> _workers = new Mock<IWorkersDictionary>();
        private readonly Mock<IProgressReport> _progress = new Mock<IProgressReport>();
        /// <summary>
        /// Settings return a default value for every key unless a test sets one up.
        /// </summary>
        private readonly Mock<IPribevioSettingsService> _settings = new Mock<IPribevioSettingsService>();
        private readonly Mock<IDocumentExchangesFactory> _exchanges = new Mock<IDocumentExchangesFactory>();
        private readonly ICompany _company;
        private readonly IConnection _connection;

        public SocialFundExchangeJobsTests()
        {
            // The saved sheet's employer comes from the company's short name, and the workers
            // dictionary is read by the company's INN.
            _company = Mock.Of<ICompany>(c => c.CeoCertificate == Ceo && c.CompanyShortName == "ООО Ромашка" && c.InnString == "7701000001" && c.Codes == Mock.Of<ICodesCompany>());
            _connection = Mock.Of<IConnection>(c => c.Company == _company && c.RegNumber == "7701000001" && c.Identifier == Guid.NewGuid());
            // Signing, encrypting and decrypting all return the document they receive, so requests
            // reach the SOAP mock unchanged and replies are read exactly as Reply built them.
            _gost.Setup(g => g.SignSoap(It.IsAny<XmlDocument>(), It.IsAny<SignerInfo[]>(), It.IsAny<string>())).Returns((XmlDocument d, SignerInfo[] s, string id) => d);
            _gost.Setup(g => g.CryptSoap(It.IsAny<XmlDocument>(), It.IsAny<X509Certificate2>(), It.IsAny<X509Certificate2>(), It.IsAny<ICryptStrategy>()))
                .Returns((XmlDocument d, X509Certificate2 a, X509Certificate2 b, ICryptStrategy c) => d);
            _gost.Setup(g => g.DecryptSoap(It.IsAny<XmlDocument>())).Returns((XmlDocument d) => d);
            // Every address-book lookup finds a certificate, so encryption has a recipient for
            // whatever thumbprint the settings give.
            Mock.Get(_crypto.Object.CertLocator).Setup(l => l.FindAddressBookCert(It.IsAny<string>())).Returns(TestCertificates.Rsa("CN=ФСС"));
            // An empty workers list makes every worker named in the sheets unknown until a test
            // changes this setup.
            _workers.Setup(w => w.GetWorkersShortInfo(It.IsAny<string>())).Returns(new IShortWorkerInfo[0]);
        }

        /// <summary>The module's activities set, with the program's sheet and message services and factories.</summary>
        private PribevioActivitiesSet Set()
        {
            // The same mocks go into both services and the set, so a test's setup on _fund or _dal
            // takes effect whichever service the job uses.
            var sheets = new DisabiltySheetService(_gost.Object, _fund.Object, new SOAPFactory(), _settings.Object, new Mock<Microsoft.Practices.Prism.Logging.ILoggerFacade>().Object,
                new Mock<ICryptStrategyFactory>().Object, new Mock<LogicLayer.Update.IUpdateClientFactory> { DefaultValue = DefaultValue.Mock }.Object, _crypto.Object,
                _dal.Object, _uow.Object, _files.Object, new Mock<LANBEREL.Repository.IVariableResources>().Object);
            var messages = new ProactiveService(_gost.Object, _fund.Object, new SOAPFactory(), _settings.Object, _dal.Object, _uow.Object,
                new Mock<Microsoft.Practices.Prism.Logging.ILoggerFacade>().Object, () => _workers.Object, _exchanges.Object,
                new Mock<LogicLayer.Entities.DocumentExchange.IExchangeStatusService>().Object, new Mock<ICryptStrategyFactory>().Object,
                new Mock<LogicLayer.Update.IUpdateClientFactory> { DefaultValue = DefaultValue.Mock }.Object, new Mock<LANBEREL.Repository.IVariableResources>().Object,
                new Mock<LANBEREL.Utility.Services.IWindowsIdentifyService>().Object, _crypto.Object);
            // The workers dictionary is passed as a factory that returns the same mock on every
            // call, so calls made through it can be verified.
            return PribevioActivities.With(_dal.Object, _uow.Object, _files.Object, sheets, messages, _settings.Object, _fund.Object, _gost.Object, new SOAPFactory(), new DisabiltySheetInfoFactory(),
                new DisabiltySheetExportFactory(null), (Func<IWorkersDictionary>)(() => _workers.Object));
        }

        /// <summary>The fund's answer: an encrypted envelope (its certificate element) around the body.</summary>
        private static XmlDocument Reply<T>(T body)
        {
            var sb = new StringBuilder();
            // The XML declaration is left out because the body is pasted into the envelope string
            // below, and a declaration in the middle of a document is not valid XML.
            using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, body);
            }
            var reply = new XmlDocument();
            reply.LoadXml("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header><X509Certificate/></s:Header><s:Body>" + sb + "</s:Body></s:Envelope>");
            return reply;
        }

        private static Eln2.ResponseRow Row(string number, string snils)
        {
            // treatDt2Specified tells XmlSerializer to write the end of the treatment period;
            // without it the end date is left out of the XML.
            return new Eln2.ResponseRow
            {
                lnCode = number, snils = snils, innPerson = "500100732259", surname = "Петров", name = "Пётр", lnState = "030",
                emplRegNo = "7701000001", lnDate = new DateTime(2024, 2, 1),
                treatPeriods = new[] { new Eln2.TreatFullPeriod { treatPeriod = new Eln2.TreatPeriod { treatDt1 = new DateTime(2024, 2, 1), treatDt2 = new DateTime(2024, 2, 9), treatDt2Specified = true } } }
            };
        }

        private DisabiltySheetEntity SheetWith(Eln2.ResponseRow row, DisabiltySheetState state)
        {
            // The row is serialized straight into the entity's content, which leaves the stream at
            // its end; readers reset Position first.
            var sheet = new DisabiltySheetEntity { Version = "2.00", Number = row.lnCode, State = state, Connection = _connection };
            new XmlSerializer(typeof(Eln2.ResponseRow)).Serialize(sheet.Content, row);
            return sheet;
        }

        private List<IDisabiltySheet> NewSheetsSaved()
        {
            var saved = new List<IDisabiltySheet>();
            var repository = Mock.Get(_dal.Object.Repositories.DisabiltySheetRepository);
            // Each CreateNew gives a builder over a fresh entity, and each Save adds the entity to
            // the returned list, so a test sees exactly what the job saved and in which order.
            repository.Setup(r => r.CreateNew()).Returns(() => new DisabiltySheetBuilder(new DisabiltySheetEntity()));
            repository.Setup(r => r.Save(It.IsAny<IDisabiltySheet>())).Callback<IDisabiltySheet>(saved.Add);
            return saved;
        }

        [Fact]
        public void SheetRequest_SavesTheSheetTheFundReturns_WithTheEmployerOfTheConnection()
        {
            var saved = NewSheetsSaved();
            // Only the getPrivateLNData action gets this reply: status 1 and one row whose state
            // code the test expects to become Closed and whose treatment period supplies the end
            // date.
            _fund.Setup(f => f.SendSoapRequest(It.IsAny<XmlDocument>(), It.IsAny<string>(), "http://www.pribevio.ru/integration/ws/eln/ins/getPrivateLNData/v01"))
                .Returns(Reply(new Eln2.GetPrivateLNDataResponse
                {
                    fileOperationsLnUserGetPrivateLNDataOut = new Eln2.FileOperationsLnUserGetLNDataOut
                    {
                        status = 1, data = new Eln2.Data { outRowset = new Eln2.OutRowset { responseRow = Row("900000000001", "12345678901") } }
                    }
                }));

            // The SNILS is passed with hyphens and a space, while the fund's row holds it as
            // digits only.
            Set().GetRequestDisabiltySheetActivity(_connection, "123-456-789 01", "900000000001").Run(_progress.Object);

            var sheet = Assert.Single(saved);
            Assert.Equal("900000000001", sheet.Number);
            Assert.Equal(DisabiltySheetState.Closed, sheet.State);
            Assert.Equal(new DateTime(2024, 2, 9), sheet.EndDate);
            Assert.Same(_connection, sheet.Connection);
            sheet.Content.Position = 0;
            // The fund's row has no employer, so the saved content must have the company's short
            // name written into it.
            Assert.Equal("ООО Ромашка", ((Eln2.ResponseRow)new XmlSerializer(typeof(Eln2.ResponseRow)).Deserialize(sheet.Content)).employer);
        }

        [Fact]
        public void SheetImport_SavesTheFullRowsOfTheFile_AndReportsARowWithoutSnils()
        {
            var saved = NewSheetsSaved();
            // Connections are looked up by the registration number found in the file's rows.
            Mock.Get(_dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.Is<PribevioConnectionQueryParam>(q => q.RegNumber == "7701000001"))).Returns(new[] { _connection });
            var serializer = new XmlSerializer(typeof(Eln2.ResponseRow));
            var file = new StringBuilder("<file>");
            // Each row is written by its own XmlWriter into one StringBuilder, which gives several
            // declaration-free rows inside one file root.
            foreach (var row in new[] { Row("900000000001", "12345678901"), Row("900000000002", null) })
            {
                using (var writer = XmlWriter.Create(file, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    serializer.Serialize(writer, row);
                }
            }
            _files.Setup(f => f.OpenFile("sheets.xml", false)).Returns(new MemoryStream(Encoding.UTF8.GetBytes(file + "</file>")));

            // The first row is complete and is saved as it stands. The second lacks a SNILS and is
            // reported as an error. Nothing is sent to the fund.
            Set().GetImportDisabiltySheetActivity(new[] { "sheets.xml" }, c => null, q => true).Run(_progress.Object);

            Assert.Equal("900000000001", Assert.Single(saved).Number);
            _progress.Verify(p => p.ReportError("Отсутствует СНИЛС"), Times.Once());
            _fund.Verify(f => f.SendSoapRequest(It.IsAny<XmlDocument>(), It.IsAny<string>(), It.IsAny<string>()), Times.Never());
        }

        [Fact]
        public void SheetExport_WritesTheReloadedSheetsOfOneConnection_AndRefusesSheetsOfTwo()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            // A version 1.00 sheet holds the older ROW format, and the export wraps it in an Eln1
            // envelope.
            var sheet = new DisabiltySheetEntity { Version = "1.00", Number = "900000000001", Connection = _connection };
            new XmlSerializer(typeof(Eln1.ROW)).Serialize(sheet.Content, new Eln1.ROW { LN_CODE = "900000000001", SNILS = "12345678901" });
            // This sheet's connection has a different identifier, and that is what makes the pair
            // mixed.
            var other = new DisabiltySheetEntity { Version = "1.00", Number = "900000000002", Connection = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid()) };
            Mock.Get(_dal.Object.Repositories.DisabiltySheetRepository)
                .Setup(r => r.Reload(It.IsAny<IDisabiltySheet>(), It.IsAny<LANBEREL.UnitOfWork.IInclude<IDisabiltySheet>[]>())).Returns((IDisabiltySheet s, LANBEREL.UnitOfWork.IInclude<IDisabiltySheet>[] i) => s);
            try
            {
                Set().GetExportDisabiltySheetActivity(new[] { sheet }, path).Run(_progress.Object);
                // The mixed export throws before writing, so nothing exists at the second path;
                // its message is checked below.
                var mixed = Assert.Throws<Exception>(() => Set().GetExportDisabiltySheetActivity(new[] { sheet, other }, path + "2").Run(_progress.Object));

                var envelope = (Eln1.Envelope)new XmlSerializer(typeof(Eln1.Envelope)).Deserialize(new StringReader(File.ReadAllText(path)));
                var output = envelope.Body.getLNDataResponse.FileOperationsLnUserGetPrivateLNDataOut;
                // REQUEST_ID is the output file's name without its extension.
                Assert.Equal(Path.GetFileNameWithoutExtension(path), output.REQUEST_ID);
                Assert.Equal("900000000001", Assert.Single(output.DATA.OUT_ROWSET).LN_CODE);
                Assert.Equal("Нельзя экспортировать ЭЛН для разных подключений.", mixed.Message);
                Assert.False(File.Exists(path + "2"));
            }
            finally
            {
                // The temporary file is removed even when an assertion fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void SheetSend_AddsTheUnknownWorker_ThenStoresTheStateTheFundGives()
        {
            var sheet = SheetWith(Row("900000000001", "12345678901"), DisabiltySheetState.Draft);
            // The send reply gives the sheet state code 060. The test expects that code stored in
            // the sheet's content and the entity's state set to Filled.
            _fund.Setup(f => f.SendSoapRequest(It.IsAny<XmlDocument>(), It.IsAny<string>(), "http://www.pribevio.ru/integration/ws/eln/ins/prParseReestrFile/v01"))
                .Returns(Reply(new Eln2.PrParseReestrFileResponse
                {
                    wsResult = new Eln2.WsResult { status = 1, info = new Eln2.Info { infoRowset = new[] { new Eln2.InfoInfoRow { lnCode = "900000000001", lnState = "060" } } } }
                }));

            Set().GetSendDisabiltySheetsActivity(new[] { sheet }).Run(_progress.Object);

            // The sheet's SNILS is not in the empty workers list, so a worker is added with the
            // row's SNILS and surname under the connection's company.
            _workers.Verify(w => w.AddNewWorker(It.Is<IWorkerInfo>(i => i.SNILS == "12345678901" && i.LastName == "Петров"), _company), Times.Once());
            Assert.Equal(DisabiltySheetState.Filled, sheet.State);
            sheet.Content.Position = 0;
            Assert.Equal("060", ((Eln2.ResponseRow)new XmlSerializer(typeof(Eln2.ResponseRow)).Deserialize(sheet.Content)).lnState);
            Mock.Get(_dal.Object.Repositories.DisabiltySheetRepository).Verify(r => r.Save(sheet), Times.Once());
            // The progress text counts the sheets the fund accepted, one here.
            _progress.Verify(p => p.ReportProgress("Успешно отправленых ЭЛН: 1"));
        }

        [Fact]
        public void WorkersImport_OfTwoSheetsOfOneUnknownWorker_AddsTheWorkerOnce()
        {
            var stored = new List<IShortWorkerInfo>();
            // The lambda returns a fresh array of the current list on every call, so a worker
            // added while the first sheet is handled is visible to the second.
            _workers.Setup(w => w.GetWorkersShortInfo(_company.InnString)).Returns(() => stored.ToArray());
            // The callback records the new worker's SNILS and INN. Both sheets carry the same
            // SNILS, so the second sheet finds the worker that the first one added.
            _workers.Setup(w => w.AddNewWorker(It.IsAny<IWorkerInfo>(), _company)).Returns(Guid.NewGuid())
                .Callback<IWorkerInfo, ICompany>((i, c) => stored.Add(new ShortWorkerInfo { Snils = i.SNILS, Inn = i.INN }));

            Set().GetDisabiltySheetImportOfWorkersActivity(new[] { SheetWith(Row("900000000001", "12345678901"), DisabiltySheetState.Filled), SheetWith(Row("900000000002", "12345678901"), DisabiltySheetState.Filled) })
                .Run(_progress.Object);

            _workers.Verify(w => w.AddNewWorker(It.IsAny<IWorkerInfo>(), _company), Times.Once());
        }

        [Fact]
        public void SheetSend_RejectedByTheFund_KeepsTheFundsErrorsOnTheSheet()
        {
            var sheet = SheetWith(Row("900000000001", "12345678901"), DisabiltySheetState.Draft);
            // Every action gets this rejecting reply: status 0 and one error with a code and a
            // message for the sheet's number.
            _fund.Setup(f => f.SendSoapRequest(It.IsAny<XmlDocument>(), It.IsAny<string>(), It.IsAny<string>()))
                .Returns(Reply(new Eln2.PrParseReestrFileResponse
                {
                    wsResult = new Eln2.WsResult
                    {
                        status = 0,
                        info = new Eln2.Info { infoRowset = new[] { new Eln2.InfoInfoRow { lnCode = "900000000001", errors = new[] { new Eln2.InfoInfoRowError { errCode = "20", errMess = "СНИЛС не зарегистрирован" } } } } }
                    }
                }));

            Set().GetSendDisabiltySheetsActivity(new[] { sheet }).Run(_progress.Object);

            // The sheet's error text joins the code and the message with a colon and a space, and
            // the progress error puts the send-failure text before it.
            Assert.Equal("20: СНИЛС не зарегистрирован", sheet.ErrorText);
            _progress.Verify(p => p.ReportError("Ошибка отправки ЭЛН: 20: СНИЛС не зарегистрирован"), Times.Once());
        }

        [Fact]
        public void MessagesGet_StoresTheFundsNoticeWithItsAttachment_InAnExchangeAwaitingConfirmation()
        {
            var uuid = Guid.NewGuid();
            // The connection is returned only for a query that asks for connections able to make
            // SEDO requests and to exchange mail.
            Mock.Get(_dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.Is<PribevioConnectionQueryParam>(q => q.CanSedoRequest == true && q.CanExchangeMail == true))).Returns(new[] { _connection });
            Mock.Get(_dal.Object.Repositories.DocumentRepository).Setup(r => r.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false)));
            // The count reply lists one message with this uuid that needs confirmation, and the
            // GetMessage reply then carries that message's base64-encoded notice.
            _fund.Setup(f => f.SendSoapRequest(It.IsAny<XmlDocument>(), It.IsAny<string>(), "http://www.pribevio.ru/integration/ws/gateway/sedo/GetCountMessages/v01"))
                .Returns(Reply(new Sedo.MessageListResponseType { Items = new object[] { new Sedo.MessageList { messageCount = 1, messageList = new[] { new Sedo.MessageInfo { uuid = uuid.ToString(), messageType = "10", needConfirm = true } } } } }));
            // The notice holds text plus a pdf attachment in the common namespace. The stored
            // document keeps the text, and the attachment becomes a separate file.
            var notice = "<notice xmlns:c=\"http://www.pribevio.ru/integration/types/commonUq/v01\"><text>Извещение</text><c:attachment><content>" + Convert.ToBase64String(Encoding.UTF8.GetBytes("скан")) + "</content><ext>pdf</ext></c:attachment></notice>";
            _fund.Setup(f => f.SendSoapRequest(It.IsAny<XmlDocument>(), It.IsAny<string>(), "http://www.pribevio.ru/integration/ws/gateway/sedo/GetMessage/v01"))
                .Returns(Reply(new Sedo.SedoMessageResponseType { Items = new object[] { new Sedo.SedoMessage { uuid = uuid.ToString(), messageType = "10", message = Convert.ToBase64String(Encoding.UTF8.GetBytes(notice)) } } }));
            // SetupAllProperties lets the exchange and transaction mocks keep the values the job
            // assigns, which the assertions then read.
            var exchange = new Mock<IDocumentExchange>().SetupAllProperties();
            var transaction = new Mock<ITransaction>().SetupAllProperties();
            IDocument stored = null;
            _exchanges.Setup(f => f.CreateForDocument(It.IsAny<IDocument>())).Returns(exchange.Object);
            // Only a noticeReceive transaction returns the transaction mock whose AddDocument
            // captures the stored document.
            exchange.Setup(e => e.AddTransaction(TransactionType.noticeReceive)).Returns(transaction.Object);
            transaction.Setup(t => t.AddDocument(It.IsAny<IDocument>())).Callback<IDocument>(d => stored = d);

            Set().GetRequestSedoMessagesActivity().Run(_progress.Object);

            Mock.Get(_dal.Object.Repositories.ExchangeRepository).Verify(r => r.Save(exchange.Object), Times.Once());
            Assert.Equal(DocumentExchangeStatus.WaitTransaction, exchange.Object.Status);
            Assert.Equal(TransactionDirection.In, transaction.Object.Direction);
            Assert.Equal(uuid, stored.Identifier);
            Assert.Equal(DocumentType.noticeDocGuid, stored.Type);
            Assert.EndsWith(".pdf", Assert.Single(stored.Attachments).Name);
            stored.Content.Position = 0;
            var content = new StreamReader(stored.Content).ReadToEnd();
            Assert.Contains("Извещение", content);
            Assert.DoesNotContain("attachment", content);
        }

        [Fact]
        public void MessageReadConfirmation_IsStoredInTheNoticesExchange_UnderTheUuidTheFundGives()
        {
            var server = TestCertificates.Rsa("CN=ФСС СЭДО");
            // The service-certificate thumbprint setting points to the server certificate, which
            // is placed in the current user's address book below.
            _settings.Setup(s => s.GetSetting<string>("pribevio:PribevioElnServiceCertificateThumbprint")).Returns(server.Thumbprint);
            Mock.Get(_dal.Object.Repositories.DocumentRepository).Setup(r => r.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false)));
            var notice = new DocumentEntity(false) { Identifier = Guid.NewGuid() };
            var exchange = new Mock<IDocumentExchange>();
            // An exchange with no transactions yet, found by querying with the notice as its
            // related document.
            exchange.SetupGet(e => e.Transactions).Returns(new ITransaction[0]);
            var transaction = new Mock<ITransaction>().SetupAllProperties();
            IDocument stored = null;
            exchange.Setup(e => e.AddTransaction(TransactionType.ConfirmMessageRead)).Returns(transaction.Object);
            transaction.Setup(t => t.AddDocument(It.IsAny<IDocument>())).Callback<IDocument>(d => stored = d);
            Mock.Get(_dal.Object.Repositories.ExchangeRepository).Setup(r => r.Query(It.Is<PribevioExchangeQueryParam>(q => q.ByRelatedDocument == notice))).Returns(new[] { exchange.Object });
            var answer = Guid.NewGuid();
            _fund.Setup(f => f.SendSoapRequest(It.IsAny<XmlDocument>(), It.IsAny<string>(), "http://www.pribevio.ru/integration/ws/gateway/sedo/PutMessage/v01"))
                .Returns(Reply(new Sedo.SedoUuidResponseType { Items = new object[] { new Sedo.SedoUuid { uuid = answer.ToString() } } }));

            // The certificate is added to the real current-user address book for the run and
            // removed in finally, so the store is left as it was even if the job throws.
            var store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(server);
            try
            {
                Set().GetSendConfirmMessageReadActivity(_connection, notice).Run(_progress.Object);
            }
            finally
            {
                store.Remove(server);
                store.Close();
            }

            // The confirmation document takes the uuid that the PutMessage reply returns, and its
            // content names the notice it confirms.
            Assert.Equal(answer, stored.Identifier);
            Assert.Equal(DocumentType.ConfirmMessageReadRequest, stored.Type);
            stored.Content.Position = 0;
            Assert.Contains(notice.Identifier.ToString(), new StreamReader(stored.Content).ReadToEnd());
            // The transaction is left awaiting the fund's confirmation of save.
            Assert.Equal(TransactionStatus.AwaitConfirmationOfSave, transaction.Object.Status);
            Mock.Get(_dal.Object.Repositories.ExchangeRepository).Verify(r => r.Save(exchange.Object), Times.Once());
        }
    }
}
