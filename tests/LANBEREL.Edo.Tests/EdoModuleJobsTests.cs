/*
 * Exercises the EDO module end to end at four points, with most collaborators mocked. A letter
 * package goes through the real file services and is written, read back and validated. The
 * contractors list loads from a mocked repository. A letter is sent through a mocked chain of
 * document builders. The company editor's registration action runs against fake WCF clients. Each
 * test builds its own mocks and objects, so no state is shared between tests.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Services;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Edo.Module;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Edo.Repository.Services.PackageFileServices;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.InfoServiceProxy.EDOServiceReference;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Edo.Tests
{
    public class EdoModuleJobsTests
    {
        /// <summary>
        /// Builds the facade from concrete create, verify, crypto, zip and XML serialization
        /// services, so the package test runs the real file pipeline rather than mocks.
        /// </summary>
        static IPackageFileFacadeService FileFacade()
        {
            return new PackageFileFacadeService(new PackageFileCreateService(), new PackageFileVerifyService(),
                new PackageFileCryptoService(), new PackageFileZipService(),
                new XmlSerializationService(new XmlSerializersFactory()));
        }

        [Fact]
        public void BuiltPackage_IsWrittenReadAndValidatedByPackageService()
        {
            // The same facade instance is used to build, write and read the package, and to
            // deserialize its description file at the end.
            var facade = FileFacade();
            // The builder is picked by exchange type and started with CreateNew; the exchange,
            // participants, file and description are then set on it before GetResult is called.
            var builder = new PackageBuildService(facade).GetBuilderBy(DocumentExchangeType.Letter).CreateNew();
            builder.SetupExchange(DocumentExchangeType.Letter, "exchange-1", 11, "письмо", "group-1");
            builder.SetupParticipants(ParticipantRole.Sender, "sender-id", ParticipantRole.Recipient, "recipient-id");
            // The returned value is kept so that, after the round trip, added.First.Name can be
            // used to find the same file in the package that was read back.
            var added = builder.AddFile(new byte[] { 1, 2, 3 }, false, false, new System.Security.Cryptography.X509Certificates.X509Certificate2[0]);
            // Packs the description into the package before GetResult; the check on ExchangeGuid
            // below reads it from the description file of the read package.
            builder.PackDescription();
            var package = builder.GetResult();

            var service = new PackageService(facade);
            var stream = new MemoryStream();
            service.Write(package, stream);
            // After writing, the MemoryStream's position sits at the end of the data; without
            // rewinding, Read would start at the end and find nothing.
            stream.Position = 0;
            // Reads into a fresh, empty package, so every asserted value can only have come from
            // the stream.
            var read = new DefaultPackage(DocumentType.Unknown);
            service.Read(read, stream);

            Assert.Equal(new byte[] { 1, 2, 3 }, read.GetFile(added.First.Name).ContentAsArray);
            // "exchange-1" is the value passed to SetupExchange above, so it has survived packing,
            // writing, reading and deserialization.
            Assert.Equal("exchange-1", facade.To<IPackageDescription>(read.GetDescriptionFile()).ExchangeGuid);
            Assert.Equal(PackageValidationStatus.Correct, service.Validate(read).Status);
        }

        [Fact]
        public void ContractorsList_LoadsContractorsFromRepository()
        {
            var contractor = new Mock<IContractingParty>().Object;
            var contractors = new Mock<IContractingPartyRepository>();
            // The query setup matches only an INN equal to the filter set on the view model and a
            // non-archived flag. Any other parameters fall through to Moq's default, and Single in
            // the assertion would fail.
            contractors.Setup(r => r.Query(It.Is<EdoContractorQueryParam>(q => q.Inn == "7700000000" && q.IsArchived == false)))
                       .Returns(new[] { contractor });
            var groups = new Mock<IContractorsGroupRepository>();
            groups.Setup(r => r.Query(It.IsAny<ContractorGroupQueryParam>())).Returns(new IContractorGroup[0]);
            var facade = new Mock<IEdoDalFacade>();
            facade.SetupGet(f => f.Repositories.ContractingPartyRepository).Returns(contractors.Object);
            facade.SetupGet(f => f.Repositories.ContractorsGroupRepository).Returns(groups.Object);
            var uow = new Mock<IEdoUoWService>();
            // A mocked read-only scope is supplied so that LoadContractors can open one; GetScope
            // is not set up here.
            uow.Setup(u => u.GetReadonlyScope()).Returns(new Mock<IUnitOfWorkScope>().Object);

            // The other constructor arguments are null; the test relies on loading contractors not
            // using them.
            var viewModel = new ContractorsListViewModel(facade.Object, uow.Object, null, null, null, null, null, null) { InnFilterValue = "7700000000" };
            viewModel.LoadContractors();

            // Assert.Same checks that the single adapter wraps the exact object the repository
            // returned, not a copy.
            Assert.Same(contractor, viewModel.ContractorAdapters.Single().AdaptedItem);
        }
        [Fact]
        public void SendMessage_StoresLetterAndCreatesItsExchange()
        {
            var content = new MemoryStream();
            var document = new Mock<IDocument>();
            document.SetupGet(d => d.Content).Returns(content);
            var configured = new Mock<IConfiguredDocument>();
            configured.Setup(b => b.Done()).Returns(document.Object);
            var withParty = new Mock<IContractingPartyDocument>();
            withParty.Setup(b => b.AssociateWithContractingParty(It.IsAny<IContractingParty>())).Returns(configured.Object);
            var connected = new Mock<IConnectedDocument>();
            connected.Setup(b => b.AssociateWithConnection(It.IsAny<IConnection>())).Returns(withParty.Object);
            var builder = new Mock<IDocumentBuilder>();
            // The chain Configure, AssociateWithConnection, AssociateWithContractingParty, Done
            // yields the document whose Content is the captured stream. Configure is matched only
            // for these exact arguments, so any other theme, type or flag gets null back from Moq.
            builder.Setup(b => b.Configure("Тема", "", "Тема", It.IsAny<System.DateTime>(), DocumentType.Letter, true)).Returns(connected.Object);
            var facade = new Mock<IEdoDalFacade>();
            facade.Setup(f => f.Repositories.DocumentRepository.CreateNew()).Returns(builder.Object);
            var uow = new Mock<IEdoUoWService>();
            uow.Setup(u => u.GetScope()).Returns(new Mock<IUnitOfWorkScope>().Object);
            var activity = new Mock<IActivity>();
            // With DefaultValue.Mock, activity getters that are not set up return mocks instead of
            // null.
            var activities = new Mock<IEdoActivitiesSet> { DefaultValue = DefaultValue.Mock };
            // The exchange-creating activity is returned only for the document built above; the
            // Verify on Run at the end proves that Send ran it.
            activities.Setup(a => a.GetCreateGroupEchangeActivity(document.Object)).Returns(activity.Object);
            var viewModel = new SendMessageViewModel(new EventAggregator(), facade.Object, uow.Object, activities.Object,
                new XmlSerializationService(new XmlSerializersFactory()), null, null)
            {
                SelectedConnection = new Mock<IConnection>().Object,
                LetterTheme = "Тема",
                LetterBody = "Текст"
            };

            viewModel.Send();

            // The letter body is decoded from the stream with code page 1251, so the check expects
            // the text in that encoding.
            Assert.Contains("Текст", System.Text.Encoding.GetEncoding(1251).GetString(content.ToArray()));
            activity.Verify(a => a.Run(It.IsAny<IProgressReport>()));
        }

        /// <summary>
        /// A new connection registered from the company editor's registration step: the operator's
        /// servers (hosts we lack) register the subscriber, then fail the join to the exchange rules
        /// that follows; the registration still ends, as registered.
        /// </summary>
        [Fact]
        public void Registration_WhoseJoinToTheRulesFails_StillEnds()
        {
            var certificate = TestCertificates.Rsa("EDO registration test");
            // The company carries an INN, a taxpayer type, a CEO certificate with its thumbprint,
            // and no main KPP.
            var company = Mock.Of<ICompany>(c => c.InnString == "7701234567" && c.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers
                && c.CeoCertificate == certificate && c.CeoCertificateThumbprint == certificate.Thumbprint && c.Codes.MainKpp == null);
            // SetupAllProperties makes the mock connection store whatever the editor assigns, so
            // the final assertion can read AbonentIdentifier back.
            var connection = new Mock<IConnection>().SetupAllProperties().Object;
            connection.Company = company;
            var dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
            // No existing connections are found, so the editor has to create one through the
            // CreateNew chain set up on the next line.
            dal.Setup(f => f.Repositories.ConnectionRepository.Query(It.IsAny<EdoConnectionQueryParam>())).Returns(new IConnection[0]);
            dal.Setup(f => f.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done()).Returns(connection);
            var registration = new Mock<IAbonentRegService>();
            registration.Setup(r => r.RegisterEdoAbonent(It.IsAny<EdoRegData>()))
                .Returns(new EdoRegResult { IsSuccess = true, Email = "abonent@example.org", AbonentIdentifier = "2BE1234567890" });
            var edo = new Mock<IEDOService>();
            // The join check for the issued identifier and thumbprint throws
            // CommunicationException, which models the operator's server failing after a
            // successful registration.
            edo.Setup(e => e.IsJoinReglamentSigned("2BE1234567890", certificate.Thumbprint)).Throws(new CommunicationException("Сервер недоступен"));
            var wcf = new Mock<IWcfFactory> { DefaultValue = DefaultValue.Mock };
            // Each Returns takes a lambda, so every proxy request gets a new fake client that
            // wraps the mocked service.
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>()))
                .Returns(() => Client<InfoServiceClient, IInfoService>(new Mock<IInfoService>()));
            wcf.Setup(f => f.CreateEDOServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>()))
                .Returns(() => Client<EDOServiceClient, IEDOService>(edo));
            // The registration proxy is matched only for the CEO certificate's thumbprint, a false
            // flag and the EDO entity type; other arguments fall back to the factory's default
            // mock.
            wcf.Setup(f => f.CreateAbonentRegServiceProxy(It.IsAny<string>(), It.IsAny<int>(), certificate.Thumbprint, It.IsAny<string>(), false, CERepEntityType.EDO))
                .Returns(() => Client<AbonentRegServiceClient, IAbonentRegService>(registration));
            var settings = new Mock<IEdoSettingsService>().Object;
            var events = new EventAggregator();
            SetModuleEditingCompanyActionEvent actions = null;
            // The subscription is made before any editor code runs, so the published actions are
            // captured; if nothing is published, actions stays null and the call in Task.Run
            // throws.
            events.GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(e => actions = e);
            // The editor type is found by name through reflection, and its InjectionConstructor is
            // invoked with positional arguments. Their order must match that constructor's
            // parameters exactly, and the nulls fill dependencies this path is expected not to
            // touch.
            var editor = (IEdoCompanyEditViewModel)typeof(EdoModule).Assembly.GetType("LANBEREL.Edo.Module.Views.EdoCompanyEditViewModel")
                .GetConstructors().Single(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
                .Invoke(new object[] { events, new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object, dal.Object, null, new ViewModelErrorsInfo(), settings,
                    new EdoReglamentService(settings, wcf.Object, Mock.Of<ILoggerFacade>(), Mock.Of<ICryptoService>()), null, null, null,
                    new Mock<IEdoActivitiesSet> { DefaultValue = DefaultValue.Mock }.Object, null, null, wcf.Object, Mock.Of<ILoggerFacade>() });
            // CanRegistrateOnServer is set to true, and the change observer is given a no-op
            // callback.
            editor.Setup(new CompanyForEditLoadedEvent { Company = company, CanRegistrateOnServer = true, ChangeObserver = new PropertyChangeObserver(() => { }) });
            editor.ConnectionIsNeeded = true;
            editor.MainTaxCode = "7701";

            // The registration action runs on a thread-pool task so the test can bound its
            // duration.
            var registering = Task.Run(() => actions.RegistrationAction());

            // The 10-second wait makes a hang fail the test instead of blocking the run; the
            // following Result check then requires the action to report true despite the
            // exception.
            Assert.True(registering.Wait(TimeSpan.FromSeconds(10)));
            Assert.True(registering.Result);
            Assert.Equal("2BE1234567890", connection.AbonentIdentifier);
        }
    }
}
