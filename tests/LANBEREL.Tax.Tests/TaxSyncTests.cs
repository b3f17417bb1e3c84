/*
 * Drives tax exchange synchronization through TaxSyncService and WCFSyncClient down to a Moq mock
 * of the ITaxSyncWCFService contract, reached through a real TaxSyncWCFServiceClient whose channel
 * is swapped for the mock. The constructor prepares what every client call needs: the company's
 * sync identifier and CEO certificate on the connection, the service's authentication, version and
 * account answers, and a client factory that builds a new WCFSyncClient over Client and the sign
 * delegate. The first test sends one unsynchronized exchange and checks the calls and saved state;
 * the second reads received attachments whose parameters arrive as BinaryFormatter bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using System.Text;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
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
    /// Sending the exchanges to the sync server through the module's sync service and the WCF sync
    /// client, down to the calls of the sync service contract, which a fake serves (the server is a
    /// host we lack). Mono's certificate store gives back no private keys, so the client signs the
    /// server's challenge with a stand-in signer.
    /// </summary>
    public class TaxSyncTests
    {
        private readonly Mock<ITaxSyncWCFService> _service = new Mock<ITaxSyncWCFService>();
        private readonly Mock<IDocumentRepository> _documents = new Mock<IDocumentRepository>();
        /// <summary>
        /// Deep mocks let DocumentRepository be set on the Repositories chain and leave other DAL
        /// members returning mocks.
        /// </summary>
        private readonly Mock<ITaxDalFacade> _dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<ITaxUoWService> _uow = new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IConnection> _connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
        private readonly TaxSyncService _sync;

        public TaxSyncTests()
        {
            var company = new Mock<ICompany>();
            // sync-1 is the identifier the account check and StartCreateExchange setups match on;
            // another value would leave those calls on Moq's defaults.
            company.Setup(c => c.SyncIdentifier).Returns("sync-1");
            company.Setup(c => c.CeoCertificate).Returns(TestCertificates.Rsa("CEO"));
            _connection.Setup(c => c.Company).Returns(company.Object);
            _dal.Setup(d => d.Repositories.DocumentRepository).Returns(_documents.Object);
            // The challenge bytes are never checked: the sign delegate below answers the same
            // signature for any input.
            _service.Setup(s => s.BeginAutheticate(It.IsAny<byte[]>())).Returns(new AuthenticationData { Random = new byte[] { 1, 2, 3 } });
            _service.Setup(s => s.CheckCriticalClientVersion(It.IsAny<string>())).Returns(new CheckVersionResult { ClientVersionIsCorrect = true });
            _service.Setup(s => s.IsSyncAccountConnectionExist("sync-1")).Returns(true);
            _service.Setup(s => s.LeaveOnlyNewExchanges(It.IsAny<string[]>())).Returns(new string[0]);

            // Ignores the thumbprint and data, sets no key and returns the single byte 9, which
            // the first test expects EndAuthenticate to receive.
            SignDelegate sign = (string thumbprint, Stream data, out byte[] key) => { key = null; return new byte[] { 9 }; };
            var clients = new Mock<ISynchronizationClientFactory>();
            // Each GetSyncClient call builds a fresh WCFSyncClient with the logger and certificate
            // passed in, version 1.0 and the shared DAL and unit-of-work mocks.
            clients.Setup(f => f.GetSyncClient(It.IsAny<ILoggerFacade>(), It.IsAny<System.Security.Cryptography.X509Certificates.X509Certificate2>()))
                .Returns<ILoggerFacade, System.Security.Cryptography.X509Certificates.X509Certificate2>((logger, certificate) =>
                    new WCFSyncClient(Client, sign, logger, certificate, _dal.Object, _uow.Object, new Mock<ITaxReportingStatisticRepository>().Object, new Version(1, 0)));
            _sync = new TaxSyncService(clients.Object, new Mock<IApplicationSettingsService>().Object, _uow.Object, _dal.Object, new Mock<ILoggerFacade>().Object,
                null, new EventAggregator(), new Mock<ITaxReportingStatisticRepository>().Object, null, new Mock<IUserHistoryService>().Object);
        }

        /// <summary>The generated client with the fake service as its channel.</summary>
        private IWCFProxyHelper<TaxSyncWCFServiceClient, ITaxSyncWCFService> Client()
        {
            // GetUninitializedObject skips every constructor, so no endpoint or binding is
            // configured for the client.
            var client = (TaxSyncWCFServiceClient)FormatterServices.GetUninitializedObject(typeof(TaxSyncWCFServiceClient));
            // Putting the mock, extended with IClientChannel so it fits the field, into
            // ClientBase's private inner_channel field routes the client's contract calls to
            // _service.
            typeof(ClientBase<ITaxSyncWCFService>).GetField("inner_channel", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(client, _service.As<IClientChannel>().Object);
            return Mock.Of<IWCFProxyHelper<TaxSyncWCFServiceClient, ITaxSyncWCFService>>(h => h.Proxy == client);
        }

        [Fact]
        public void NotSynchronizedExchange_IsSentToTheSyncServerWithItsContent_AndMarkedSynchronized()
        {
            // As the DAL loads it for sending: with its attachments and related documents (none here).
            var exchange = new DocumentEntity(false, null)
            {
                Name = "NO_NDS.xml", RelatedRoute = Mock.Of<ITaxRoute>(), Tax = Mock.Of<ITax>(), Attachments = new IAttachment[0], RelatedDocuments = new IDocument[0]
            };
            var content = Encoding.UTF8.GetBytes("<Файл/>");
            exchange.Content.Write(content, 0, content.Length);
            // The query answers only when it asks for top documents; any other query gets Moq's
            // default.
            _documents.Setup(r => r.Query(It.Is<TaxDocumentQueryParam>(q => q.IsTopDocument == true))).Returns(new IDocument[] { exchange });
            // Reload gives back the same entity, so the flags set during sending are on the object
            // the asserts read.
            _documents.Setup(r => r.Reload(exchange, It.IsAny<IInclude<IDocument>[]>())).Returns(exchange);
            // 5 is the exchange code that the content and closing calls must carry;
            // AppendContentToExchange is only matched for it.
            _service.Setup(s => s.StartCreateExchange("sync-1", It.IsAny<RouteDTO>(), It.IsAny<DocumentDTO>(), It.IsAny<TaxDTO>(), It.IsAny<HistoryRecordDTO[]>())).Returns(5);
            byte[] sent = null;
            _service.Setup(s => s.AppendContentToExchange(5, It.IsAny<byte[]>())).Callback<int, byte[]>((code, bytes) => sent = bytes);

            _sync.SendReporting(_connection.Object, new Mock<IProgressReport>().Object, () => false);

            _service.Verify(s => s.EndAuthenticate(new byte[] { 9 }));
            // sent holds the last captured append, so equality means the whole content went in
            // that one call.
            Assert.Equal(content, sent);
            _service.Verify(s => s.EndCreateExchange(5));
            Assert.True(exchange.IsSynchronized);
            _documents.Verify(r => r.Save(exchange));
        }

        [Fact]
        public void AReceivedAttachmentsParameters_AreReadBackAsTheStoreKeepsThem_AndOneOfAnotherTypeIsRefused()
        {
            var group = Guid.NewGuid();
            _service.Setup(s => s.GetAttachmentsFor(1)).Returns(new[] { new AttachmentDTO { Identifier = Guid.NewGuid().ToString(), SerialNumber = 10,
                CommonAttachData = new[] { Parameter(AttachmentParam.GroupId, group), Parameter(AttachmentParam.DocName, "Акт 1"),
                    Parameter(AttachmentParam.InventoryDocumentCode, InventoryDocumentCodes.Attachment), Parameter(AttachmentParam.BelongsToMainDoc, true) } } });
            // DocName here holds a Version, not a string, and GetDocument for document 2 must
            // report failure for it.
            _service.Setup(s => s.GetAttachmentsFor(2)).Returns(new[] { new AttachmentDTO { Identifier = Guid.NewGuid().ToString(), SerialNumber = 20,
                CommonAttachData = new[] { Parameter(AttachmentParam.DocName, new Version(1, 0)) } } });
            // One empty content object answers every content request, so the test depends only on
            // the attachment parameters.
            var empty = new ContentDTO { Content = new byte[0] };
            _service.Setup(s => s.GetDocumentContent(It.IsAny<long>(), It.IsAny<long>())).Returns(empty);
            _service.Setup(s => s.GetDocumentProcurationContent(It.IsAny<long>(), It.IsAny<long>())).Returns(empty);
            _service.Setup(s => s.GetAttachmentContent(It.IsAny<long>(), It.IsAny<long>())).Returns(empty);
            var client = new WCFSyncClient(Client, null, new Mock<ILoggerFacade>().Object, null, _dal.Object, _uow.Object, new Mock<ITaxReportingStatisticRepository>().Object, new Version(1, 0));
            var received = new DocumentEntity(false, new Mock<ILoggerFacade>().Object);

            Assert.True(client.GetDocument(received, 1, _connection.Object).IsSuccess);
            // The parameters come back deserialized to the values given, so the Guid group and the
            // string Акт 1 compare equal.
            Assert.Equal(group, received.Attachments.Single().CommonAttachData[AttachmentParam.GroupId]);
            Assert.Equal("Акт 1", received.Attachments.Single().CommonAttachData[AttachmentParam.DocName]);
            Assert.False(client.GetDocument(new DocumentEntity(false, new Mock<ILoggerFacade>().Object), 2, _connection.Object).IsSuccess);
        }

        /// <summary>A parameter as the sending side puts it into the message.</summary>
        private static AdditionalAttachmentDataDTO Parameter(AttachmentParam type, object value)
        {
            using (var stream = new MemoryStream())
            {
                // BinaryFormatter records the value's runtime type with it, so a Guid, string,
                // bool or Version each arrive as that type.
                new BinaryFormatter().Serialize(stream, value);
                return new AdditionalAttachmentDataDTO { Type = type, Content = stream.ToArray() };
            }
        }
    }
}
