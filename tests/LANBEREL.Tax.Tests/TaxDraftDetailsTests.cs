/*
 * Sends a declaration draft from its details view through the whole tax module and opens what
 * reached the operator's message service. SendFromDetails mocks the DAL, the info and message
 * services and the mail client sign-in, then starts the module container and saves the settings
 * the send reads. It puts the director's and tax office's certificates into the current user's
 * stores, runs the Send command with its confirm dialog accepted, and waits until the activity-run
 * event has run its activities. The captured bytes are parsed from MIME into a zip and unwrapped
 * with the tax office certificate into a Package. The test then checks who signed each file and
 * which sections were sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Threading;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Activities;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using TORDALOR.Crypto;
using TORDALOR.Net.MIME;
using TORDALOR.Utility.Misc;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;
using ContentType = LANBEREL.Tax.Repository.Enums.ContentType;
using MailExchangeMode = LANBEREL.Tax.Repository.Enums.MailExchangeMode;

namespace LANBEREL.Tax.Tests
{
    public class TaxDraftDetailsTests
    {
        private const string DeclarationName = "NO_NDS_7701_7701_7701234567770101001_20210305_1.xml";
        /// <summary>
        /// Both certificates come from TestCertificates.Rsa: the director's signs the documents,
        /// and the tax office's is set as the recipient and later unwraps the package.
        /// </summary>
        private static readonly X509Certificate2 Ceo = TestCertificates.Rsa("CEO");
        private static readonly X509Certificate2 TaxOffice = TestCertificates.Rsa("GPR3");

        /// <summary>
        /// Adds or removes a certificate in the named store of the current user; the send uses
        /// calls in add and remove pairs.
        /// </summary>
        private static void Store(string name, X509Certificate2 certificate, bool add)
        {
            var store = new X509Store(name, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            if (add)
                store.Add(new X509Certificate2(certificate.RawData));
            else
                store.Remove(certificate);
            store.Close();
        }

        /// <summary>What the container makes of the type; null for the print facade, whose WPF Mono lacks.</summary>
        private static object Resolved(IUnityContainer container, Type type)
        {
            // Only TypeLoadException is caught; any other resolution failure still fails the test.
            try
            {
                return container.Resolve(type);
            }
            catch (TypeLoadException)
            {
                return null;
            }
        }

        /// <summary>
        /// Registers the module's activity set, its services made by the container (Resolved); with
        /// <paramref name="searchCertificate"/> given, through the constructor that takes it as the
        /// certificate look-up, else through the container's own.
        /// </summary>
        internal static void RegisterActivitySet(IUnityContainer container, Func<string, string, X509Certificate2> searchCertificate = null)
        {
            // Picks the one constructor whose having a Func<string, string, X509Certificate2>
            // parameter matches whether a look-up was given. Single throws if no constructor or
            // more than one fits.
            var constructor = typeof(TaxActivitiesSet).GetConstructors()
                .Single(c => c.GetParameters().Any(p => p.ParameterType == typeof(Func<string, string, X509Certificate2>)) == (searchCertificate != null));
            // Parameters of the look-up type get searchCertificate; every other parameter gets
            // what the container resolves, or null where the type can't load.
            container.RegisterInstance<ITaxActivitiesSet>((TaxActivitiesSet)constructor.Invoke(constructor.GetParameters()
                .Select(p => p.ParameterType == typeof(Func<string, string, X509Certificate2>) ? searchCertificate : Resolved(container, p.ParameterType)).ToArray()));
        }

        /// <summary>
        /// The draft the details show is sent, once the send is confirmed, through the module's
        /// express send handed to the progress view: signed by its company's director and encrypted
        /// for the tax office, it reaches the operator's message service, with its stored sections
        /// (and not the placeholders of its exchange) packed as its attachments are, each signed by
        /// the director too. Hosts stood in: the
        /// database (the DAL behind its interfaces, with its update and mail locks free, keeping the
        /// transfers saved), the operator's info and message services, and the crypto
        /// provider's key store, which Mono's store lacks: the director's key is handed to the
        /// signing by the activity set's certificate look-up, the mail client starts signed in,
        /// and the re-release check lets the RSA certificate sign. WPF doesn't run here: the
        /// program's dispatcher stands as a mock, and the progress view as the run of what it is
        /// handed.
        /// </summary>
        [Fact]
        public void DraftSentFromItsDetails_ReachesTheOperatorSignedWithItsSections()
        {
            // The draft's route identifier is what the connection query below must match, and its
            // content is a minimal declaration XML.
            var draft = new DocumentEntity(false, null)
            {
                Name = DeclarationName, OriginalName = DeclarationName, ContentType = DocumentContentType.DeclarationXml,
                Order693ContentType = ContentType.Xml, TaxDepartmentCode = 7701,
                RelatedRoute = Mock.Of<ITaxRoute>(r => r.Identifier == Guid.NewGuid() && r.TaxCode == "7701"),
                Tax = Mock.Of<ITax>(t => t.Name == "НДС" && t.Knd == "1151001" && t.Order693PeriodCode == "21" && t.Year == 2021)
            };
            var xml = Encoding.UTF8.GetBytes("<Файл ИдФайл=\"NO_NDS\"><Документ КНД=\"1151001\"/></Файл>");
            draft.Content.Write(xml, 0, xml.Length);
            // The related names take suffixes 8, 9 and 10: i = 0 gives "NO_NDS.8_7701_7701_1.xml".
            // Only the first two are expected as sections, so the third must not appear among
            // them.
            var related = new[] { DocumentContentType.DeclarationAttachment, DocumentContentType.ReportingAttachmentPart, DocumentContentType.WaitTicketRai }
                .Select((type, i) => new DocumentEntity(false, null) { Name = "NO_NDS." + (8 + i) + "_7701_7701_1.xml", ContentType = type, Order693ContentType = ContentType.Xml }).ToArray();
            foreach (var document in related)
                document.Content.Write(xml, 0, xml.Length);
            draft.RelatedDocuments = related;

            var package = SendFromDetails(draft);

            var description = package.GetDescriptionFile().To<LANBEREL.Tax.Transport.Packages.Xml.PackageXml>();
            // Verifies each file's detached CMS signature against the file's bytes; Verify fills
            // the certificate through ref, and its thumbprint names the signer.
            Func<LANBEREL.Tax.Transport.Packages.Xml.DocumentInfoXml, string> signer = file =>
            {
                X509Certificate2 certificate = null;
                CMS.Verify(ref certificate, new MemoryStream(package[file.Signatures.Single().Name].ContentAsArray), new MemoryStream(package[file.File.Name].ContentAsArray));
                return certificate.Thumbprint;
            };
            Assert.Equal(Ceo.Thumbprint, signer(description.GetMainDocument()));
            var sections = description.Documents.Where(d => d.DocumentType == "приложение").ToArray();
            // The section names are compared in order, so the package must keep the related
            // documents' order.
            Assert.Equal(related.Take(2).Select(d => d.Name), sections.Select(d => d.OriginalFileName));
            Assert.All(sections, d => Assert.Equal(Ceo.Thumbprint, signer(d)));
        }

        /// <summary>
        /// Sends the draft from its details, as <see cref="DraftSentFromItsDetails_ReachesTheOperatorSignedWithItsSections"/> tells, and
        /// answers the package that reached the operator's message service, opened with the tax office's key.
        /// </summary>
        internal static Package SendFromDetails(DocumentEntity draft)
        {
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            connection.Setup(c => c.IsCeo).Returns(true);
            connection.Setup(c => c.Company.CeoCertificateThumbprint).Returns(Ceo.Thumbprint);
            connection.Setup(c => c.CeoCertificate).Returns(Ceo);
            connection.Setup(c => c.Email).Returns("np@example.org");
            connection.Setup(c => c.Order693Guid).Returns("2AA1234567890");
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            // Only a query whose RouteIdentifier equals the draft route's identifier as a string
            // returns the connection; any other query gets the mock's default.
            dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<ConnectionQueryParam>(q => q.RouteIdentifier == draft.RelatedRoute.Identifier.ToString())))
                .Returns(new[] { connection.Object });
            // Both Reload calls hand back the same objects, so everything set up here survives a
            // reload.
            dal.Setup(d => d.Repositories.ConnectionRepository.Reload(connection.Object, It.IsAny<IInclude<IConnection>[]>())).Returns(connection.Object);
            dal.Setup(d => d.Repositories.DocumentRepository.Reload(draft, It.IsAny<IInclude<IDocument>[]>())).Returns(draft);
            // Each new message gets a fresh identifier, and that identifier later ties the saved
            // transfers to it.
            dal.Setup(d => d.Repositories.MessageRepository.CreateNew()).Returns(() => new MessageBuilder(new MessageEntity { Identifier = Guid.NewGuid() }));
            // draft.RelatedMessage is read when the query runs, not when it is set up, so the
            // query returns whatever the draft holds at that moment.
            dal.Setup(d => d.Repositories.MessageRepository.Query(It.IsAny<TaxMessageQueryParam>())).Returns(() => new[] { draft.RelatedMessage });
            var transfers = new List<ITransfer>();
            dal.Setup(d => d.Repositories.TransferRepository.CreateOutgoingTransfer(It.IsAny<IMessage>())).Returns((IMessage m) =>
            {
                var transfer = new TransferEntity { RelatedMessageIdentifier = m.Identifier, Direction = Direction.Outgoing };
                // CopyTo starts from the current position, so without the rewind a message already
                // written to would give an empty transfer.
                m.Content.Position = 0;
                m.Content.CopyTo(transfer.Content);
                return transfer;
            });
            dal.Setup(d => d.Repositories.TransferRepository.Save(It.IsAny<ITransfer>())).Callback<ITransfer>(transfers.Add);
            // Looks up the saved transfers by the message identifiers the query names, so the send
            // finds the transfers it saved itself.
            dal.Setup(d => d.Repositories.TransferRepository.Query(It.IsAny<TaxTransferQueryParam>(), It.IsAny<IInclude<ITransfer>[]>()))
                .Returns((TaxTransferQueryParam q, IInclude<ITransfer>[] i) => transfers.Where(t => q.ForMessages.Contains(t.RelatedMessageIdentifier.Value)).ToList());
            byte[] received = null;
            var service = new Mock<IMsgService>();
            // The sent stream is copied into bytes; received stays null unless SendMessage is
            // called, which the assert after the send checks.
            service.Setup(s => s.SendMessage(It.IsAny<Stream>())).Callback<Stream>(s => { var copy = new MemoryStream(); s.CopyTo(copy); received = copy.ToArray(); });
            var info = new Mock<IInfoService>();
            info.Setup(s => s.GetSelfPostServerInfo()).Returns(new PostServerInfo { CertificateData = TestCertificates.Rsa("POST").RawData, Email = "post@example.org" });
            // A real client whose private inner_channel field of ClientBase is set to the info
            // mock, so calls through it reach the mock instead of the endpoint.
            var infoClient = new InfoServiceClient(new BasicHttpBinding(), new EndpointAddress("http://localhost/InfoService.svc"));
            typeof(ClientBase<IInfoService>).GetField("inner_channel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(infoClient, info.As<IClientChannel>().Object);
            var wcf = new Mock<IWcfFactory> { DefaultValue = DefaultValue.Mock };
            // Every info proxy request returns a helper exposing that same client.
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>()))
                .Returns(Mock.Of<IWCFProxyHelper<InfoServiceClient, IInfoService>>(h => h.Proxy == infoClient));
            wcf.Setup(f => f.CreateMsgServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>()))
                .Returns(() => Client<MsgServiceClient, IMsgService>(service));
            // Declared first because the mail client lambda captures it; it is assigned by
            // Initialize below, before the send makes any mail client.
            IUnityContainer container = null;
            var mailClients = new Mock<IMailClientFactory>();
            mailClients.Setup(f => f.CreateWcfClient(It.IsAny<IConnection>(), It.IsAny<MailExchangeMode>())).Returns<IConnection, MailExchangeMode>((c, mode) =>
            {
                var client = new MailClientFactory(container.Resolve<ITaxSettingsService>(), wcf.Object, new CryptInfoFactory()).CreateWcfClient(c, mode);
                // Setting the private _isAuthDone field makes the client act as already signed in.
                client.GetType().GetField("_isAuthDone", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client, true);
                return client;
            });
            container = ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(dal.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object).Keep(wcf.Object).Keep(mailClients.Object)
                .Keep(Mock.Of<ICheckNeedRereleaseCertificate>(c => c.CanSign(It.IsAny<X509Certificate2>())))
                .Keep(Mock.Of<IMailExchangeLockRepository>(l => l.GraspLock(ModuleType.Tax, It.IsAny<IMailExchangeLockKey>(), 120)))
                .Initialize(typeof(TaxModule), "ConfigurerCommonAfter").Container;
            var updateLock = Mock.Of<IUpdateLock>();
            // The update lock repository is reached through the container's infrastructure DAL;
            // GraspLock gives out a mock lock and returns true.
            Mock.Get(container.Resolve<IInfrastructureDalFacade>().Repositories.UpdateLockRepository)
                .Setup(r => r.GraspLock(It.IsAny<int>(), It.IsAny<UpdateLockType>(), out updateLock)).Returns(true);
            var settings = container.Resolve<ITaxSettingsService>();
            // The tax office thumbprint and the server host must be saved before the send reads
            // them.
            settings.SaveSetting("tax:GPR3Thumbprint", TaxOffice.Thumbprint);
            settings.SaveSetting("inf:SosServerHost", "localhost");
            // The look-up returns the director's certificate only for its thumbprint, whatever the
            // role, and null otherwise.
            RegisterActivitySet(container, (thumbprint, role) => thumbprint == Ceo.Thumbprint ? Ceo : null);
            var shown = new ManualResetEventSlim();
            // The second argument keeps a strong reference to the handler. Each activity of the
            // run is run right away with a mock progress, and then the event is signalled.
            container.Resolve<IEventAggregator>().GetEvent<ActivityRunReportingEvent>().Subscribe(run =>
            {
                foreach (var activity in run.ActivitiesWithCallback.Keys)
                    activity.Run(new Mock<IProgressReport>().Object);
                shown.Set();
            }, true);
            var details = container.Resolve<ITaxDirtyDetailsViewModel>();
            details.SetDocument(draft, view => { });
            // Accepts the confirm dialog by running its OK command; Single throws unless exactly
            // one command has that name.
            details.ConfirmSendDialog.Raised += (s, e) => ((UserDialogNotification)e.Context).Commands.Single(c => c.Name == "utility:OKCommand").Command.Execute(null);
            Store("My", Ceo, true);
            Store("AddressBook", TaxOffice, true);

            try
            {
                details.Commands["Send"].Execute(null);

                // Wait returns false if the activity run was not reported within 60 seconds,
                // failing the test.
                Assert.True(shown.Wait(TimeSpan.FromSeconds(60)));
            }
            finally
            {
                // Removing the certificates in finally leaves the current user's stores as they
                // were, even if the send fails.
                Store("My", Ceo, false);
                Store("AddressBook", TaxOffice, false);
            }
            Assert.NotNull(received);
            var zip = new MemoryStream();
            // Writes the MIME body into zip, which is rewound before the package reads it.
            Mime.ParseFromStart(new MemoryStream(received), zip);
            zip.Position = 0;
            // The package is read with the tax office certificate, which the sent data was
            // encrypted for.
            var package = new Package();
            package.ReadUnwrapped(zip, TaxOffice);
            return package;
        }
    }
}
