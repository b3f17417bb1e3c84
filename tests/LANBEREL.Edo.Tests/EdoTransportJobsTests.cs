/*
 * Exercises a formalized document's outgoing path piece by piece. Signing covers the first
 * transaction's documents, and packing turns an exchange into one outgoing top message. Damaged
 * packages must fail validation. The operator's certificate is fetched from the info service and
 * installed. Exchanges are sent to and received from the sync service against a fake WCF server.
 * Each test builds its subject directly from real package services, the shared test RSA
 * certificate and Moq mocks, runs it with a mocked progress report, and checks the state left on
 * the mocks. SyncRun gathers the wiring both sync tests share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Services;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Synchronization;
using LANBEREL.Edo.LogicLayer.Update;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Edo.Repository.Services.PackageFileServices;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using TORDALOR.Utility.Misc;
using Xunit;
using Sync = LANBEREL.EdoSyncServiceProxy.EdoSyncService;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Edo.Tests
{
    /// <summary>A formalized document's way out: signing, packing, the sync server; and the operator's certificate.</summary>
    public class EdoTransportJobsTests
    {
        /// <summary>
        /// One certificate serves as signer, operator certificate and the company's CEO certificate
        /// for syncing.
        /// </summary>
        static readonly X509Certificate2 Certificate = TestCertificates.Rsa("EDO test");

        static IPackageFileFacadeService FileFacade()
        {
            return new PackageFileFacadeService(new PackageFileCreateService(), new PackageFileVerifyService(),
                new PackageFileCryptoService(), new PackageFileZipService(),
                new XmlSerializationService(new XmlSerializersFactory()));
        }

        [Fact]
        public void Document_IsSignedWithADetachedSignatureOfItsOwnContent()
        {
            var content = new byte[] { 1, 2, 3, 4 };
            var signature = new Mock<ISignature>();
            signature.SetupAllProperties();
            byte[] signed = null;
            var document = new Mock<IDocument>();
            // The stream starts at position 4, its end, yet the signature check below uses all
            // four bytes, so the activity must read the content from its start.
            document.SetupGet(d => d.Content).Returns(new MemoryStream(content) { Position = 4 });
            document.SetupGet(d => d.Attachments).Returns(new IAttachment[0]);
            // Matched only for this certificate's thumbprint; the callback captures the whole
            // signature stream the activity passes.
            document.Setup(d => d.AddSignature(It.IsAny<Stream>(), Certificate.Thumbprint))
                .Callback<Stream, string>((s, t) => signed = new BinaryReader(s).ReadBytes((int)s.Length))
                .Returns(signature.Object);
            var exchange = new Mock<IDocumentExchange>();
            exchange.SetupGet(e => e.FirstTransaction.RelatedDocuments).Returns(new[] { document.Object });

            var activity = new SignDocumentExchangeActivity(exchange.Object, Certificate, new Mock<IEdoDalFacade>().Object, FileFacade());
            activity.Run(new Mock<IProgressReport>().Object);

            Assert.False(activity.IsHalted);
            // The true flag marks the signature as detached, so the decoded signature is verified
            // against the original content supplied here.
            var cms = new SignedCms(new ContentInfo(content), true);
            cms.Decode(signed);
            // Passing true checks the signature only, not the certificate chain, so the self-made
            // test certificate passes.
            cms.CheckSignature(true);
            Assert.Equal(Certificate.Thumbprint, cms.SignerInfos[0].Certificate.Thumbprint);
            // SetupAllProperties lets the activity store the type and correctness it sets on the
            // returned signature.
            Assert.Equal(SignatureType.Seller, signature.Object.Type);
            Assert.True(signature.Object.IsCorrect);
        }

        /// <summary>
        /// Calls PackagingService's first public constructor through reflection, passing the given
        /// facade, a real PackageBuildService and a fresh Moq mock for every other parameter type.
        /// </summary>
        static PackagingService Packaging(IEdoDalFacade dal)
        {
            var constructor = typeof(PackagingService).GetConstructors()[0];
            return (PackagingService)constructor.Invoke(constructor.GetParameters().Select(p =>
                p.ParameterType == typeof(IEdoDalFacade) ? dal
                : p.ParameterType == typeof(IPackageBuildService) ? new PackageBuildService(FileFacade())
                : ((Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(p.ParameterType))).Object).ToArray());
        }

        [Fact]
        public void Exchange_IsPackedIntoOneTopMessageReadyToSend_AndAnExchangeTypeWithoutPackagerIsRefused()
        {
            var company = new Mock<ICompany>();
            company.SetupGet(c => c.TaxpayerType).Returns(TaxpayerTypeEnum.Organization);
            company.SetupGet(c => c.CompanyFullName).Returns("ООО Наша");
            var connection = new Mock<IConnection>();
            connection.SetupGet(c => c.Company).Returns(company.Object);
            connection.SetupGet(c => c.Email).Returns("self@edo");
            var document = new Mock<IDocument>();
            document.SetupProperty(d => d.RelatedMessageIdentifier);
            var exchange = new Mock<IDocumentExchange>();
            exchange.SetupProperty(e => e.Status, DocumentExchangeStatus.Created);
            exchange.SetupGet(e => e.Type).Returns(DocumentExchangeType.Letter);
            exchange.SetupGet(e => e.AssociatedConnection).Returns(connection.Object);
            exchange.SetupGet(e => e.TargetContractingParty.AbonentIdentifier).Returns("partner@edo");
            exchange.SetupGet(e => e.TargetContractingParty.LegalInfo.PartyLawType).Returns(LawType.Legal);
            exchange.SetupGet(e => e.TargetContractingParty.LegalInfo.OrganizationName).Returns("ООО Партнер");
            exchange.SetupGet(e => e.FirstTransaction.RelatedDocuments).Returns(new[] { document.Object });
            var message = new Mock<IMessage>();
            message.SetupAllProperties();
            message.SetupGet(m => m.Identifier).Returns(Guid.NewGuid());
            var dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
            // The whole fluent chain is set up in one expression; it matches only these arguments,
            // built from the connection's email, the company's full name and the partner's
            // organization name and abonent identifier.
            dal.Setup(f => f.Repositories.MessageRepository.CreateNew()
                    .Configure(connection.Object, MessageDirection.Out, "", "ООО Наша", "self@edo", "ООО Партнер", "partner@edo", It.IsAny<DateTime>(), "")
                    .IsTopMessage().Done())
                .Returns(message.Object);
            var package = new Mock<IPackage>().Object;
            var packager = new Mock<IPackagingService>();
            // The mocked packager returns the same package for this exchange, which must then be
            // put into the created message.
            packager.Setup(p => p.GetPackager(exchange.Object).BuildPackage(exchange.Object)).Returns(package);

            new CreateMessageActivity(exchange.Object, packager.Object, dal.Object, new Mock<ICounterAgentWcfService>().Object, false)
                .Run(new Mock<IProgressReport>().Object);

            packager.Verify(p => p.PackageToMessage(package, message.Object));
            Assert.Equal(MessageSendingStatus.SendReady, message.Object.SendingStatus);
            // Mock.Get recovers the repository mock that DefaultValue.Mock created inside the
            // facade chain.
            Mock.Get(dal.Object.Repositories.MessageRepository).Verify(r => r.Save(message.Object));
            Assert.Equal(message.Object.Identifier, document.Object.RelatedMessageIdentifier);
            // A successful run moves the exchange from Created to Started and links the document
            // to the message.
            Assert.Equal(DocumentExchangeStatus.Started, exchange.Object.Status);

            var unknown = new Mock<IDocumentExchange>();
            unknown.SetupProperty(e => e.Status, DocumentExchangeStatus.Created);
            unknown.SetupGet(e => e.Type).Returns(DocumentExchangeType.Unknown);
            // With the real packaging service an Unknown exchange type makes Run throw exactly
            // Exception; the counteragent service is null because the run stops first.
            Assert.Throws<Exception>(() => new CreateMessageActivity(unknown.Object, Packaging(dal.Object), dal.Object, null, false)
                .Run(new Mock<IProgressReport>().Object));
            // The failed run leaves the status at Created.
            Assert.Equal(DocumentExchangeStatus.Created, unknown.Object.Status);
        }

        [Fact]
        public void Package_WithoutItsDescriptionOrWithAFileItNamesMissing_IsNotValid()
        {
            var facade = FileFacade();
            var builder = new PackageBuildService(facade).GetBuilderBy(DocumentExchangeType.Letter).CreateNew();
            builder.SetupExchange(DocumentExchangeType.Letter, "exchange-1", 11, "письмо", "group-1");
            builder.SetupParticipants(ParticipantRole.Sender, "sender-id", ParticipantRole.Recipient, "recipient-id");
            var added = builder.AddFile(new byte[] { 1, 2, 3 }, false, false, new X509Certificate2[0]);
            builder.PackDescription();
            var package = builder.GetResult();
            var service = new PackageService(facade);

            // This package holds only the description; validation fails and an error names the
            // file the description lists but the package lacks.
            var damaged = new DefaultPackage(DocumentType.Unknown);
            damaged.AddFile(package.GetDescriptionFile());
            var result = service.Validate(damaged);
            Assert.NotEqual(PackageValidationStatus.Correct, result.Status);
            Assert.Contains(result.Errors, e => e.Description.Contains(added.First.Name));

            // This package holds only the file, with no description, and is also not valid.
            var headless = new DefaultPackage(DocumentType.Unknown);
            headless.AddFile(package.GetFile(added.First.Name));
            Assert.NotEqual(PackageValidationStatus.Correct, service.Validate(headless).Status);
        }

        [Fact]
        public void OperatorCertificate_ANewOneFromTheInfoServiceIsInstalledAndRemembered()
        {
            var info = new Mock<IInfoService>();
            info.Setup(s => s.GetSelfPostServerInfo()).Returns(new PostServerInfo
            {
                EDOSpecopIdentifier = "2AL", EDOInn = "7700000001", EDOSpecopName = "Оператор", CertificateData = Certificate.RawData
            });
            var wcf = new Mock<IWcfFactory>();
            // Any proxy arguments return a client from FakeWcfClients.Client whose calls reach the
            // info mock.
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>()))
                .Returns(Client<InfoServiceClient, IInfoService>(info));
            var settings = new Mock<IEdoSettingsService>();
            settings.SetupAllProperties();
            // A thumbprint different from the test certificate's, so the certificate the info
            // service returns is a new one.
            settings.Object.EDOServerThumbprint = "OLD";
            IUpdateLock held = new Mock<IUpdateLock>().Object;
            var locks = new Mock<IUpdateLockRepository>();
            // Moq returns held through the out parameter and reports success, and the activity
            // must later release that same lock.
            locks.Setup(l => l.GraspLock(It.IsAny<int>(), It.IsAny<UpdateLockType>(), out held)).Returns(true);
            var installed = new List<string>();

            new UpdateSpecopSettingsActivity(UpdateMode.Update, settings.Object, new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object,
                    new Mock<IEdoDalFacade>().Object, wcf.Object, new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object,
                    locks.Object, (cert, store) => installed.Add(cert.Thumbprint + "@" + store))
                .Run(new Mock<IProgressReport>().Object);

            Assert.Equal(new[] { Certificate.Thumbprint + "@AddressBook" }, installed);
            // The settings now remember the new thumbprint and the identifier the info service
            // returned.
            Assert.Equal(Certificate.Thumbprint, settings.Object.EDOServerThumbprint);
            Assert.Equal("2AL", settings.Object.SpecopIdentifier);
            locks.Verify(l => l.ReleaseLock(held));
        }

        /// <summary>The sync service as the module registers it, its client talking to a fake sync server.</summary>
        sealed class SyncRun
        {
            public readonly Mock<IConnection> Connection = new Mock<IConnection>();
            /// <summary>
            /// DefaultValue.Mock makes Repositories.DocumentExchangeRepository a mock, which
            /// Exchanges reaches through Mock.Get for per-test setups.
            /// </summary>
            public readonly Mock<IEdoDalFacade> Dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
            public readonly Mock<Sync.IEdoSyncWCFService> Server = new Mock<Sync.IEdoSyncWCFService>();
            public readonly EdoSyncService Service;

            public Mock<LANBEREL.Edo.DAL.Repositories.IDocumentExchangeRepository> Exchanges
            {
                get { return Mock.Get(Dal.Object.Repositories.DocumentExchangeRepository); }
            }

            public SyncRun()
            {
                var company = new Mock<ICompany>();
                company.SetupGet(c => c.IsAllowSync).Returns(true);
                company.SetupGet(c => c.SyncIdentifier).Returns("sync-1");
                company.SetupGet(c => c.CeoCertificate).Returns(Certificate);
                // SetupAllProperties comes first because it would override earlier setups; it
                // makes LastSyncExchangeNumber a stored property while Identifier and Company stay
                // fixed.
                Connection.SetupAllProperties();
                Connection.SetupGet(c => c.Identifier).Returns(Guid.NewGuid());
                Connection.SetupGet(c => c.Company).Returns(company.Object);
                // The server answers authentication begun with the certificate's raw data.
                Server.Setup(s => s.BeginAutheticate(Certificate.RawData)).Returns(new Sync.AuthenticationData { Random = new byte[] { 9 } });
                Server.Setup(s => s.CheckCriticalClientVersion(It.IsAny<string>())).Returns(new Sync.CheckVersionResult { ClientVersionIsCorrect = true });
                Server.Setup(s => s.IsSyncAccountConnectionExist("sync-1")).Returns(true);
                var uow = new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock };
                var logger = new Mock<ILoggerFacade>().Object;
                var clients = new Mock<ISynchronizationClientFactory>();
                // Each call creates a new WCFSyncClient over the fake server; its signing delegate
                // ignores the data and returns { 1 }, which is why EndAuthenticate is verified
                // with { 1 }.
                clients.Setup(f => f.GetSyncClient(It.IsAny<ILoggerFacade>(), Certificate, It.IsAny<IProgressReport>()))
                    .Returns(() => new WCFSyncClient(() => Client<Sync.EdoSyncWCFServiceClient, Sync.IEdoSyncWCFService>(Server),
                        (string thumbprint, Stream data, out byte[] key) => { key = null; return new byte[] { 1 }; },
                        logger, Dal.Object, uow.Object, Certificate, new Mock<IEdoReportingStatisticRepository>().Object,
                        raw => new X509Certificate2(raw), thumbprint => null, new Version(1, 0), null));
                // The service under test; the sync tests reach it through ReceiveReporting or
                // through the sync activity.
                Service = new EdoSyncService(clients.Object, new Mock<IApplicationSettingsService>().Object, uow.Object, Dal.Object, logger,
                    new Mock<IApplicationState>().Object, new Mock<IEdoReportingStatisticRepository>().Object, new EventAggregator(),
                    new Mock<ISyncLockRepository>().Object, () => null);
            }
        }

        [Fact]
        public void Exchange_NotYetOnTheSyncServer_IsSentThroughTheProxyWithItsCommittedTransactions()
        {
            var run = new SyncRun();
            var committed = new Mock<IDocExTransaction>();
            // Of the two transactions only the committed one is sent; the created one is skipped,
            // giving exactly one AddTransactionToExchange call.
            committed.SetupGet(t => t.Status).Returns(TransactionStatus.Commited);
            committed.SetupGet(t => t.RelatedDocuments).Returns(new IDocument[0]);
            committed.SetupProperty(t => t.IsSynchronized, false);
            var created = new Mock<IDocExTransaction>();
            created.SetupGet(t => t.Status).Returns(TransactionStatus.Created);
            var exchange = new Mock<IDocumentExchange>();
            exchange.SetupGet(e => e.ExchangeGuid).Returns("ex-1");
            exchange.SetupGet(e => e.AssociatedConnection).Returns(run.Connection.Object);
            exchange.SetupGet(e => e.TargetContractingParty.AbonentIdentifier).Returns("2AL-PARTNER");
            exchange.SetupGet(e => e.RelatedTransactions).Returns(new[] { committed.Object, created.Object });
            exchange.SetupGet(e => e.HistoryRecords).Returns(new IHistoryRecord[0]);
            exchange.SetupProperty(e => e.IsSynchronized, false);
            // Queries are told apart by their parameters: not-synchronized exchanges return this
            // one, while exchanges with unsent transactions return none, so only the
            // exchange-creation path runs.
            run.Exchanges.Setup(r => r.Query(It.Is<EdoExchangeQueryParam>(q => q.IsSynchronized == false))).Returns(new[] { exchange.Object });
            run.Exchanges.Setup(r => r.Query(It.Is<EdoExchangeQueryParam>(q => q.WithNotSynchronizedTransactions == true))).Returns(new IDocumentExchange[0]);
            run.Exchanges.Setup(r => r.Reload(exchange.Object, It.IsAny<IInclude<IDocumentExchange>[]>())).Returns(exchange.Object);
            // The server knows no exchange ex-1, so it is created; StartCreateExchange returns 7,
            // the identifier later used to add the transaction and end the creation.
            run.Server.Setup(s => s.GetExistingExchanges("sync-1", new[] { "ex-1" })).Returns(new Dictionary<string, long>());
            run.Server.Setup(s => s.StartCreateExchange("sync-1", "2AL-PARTNER", It.Is<Sync.DocumentExchangeDTO>(d => d.ExchangeGuid == "ex-1"))).Returns(7);
            var locks = new Mock<ISyncLockRepository>();
            // The lock is taken for the Edo module and the company's sync identifier, and released
            // after the run.
            locks.Setup(l => l.GraspLock(ModuleType.Edo, "sync-1", It.IsAny<int>())).Returns(true);

            new ReportingSendSyncForConnectionActivity(run.Service, run.Connection.Object, locks.Object).Run(new Mock<IProgressReport>().Object);

            run.Server.Verify(s => s.EndAuthenticate(new byte[] { 1 }));
            run.Server.Verify(s => s.AddTransactionToExchange("sync-1", 7, It.IsAny<Sync.TransactionDTO>()), Times.Once());
            run.Server.Verify(s => s.EndCreateExchange(7));
            // After sending, the transaction and the exchange are both flagged synchronized and
            // the exchange is saved.
            Assert.True(committed.Object.IsSynchronized);
            Assert.True(exchange.Object.IsSynchronized);
            run.Exchanges.Verify(r => r.Save(exchange.Object));
            locks.Verify(l => l.ReleaseLock(ModuleType.Edo, "sync-1"));
        }

        [Fact]
        public void Exchange_OnlyOnTheSyncServer_IsReceivedOnceAndTheConnectionRemembersWhereItStopped()
        {
            var run = new SyncRun();
            // With 2 stored, the first portion is asked for from 3 in pages of 50. It returns
            // serials 3 and 4, so the next request starts at 5. That request is empty and ends the
            // loop, leaving 4 stored.
            run.Connection.Object.LastSyncExchangeNumber = 2;
            run.Server.Setup(s => s.GetExchangesPortionFor("sync-1", 3, 50)).Returns(new[]
            {
                new Sync.DocumentExchangeDTO { ExchangeGuid = "known", SerialNumber = 3, ContractingPartyAbonentIdentifier = "2AL-PARTNER" },
                new Sync.DocumentExchangeDTO { ExchangeGuid = "new", SerialNumber = 4, ContractingPartyAbonentIdentifier = "2AL-PARTNER" }
            });
            run.Server.Setup(s => s.GetExchangesPortionFor("sync-1", 5, 50)).Returns(new Sync.DocumentExchangeDTO[0]);
            // History is asked for only for serial 4, since the exchange at serial 3 already
            // exists locally.
            run.Server.Setup(s => s.GetHistoryRecordsForExchange(4)).Returns(new Sync.HistoryActionDTO[0]);
            run.Server.Setup(s => s.GetTransactionsPortionFor("sync-1", It.IsAny<long?>(), 200)).Returns(new Dictionary<Sync.TransactionDTO, string>());
            // Because known already exists locally, only new is created, so Save is called once.
            run.Exchanges.Setup(r => r.GetExistingExchangesIdentifiers(It.IsAny<IEnumerable<string>>())).Returns(new[] { "known" });
            var received = new Mock<IDocumentExchange>();
            received.SetupAllProperties();
            // CreateNew().Done() yields a property-backed exchange, so the fields the service sets
            // can be read back.
            run.Exchanges.Setup(r => r.CreateNew().Done()).Returns(received.Object);
            var partner = new Mock<IContractingParty>().Object;
            // The partner is found by the abonent identifier the server sent and becomes the new
            // exchange's target party.
            Mock.Get(run.Dal.Object.Repositories.ContractingPartyRepository)
                .Setup(r => r.Query(It.Is<EdoContractorQueryParam>(q => q.AbonentIdentifier == "2AL-PARTNER"))).Returns(new[] { partner });

            run.Service.ReceiveReporting(run.Connection.Object, new Mock<IProgressReport>().Object, () => false);

            run.Exchanges.Verify(r => r.Save(It.IsAny<IDocumentExchange>()), Times.Once());
            Assert.Equal("new", received.Object.ExchangeGuid);
            Assert.Same(partner, received.Object.TargetContractingParty);
            Assert.Same(run.Connection.Object, received.Object.AssociatedConnection);
            Assert.True(received.Object.IsSynchronized);
            Assert.Equal(4, run.Connection.Object.LastSyncExchangeNumber);
        }
    }
}
