using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using LANBEREL.FormInfrastructure;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.Module;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using TORDALOR.Net.MIME;
using TORDALOR.Utility.Misc;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
    /// <summary>
    /// A letter and imported reports as the module's screens make and send them: written in the
    /// letter's editor or read from disk, saved as a draft and sent from the draft's details
    /// through the express send to the operator's message server. The database (the DAL
    /// facades), the operator's servers (their WCF services) and the crypto provider (a
    /// certificate locator over test certificates) are stood in.
    /// </summary>
    public class PfrLetterSendTests : IDisposable
    {
        private const string RegNumber = "087-001-123456";
        private static readonly X509Certificate2 Director = TestCertificates.Rsa("Директор");
        private static readonly X509Certificate2 Department = TestCertificates.Rsa("УПФР 087-001");
        private static readonly X509Certificate2 MessageServer = TestCertificates.Rsa("Почтовый сервер");
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pfr-letter-" + Guid.NewGuid().ToString("N"));
        private readonly StreamPkcsCryptoService _crypto = new StreamPkcsCryptoService(new MemoryCertificateLocator(new[] { Director, Department }, new[] { Department, Director }));
        private readonly List<IDocumentExchange> _drafts = new List<IDocumentExchange>();
        private readonly List<byte[]> _sent = new List<byte[]>();
        private IConnection _connection;

        public PfrLetterSendTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static T Entity<T>(string name, params object[] arguments)
        {
            return (T)Activator.CreateInstance(typeof(IDocument).Assembly.GetType("LANBEREL.Pfr.DAL.Entities." + name), arguments);
        }

        /// <summary>The info service's client over the fake service, with the endpoint the program shows.</summary>
        private static IWCFProxyHelper<InfoServiceClient, IInfoService> InfoClient(Mock<IInfoService> service)
        {
            var client = new InfoServiceClient(new BasicHttpBinding(), new EndpointAddress("http://operator.example/info"));
            typeof(ClientBase<IInfoService>).GetField("inner_channel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client, service.As<IClientChannel>().Object);
            return Mock.Of<IWCFProxyHelper<InfoServiceClient, IInfoService>>(h => h.Proxy == client);
        }

        /// <summary>
        /// The mail client tells the server the version of the program it runs in, the entry
        /// assembly, which the test runner's domain lacks (and the programs' WPF entry points can't
        /// be entered here): a program with an empty Main is entered first.
        /// </summary>
        private void InAProgram()
        {
            var program = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Program"), AssemblyBuilderAccess.Save, _dir);
            var type = program.DefineDynamicModule("Program", "Program.exe").DefineType("Program");
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            program.SetEntryPoint(main);
            program.Save("Program.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(_dir, "Program.exe"));
        }

        /// <summary>The main program's pension module over the stand-ins, with <paramref name="dialogs"/> as the infrastructure module's.</summary>
        private IUnityContainer Program(IDialogService dialogs)
        {
            // The database: the DAL's own entities, each exchange saved kept as a draft, the
            // connection found, the update and mail locks taken.
            var dal = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
            var exchanges = Mock.Get(dal.Object.Repositories.ExchangeRepository);
            exchanges.Setup(r => r.CreateNew()).Returns(() => new DocumentExchangeBuilder(Entity<IDocumentExchange>("DocumentExchangeEntity", false)));
            exchanges.Setup(r => r.Reload(It.IsAny<IDocumentExchange>(), It.IsAny<IInclude<IDocumentExchange>[]>()))
                .Returns((IDocumentExchange e, IInclude<IDocumentExchange>[] i) => e);
            exchanges.Setup(r => r.Save(It.IsAny<IDocumentExchange>())).Callback<IDocumentExchange>(e => { if (!_drafts.Contains(e)) _drafts.Add(e); });
            Mock.Get(dal.Object.Repositories.DocumentRepository).Setup(r => r.CreateNew()).Returns(() => new DocumentBuilder(Entity<IDocument>("DocumentEntity")));
            var department = new Mock<IPFRDepartment> { DefaultValue = DefaultValue.Mock };
            department.SetupAllProperties();
            department.Setup(d => d.PFRCode).Returns("087-001");
            department.Setup(d => d.CertThumbprint).Returns(Department.Thumbprint);
            department.Object.PackageVersion = PackageVersion.Ver_1_2;
            var company = new Mock<ICompany> { DefaultValue = DefaultValue.Mock };
            company.SetupAllProperties();
            company.Object.InnString = "3301000000";
            company.Object.CeoCertificateThumbprint = Director.Thumbprint;
            company.Setup(c => c.CeoCertificate).Returns(Director);
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            connection.SetupAllProperties();
            connection.Object.Company = company.Object;
            connection.Object.RegistrationNumber = RegNumber;
            connection.Object.MainPfrDepartment = department.Object;
            connection.Object.CryptMode = CryptMode.ToDepartment;
            _connection = connection.Object;
            Mock.Get(dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.IsAny<PfrConnectionQueryParam>())).Returns(new[] { connection.Object });
            Mock.Get(dal.Object.Repositories.ConnectionRepository).Setup(r => r.QueryCount(It.IsAny<PfrConnectionQueryParam>())).Returns(1);
            var infrastructure = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            var updateLock = Mock.Of<IUpdateLock>();
            Mock.Get(infrastructure.Object.Repositories.UpdateLockRepository)
                .Setup(r => r.GraspLock(It.IsAny<int>(), It.IsAny<UpdateLockType>(), out updateLock)).Returns(true);
            var mailLocks = new Mock<IMailExchangeLockRepository>();
            mailLocks.Setup(l => l.GraspLock(ModuleType.Pfr, It.IsAny<IMailExchangeLockKey>(), It.IsAny<int>())).Returns(true);
            // The operator's servers: the message server takes what is sent, the info service names it.
            var server = new Mock<IMsgService>();
            server.Setup(s => s.SendMessage(It.IsAny<Stream>())).Callback<Stream>(s => { var copy = new MemoryStream(); s.CopyTo(copy); _sent.Add(copy.ToArray()); });
            var info = new Mock<IInfoService>();
            info.Setup(s => s.GetSelfPostServerInfo()).Returns(new PostServerInfo { CertificateData = MessageServer.RawData, Email = "pfr@operator.example" });
            var wcf = new Mock<IWcfFactory>();
            wcf.Setup(f => f.CreateMsgServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>())).Returns(() => FakeWcfClients.Client<MsgServiceClient, IMsgService>(server));
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>())).Returns(() => InfoClient(info));
            // The crypto provider: the test certificates, no provider known, its store left alone.
            var providers = new Mock<ICryptInfoFactory>();
            providers.Setup(p => p.GetCryptoProviderInfo(Director)).Returns((CryptoProviderInfo)FormatterServices.GetUninitializedObject(typeof(CryptoProviderInfo)));
            // What the infrastructure module gives: the director's certificate fit to sign (as with
            // inf:CheckCertificateCanSign off).
            var reissue = new Mock<ICheckNeedRereleaseCertificate>();
            reissue.Setup(r => r.CanSign(Director)).Returns(true);
            return ModuleStart.MainShell()
                .Keep(dal.Object)
                .Keep(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(infrastructure.Object)
                .Keep(mailLocks.Object)
                .Keep(wcf.Object)
                .Keep<ICryptoService>(_crypto)
                .Keep(providers.Object)
                .Keep(Mock.Of<ICertificateInstaller>())
                .Keep(dialogs)
                .Keep(reissue.Object)
                .Initialize(typeof(PfrModule), "ConfigureContainerCommonAfter").Container;
        }

        /// <summary>The draft's details send it once the send is confirmed.</summary>
        private static void SendFromDetails(IUnityContainer container, IDocumentExchange draft)
        {
            var details = container.Resolve<IPfrDirtyDetailsViewModel>();
            details.SetExchange(draft);
            details.ConfirmSendDialog.Raised += (s, e) =>
                ((UserDialogNotification)e.Context).Commands.Single(c => c.Name == "utility:OKCommand").Command.Execute(null);
            details.Commands["Send"].Execute(null);
        }

        /// <summary>What reached the message server, opened with the department's key.</summary>
        private Package Opened(byte[] sent)
        {
            var zip = new MemoryStream();
            Mime.ParseFromStart(new MemoryStream(sent), zip);
            zip.Position = 0;
            return Package.Load(zip, true, true, false, _crypto, Department);
        }

        [Fact]
        public void LetterWithAnAttachmentSentFromItsDraftReachesTheDepartment()
        {
            var attachment = Path.Combine(_dir, "работники.xls");
            File.WriteAllBytes(attachment, new byte[] { 0xD0, 0xCF, 0x11, 0xE0 });
            // The infrastructure module's dialogs: the file the user picks.
            var dialogs = new Mock<IDialogService>();
            dialogs.Setup(d => d.ExecuteSelectFileDialog(It.IsAny<string>())).Returns(new Pair<DialogResult, string>(DialogResult.OK, attachment));
            var container = Program(dialogs.Object);

            // The worker-state request, opened for creation as the report parameters screen opens it
            // (its printing needs WPF, which doesn't run here).
            var letter = container.Resolve<IWorkerStateRequestViewModel>(new ParameterOverride("printFacade", null));
            container.Resolve<IEventAggregator>().GetEvent<CreateExchangeEvent>().Publish(new CreateExchangeEventArgs(ViewMode.Create, null, _connection));
            letter.BodyText = "Прошу сообщить о статусе работника";
            letter.Commands["AddAttachmentCommand"].Execute(null);
            letter.Commands["SaveCommand"].Execute(null);

            InAProgram();
            SendFromDetails(container, _drafts.First());

            // The department's key opens what reached the message server.
            var package = Opened(_sent.Single());
            Assert.Equal("Прошу сообщить о статусе работника", Encoding.GetEncoding(1251).GetString(package.FirstDocumentOfType(DocumentType.Letter).Content));
            Assert.Equal(File.ReadAllBytes(attachment), package.FirstDocumentOfType(DocumentType.LetterAttachment).Content);
        }

        /// <summary>
        /// Report files as the import screen takes them: read from disk by the file import, each
        /// saved by its exchange import as a draft of its own, and sent from the draft's details.
        /// </summary>
        [Fact]
        public void ImportedReportsSentFromTheirDraftsReachTheDepartment()
        {
            var container = Program(Mock.Of<IDialogService>());
            var activities = container.Resolve<IPfrActivitiesSet>();
            var errors = new List<Exception>();
            var progress = new Mock<IProgressReport>();
            progress.Setup(p => p.ReportError(It.IsAny<Exception>())).Callback<Exception>(errors.Add);
            var files = new[] { PfrModuleJobsTests.SzvM(_dir, RegNumber), PfrModuleJobsTests.SzvM(_dir, RegNumber) };

            var import = activities.GetImportFileActivity(files);
            import.Run(progress.Object);
            foreach (var document in import.ImportedDocuments)
                activities.GetImportExchangeActivity(_connection, new[] { document }, null).Run(progress.Object);
            InAProgram();
            foreach (var draft in _drafts.ToList())
                SendFromDetails(container, draft);

            Assert.Empty(errors);
            Assert.Equal(2, _sent.Count);
            Assert.Equal(files.Select(File.ReadAllBytes), _sent.Select(s => Opened(s).FirstDocumentOfType(DocumentType.PackageIS).Content));
        }
    }
}
