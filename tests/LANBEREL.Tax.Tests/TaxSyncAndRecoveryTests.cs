/*
 * Drives two flows against Moq doubles. The first is a receive pass of the sync service, whose WCF
 * client is wired to a mocked service contract through its channel field. The second is the
 * recovery activity that turns stored updates of demands back into demands. Each test arranges the
 * repository answers the code will ask for, runs the flow once with a cancel check that always
 * says no, and then inspects the entities the mocks handed out, because the code changes them in
 * place. xUnit builds a new instance for each test, so the mocks in the fields start clean every
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Synchronization;
using LANBEREL.TaxSyncServiceProxy.TaxSyncService;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using TORDALOR.Utility.Misc;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// Receiving from the sync server the new transactions of exchanges already stored, and the
    /// start-up conversion of stored demands back from updates; the DAL is mocked, the sync server
    /// is a fake behind the generated client.
    /// </summary>
    public class TaxSyncAndRecoveryTests
    {
        private readonly Mock<IDocumentRepository> _documents = new Mock<IDocumentRepository>();
        /// <summary>
        /// DefaultValue.Mock makes every unset member return another mock rather than null. This is
        /// what lets the constructor set up the chained Repositories.DocumentRepository path in one
        /// expression.
        /// </summary>
        private readonly Mock<ITaxDalFacade> _dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<ITaxUoWService> _uow = new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock };

        public TaxSyncAndRecoveryTests()
        {
            // Every path that reaches documents through the facade's repository set gets this one
            // mock, so its setups and verifications see all of those calls.
            _dal.Setup(d => d.Repositories.DocumentRepository).Returns(_documents.Object);
        }

        [Fact]
        public void NewTransactionOfAStoredExchange_IsReceivedAndTheExchangeUpdatedFromTheServer()
        {
            var service = new Mock<ITaxSyncWCFService>();
            var company = new Mock<ICompany>();
            company.Setup(c => c.SyncIdentifier).Returns("sync-1");
            company.Setup(c => c.CeoCertificate).Returns(TestCertificates.Rsa("CEO"));
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            connection.Setup(c => c.Company).Returns(company.Object);
            // SetupProperty keeps whatever value is assigned, so the value the client writes back
            // can be read in the last assertion. The start value of 6 is why the server is
            // expected to be asked from 7.
            connection.SetupProperty(c => c.LastSyncTransactionNumber, 6);
            // These are the handshake answers: challenge bytes to sign, a client version judged
            // correct, and an existing account for sync-1, the company's SyncIdentifier.
            service.Setup(s => s.BeginAutheticate(It.IsAny<byte[]>())).Returns(new AuthenticationData { Random = new byte[] { 1, 2, 3 } });
            service.Setup(s => s.CheckCriticalClientVersion(It.IsAny<string>())).Returns(new CheckVersionResult { ClientVersionIsCorrect = true });
            service.Setup(s => s.IsSyncAccountConnectionExist("sync-1")).Returns(true);

            // Stored: the exchange with its transaction still waiting to be sent.
            var exchangeId = Guid.NewGuid();
            // The server's DTO below carries the same Identifier, so the received transaction
            // refers to this stored one inside the exchange's RelatedDocuments.
            var transaction = new DocumentEntity(false, null) { Identifier = Guid.NewGuid(), ContentType = DocumentContentType.Explanation, Direction = Direction.Outgoing, IsWaiting = true };
            var exchange = new DocumentEntity(false, null) { Identifier = exchangeId, RelatedDocuments = new IDocument[] { transaction } };
            // Every query, whatever its parameters, answers with the stored exchange.
            _documents.Setup(r => r.Query(It.IsAny<TaxDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>())).Returns(new IDocument[] { exchange });

            // The server: transaction 7 of that exchange, still waiting there too.
            var transactionDto = new DocumentDTO { Identifier = transaction.Identifier.ToString(), ContentType = DocumentContentType.Explanation, Direction = Direction.Outgoing, IsWaiting = true, SerialNumber = 7 };
            // Only the start number 7 is set up, one past the stored last number. The dictionary
            // maps each received transaction to the identifier of its exchange.
            service.Setup(s => s.GetSeveralTransactionsFor("sync-1", 7, It.IsAny<int>()))
                .Returns(new Dictionary<DocumentDTO, string> { { transactionDto, exchangeId.ToString() } });
            var exchangeDto = new DocumentDTO { Identifier = exchangeId.ToString(), SerialNumber = 3, InitialDocumentIdentifier = "initial-1" };
            // Only a batch naming the stored exchange gets its DTO; any other batch gets an empty
            // array. The DTO's InitialDocumentIdentifier is the value expected on the stored
            // entity afterwards.
            service.Setup(s => s.GetExchangesBy(It.IsAny<string[]>()))
                .Returns<string[]>(ids => ids.Contains(exchangeId.ToString()) ? new[] { exchangeDto } : new DocumentDTO[0]);

            var progress = new Mock<IProgressReport>();
            Sync(service).ReceiveReporting(connection.Object, progress.Object, () => false);

            // An error reported through progress would mean the pass failed part-way, so none is
            // allowed.
            progress.Verify(p => p.ReportError(It.IsAny<string>()), Times.Never());
            _documents.Verify(r => r.Save(exchange));
            Assert.Equal("initial-1", exchange.InitialDocumentIdentifier);
            // 7 is the SerialNumber of the received transaction, taken over as the new last
            // number.
            Assert.Equal(7, connection.Object.LastSyncTransactionNumber);
        }

        /// <summary>
        /// Builds the chain sync service → client factory → WCFSyncClient → proxy helper →
        /// generated client → mocked contract. It uses a real Prism EventAggregator and mocks for
        /// settings, logger, statistics and history.
        /// </summary>
        private TaxSyncService Sync(Mock<ITaxSyncWCFService> service)
        {
            // GetUninitializedObject runs no constructor, so no endpoint configuration is read.
            // The non-public inner_channel field is then set to the mock, which
            // As<IClientChannel>() makes implement the channel interface as well as the contract.
            var client = (TaxSyncWCFServiceClient)FormatterServices.GetUninitializedObject(typeof(TaxSyncWCFServiceClient));
            typeof(ClientBase<ITaxSyncWCFService>).GetField("inner_channel", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(client, service.As<IClientChannel>().Object);
            // Each call yields a new helper, but all of them return the one client, so every
            // contract call lands on the same service mock.
            Func<IWCFProxyHelper<TaxSyncWCFServiceClient, ITaxSyncWCFService>> proxy =
                () => Mock.Of<IWCFProxyHelper<TaxSyncWCFServiceClient, ITaxSyncWCFService>>(h => h.Proxy == client);
            // The signer ignores its thumbprint and data, returns the single byte 9, and gives
            // back no key.
            SignDelegate sign = (string thumbprint, Stream data, out byte[] key) => { key = null; return new byte[] { 9 }; };
            var clients = new Mock<ISynchronizationClientFactory>();
            // The factory builds the client with whatever logger and certificate the sync service
            // passes in.
            clients.Setup(f => f.GetSyncClient(It.IsAny<ILoggerFacade>(), It.IsAny<System.Security.Cryptography.X509Certificates.X509Certificate2>()))
                .Returns<ILoggerFacade, System.Security.Cryptography.X509Certificates.X509Certificate2>((logger, certificate) =>
                    new WCFSyncClient(proxy, sign, logger, certificate, _dal.Object, _uow.Object, new Mock<ITaxReportingStatisticRepository>().Object, new Version(1, 0)));
            return new TaxSyncService(clients.Object, new Mock<IApplicationSettingsService>().Object, _uow.Object, _dal.Object, new Mock<ILoggerFacade>().Object,
                null, new EventAggregator(), new Mock<ITaxReportingStatisticRepository>().Object, null, new Mock<IUserHistoryService>().Object);
        }

        [Fact]
        public void RecoveryOfComplaints_ConvertsEveryStoredUpdateOfADemand_AcrossPages()
        {
            // 60 updates of demands (1184002) whose original is a stored declaration: pages of 50 and 10.
            var original = new DocumentEntity(false, null) { Knd = "1151001", OriginalName = "NO_NDS_1.xml" };
            // Each update carries the same XML, whose ИдФайлЗаяв attribute names NO_NDS_1. The
            // Query mock returns the declaration only for the OriginalName NO_NDS_1.xml, which is
            // how each update finds its original.
            var updates = Enumerable.Range(0, 60).Select(i =>
            {
                var doc = new DocumentEntity(false, null) { Knd = "1184002", ContentType = DocumentContentType.UpdateDocument, InitialDocumentIdentifier = "x" };
                var xml = Encoding.UTF8.GetBytes("<Файл><Документ><ДокНапрИзНО ИдФайлЗаяв=\"NO_NDS_1\"/></Документ></Файл>");
                doc.Content.Write(xml, 0, xml.Length);
                // Rewinding lets the activity read the XML that was just written from its start.
                doc.Content.Position = 0;
                return doc;
            }).ToList();
            // The count is 60 only for a query over the single KND 1184002; any other count falls
            // back to Moq's default of zero.
            _documents.Setup(r => r.QueryCount(It.Is<TaxDocumentQueryParam>(q => q.KndCollection.Single() == "1184002"))).Returns(60);
            // Other queries are filtered by each update's ContentType at call time and then paged
            // with SkipCount and TakeCount. A page therefore already reflects conversions made on
            // earlier pages, and both counts must have values or .Value throws.
            _documents.Setup(r => r.Query(It.IsAny<TaxDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>())).Returns<TaxDocumentQueryParam, IInclude<IDocument>[]>((q, i) => q.OriginalName == "NO_NDS_1.xml"
                ? new IDocument[] { original }
                : updates.Where(d => q.DocumentContentTypes.Contains(d.ContentType)).Skip(q.SkipCount.Value).Take(q.TakeCount.Value).ToArray<IDocument>());

            // Run takes only a progress report; the entities it changes are the same ones the
            // mocks handed out.
            new RecoveryComplaintToDocumentActivity(_uow.Object, _dal.Object).Run(new Mock<IProgressReport>().Object);

            // All 60 must be converted, so an update missed by the paging fails here.
            Assert.All(updates, d => Assert.Equal(DocumentContentType.RequirementNC, d.ContentType));
            // InitialDocumentIdentifier started as "x", so null shows the activity cleared it.
            Assert.All(updates, d => Assert.Null(d.InitialDocumentIdentifier));
        }
    }
}
