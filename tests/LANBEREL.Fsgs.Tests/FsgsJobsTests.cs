/*
 * Runs the statistics activities that FsgsActivitiesSet hands out, with the set built by
 * reflection from whatever mocks and real services a test supplies. Each test prepares the DAL
 * facade, file service, WCF factory or info server mocks, asks the set for one activity and runs
 * it against a mocked progress report. It then checks the entities the activity changed, its calls
 * on the repositories and the statistics counter, and what it reported as errors. NewDocument
 * wires the DAL's document builder so that a document created for the test connection is one
 * tracked mock, and UpdateDepartments runs the departments' update for the two department tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Entities.Document;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Fsgs.Module.Activities;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using LANBEREL.Repository.Enums;
using TORDALOR.FSGS.LogicLayer.Infrastructure;
using TORDALOR.Utility.Misc;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Fsgs.Tests
{
    /// <summary>
    /// The statistics jobs as the module's activity set starts them; SQL Server and the operator's
    /// servers are hosts we lack, so the DAL and the WCF channel stay behind their interfaces.
    /// </summary>
    public class FsgsJobsTests
    {
        /// <summary>
        /// DefaultValue.Mock on these facades lets tests set up deep repository chains, and it
        /// keeps unset interface-typed members from returning null.
        /// </summary>
        private readonly Mock<IFsgsDalFacade> _dal = new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IFsgsUoWService> _uow = new Mock<IFsgsUoWService> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// _statistic, _history, _files and _progress use plain Moq behaviour: unset calls do
        /// nothing and return defaults, and tests verify the calls made on them.
        /// </summary>
        private readonly Mock<IFsgsReportingStatisticRepository> _statistic = new Mock<IFsgsReportingStatisticRepository>();
        private readonly Mock<IUserHistoryService> _history = new Mock<IUserHistoryService>();
        private readonly Mock<IFileService> _files = new Mock<IFileService>();
        private readonly Mock<IConnection> _connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IProgressReport> _progress = new Mock<IProgressReport>();
        private readonly Mock<IInfrastructureDalFacade> _infrastructure = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IInfrastructureActivitiesSet> _infrastructureActivities = new Mock<IInfrastructureActivitiesSet> { DefaultValue = DefaultValue.Mock };

        /// <summary>
        /// Identifier is fixed for the test's lifetime, so the repository matchers and the document
        /// builder compare against one value.
        /// </summary>
        public FsgsJobsTests()
        {
            _connection.Setup(c => c.Identifier).Returns(Guid.NewGuid());
        }

        /// <summary>
        /// Uses the constructor with the most parameters and fills each parameter with the first
        /// supplied service assignable to its type, or with null when none fits. Order matters only
        /// when two services fit one parameter. For example, the unknown-company import passes five
        /// services, so every other dependency of the set is null.
        /// </summary>
        private static FsgsActivitiesSet ActivitiesSet(params object[] services)
        {
            var constructor = typeof(FsgsActivitiesSet).GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return (FsgsActivitiesSet)constructor.Invoke(constructor.GetParameters()
                .Select(p => services.FirstOrDefault(p.ParameterType.IsInstanceOfType)).ToArray());
        }

        /// <summary>A new document as the DAL's builder makes it, with a content stream.</summary>
        private Mock<IDocument> NewDocument()
        {
            // SetupAllProperties records whatever the activity assigns, such as Type, Description
            // or FileName. The later Content setup replaces that property with one MemoryStream
            // returned on every read, so written bytes can be read back.
            var document = new Mock<IDocument>();
            document.SetupAllProperties();
            document.Setup(d => d.Content).Returns(new MemoryStream());
            var builder = new Mock<IDocumentBuilder>();
            var built = new Mock<LANBEREL.Repository.DAL.Builders.IEntityBuilder<IDocument>>();
            // CreationDate returns the builder itself for chaining. ForConnection answers only for
            // the test connection, so a document created for any other connection gets Moq's
            // default, null.
            builder.Setup(b => b.CreationDate(It.IsAny<DateTime>())).Returns(builder.Object);
            builder.Setup(b => b.ForConnection(_connection.Object)).Returns(built.Object);
            built.Setup(b => b.Done()).Returns(document.Object);
            _dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(builder.Object);
            return document;
        }

        /// <summary>
        /// The import runs in two steps: the can-import activity reads the file and finds the
        /// company, and only then is its ImportActivity run to store the draft.
        /// </summary>
        [Fact]
        public void AccountantReportImport_RecognisesTheCompanyByInn_AndSavesTheReportAsItsDraft()
        {
            const string report = "<Файл ВерсФорм=\"5.01\"><Документ КНД=\"0710099\" ОтчетГод=\"2024\" Период=\"34\">" +
                                  "<СвНП><НПЮЛ ИННЮЛ=\"7701234567\"/></СвНП></Документ></Файл>";
            // The lambda opens a new stream on each call, so every read of the file starts at
            // position 0.
            _files.Setup(f => f.OpenFile("c:/in/NO_BOUPR.xml", false)).Returns(() => new MemoryStream(Encoding.UTF8.GetBytes(report)));
            var company = new Mock<ICompany>();
            company.Setup(c => c.CompanyShortName).Returns("ООО Ромашка");
            _connection.Setup(c => c.Company).Returns(company.Object);
            // The connection query matches only an INN equal to the file's ИННЮЛ attribute with
            // IsAvailable true, and the company's short name is what CompanyName must report.
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<FsgsConnectionQueryParam>(q => q.Inn == "7701234567" && q.IsAvailable == true)))
                .Returns(new[] { _connection.Object });
            var document = NewDocument();
            // Eight services are passed; constructor parameters of any other type receive null.
            var activities = ActivitiesSet(_dal.Object, _uow.Object, _statistic.Object, _files.Object, _history.Object, new Mock<IWindowsIdentifyService>().Object, _infrastructure.Object, _infrastructureActivities.Object);

            var canImport = activities.GetCanAccountantDocImportActivity();
            canImport.SetImporInfo("c:/in/NO_BOUPR.xml");
            canImport.Run(_progress.Object);
            // ImportDescription is the failure message, so a refusal explains itself in the test
            // output.
            Assert.True(canImport.CanImport, canImport.ImportDescription);
            Assert.Equal("ООО Ромашка", canImport.CompanyName);
            canImport.ImportActivity.Run(_progress.Object);

            Assert.Equal(DocumentType.AccountantReport, document.Object.Type);
            Assert.Equal("Бухгалтерская (финансовая) отчетность", document.Object.Description);
            // PeriodCode and Year match the Период and ОтчетГод attributes of Документ, and the
            // content is compared byte for byte with the original text.
            Assert.Equal("34", document.Object.PeriodCode);
            Assert.Equal(2024, document.Object.Year);
            Assert.True(document.Object.IsDirty);
            Assert.Equal(report, Encoding.UTF8.GetString(((MemoryStream)document.Object.Content).ToArray()));
            _dal.Verify(d => d.Repositories.DocumentRepository.Save(document.Object));
            // A newly stored draft raises the connection's Dirty counter.
            _statistic.Verify(s => s.IncrementCounter(_connection.Object, CounterType.Dirty));
            Assert.IsType<CheckDocumentActivity>(canImport.ImportActivity.CheckActivity);
        }

        [Fact]
        public void AccountantReportImport_OfAnUnknownCompany_IsRefused()
        {
            // The file carries no СвНП element and no connection query is set up, so Query falls
            // back to the DAL mock's default and no connection is found.
            _files.Setup(f => f.OpenFile("c:/in/NO_BOUPR.xml", false)).Returns(() => new MemoryStream(Encoding.UTF8.GetBytes(
                "<Файл ВерсФорм=\"5.01\"><Документ КНД=\"0710099\" ОтчетГод=\"2024\" Период=\"34\"/></Файл>")));
            var activities = ActivitiesSet(_dal.Object, _uow.Object, _statistic.Object, _files.Object, _history.Object);

            var canImport = activities.GetCanAccountantDocImportActivity();
            canImport.SetImporInfo("c:/in/NO_BOUPR.xml");
            canImport.Run(_progress.Object);

            Assert.False(canImport.CanImport);
            Assert.Null(canImport.ImportActivity);
        }

        /// <summary>
        /// A single Error-level control result from the check service is enough to mark the dirty
        /// document invalid and report a validation error through progress.
        /// </summary>
        [Fact]
        public void CheckDocument_WithControlErrors_MarksTheReportInvalid()
        {
            var document = new Mock<IDocument>();
            document.Setup(d => d.IsDirty).Returns(true);
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<FsgsConnectionQueryParam>())).Returns(new[] { _connection.Object });
            var error = new Mock<IControlCheckResult>();
            error.Setup(r => r.CheckResultType).Returns(ControlCheckResultType.Error);
            var check = new Mock<IDocumentCheckService>();
            check.Setup(c => c.Check(It.IsAny<IDocument>())).Returns(new[] { error.Object });

            var activity = ActivitiesSet(_dal.Object, _uow.Object, check.Object, new Mock<IEventAggregator>().Object).GetCheckActivity(document.Object);
            activity.Run(_progress.Object);

            Assert.False(activity.IsDocumentValid);
            _progress.Verify(p => p.ReportValidationError(It.IsAny<string>()));
        }

        [Fact]
        public void CopyDocument_SavesTheCopyAsANewDraft_NamedWithTheCopysDate()
        {
            var source = new Mock<IDocument>();
            source.Setup(d => d.Content).Returns(new MemoryStream(Encoding.UTF8.GetBytes("<report/>")));
            // The source name ends in a twelve-digit yyyyMMddHHmm stamp. The copy keeps everything
            // before it and writes its own CreateDate there, as the expected name below shows.
            source.Setup(d => d.FileName).Returns("0601009_1_1_12345678_2024_3__202403251530.xml");
            source.Setup(d => d.Type).Returns(DocumentType.Report);
            source.Setup(d => d.Description).Returns("П-1");
            var copy = NewDocument();
            // CreateDate is set on the builder's document, so the stamp in the new name is
            // predictable.
            copy.Setup(d => d.CreateDate).Returns(new DateTime(2024, 4, 2, 9, 5, 0));

            var activity = ActivitiesSet(_dal.Object, _uow.Object, _statistic.Object, _history.Object, new Mock<IWindowsIdentifyService>().Object)
                .GetCopyDocumentsActivity(source.Object, _connection.Object, true);
            activity.Run(_progress.Object);

            // Result must be the builder's document itself, not a further copy.
            Assert.Same(copy.Object, activity.Result);
            Assert.Equal("0601009_1_1_12345678_2024_3__202404020905.xml", copy.Object.FileName);
            Assert.Equal("П-1", copy.Object.Description);
            Assert.Equal("<report/>", Encoding.UTF8.GetString(((MemoryStream)copy.Object.Content).ToArray()));
            _dal.Verify(d => d.Repositories.DocumentRepository.Save(copy.Object));
            _statistic.Verify(s => s.IncrementCounter(_connection.Object, CounterType.Dirty));
        }

        [Fact]
        public void ExpressReportSend_ToABlockedDepartment_IsRefusedBeforeThePackageIsBuilt()
        {
            _connection.Setup(c => c.Department.RegNumber).Returns("045-001");
            var info = new Mock<IInfoService>();
            // The info server reports the connection's department as blocked, and the send must
            // stop before a package is built, so PackExchange and the Dirty counter decrement are
            // verified never to happen.
            info.Setup(i => i.GetFsgsInfo("045-001")).Returns(new PFRInfo { Blocked = true });
            var wcf = new Mock<IWcfFactory>();
            // The lambda calls Client anew for each proxy request over the same info mock.
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>()))
                .Returns(() => Client<InfoServiceClient, IInfoService>(info));
            var packages = new Mock<IPackageService>();

            var send = ActivitiesSet(_dal.Object, _uow.Object, _statistic.Object, wcf.Object, packages.Object,
                    new Mock<IFsgsSettingsService>().Object, _infrastructure.Object, _infrastructureActivities.Object, new Mock<ILoggerFacade>().Object)
                .GetExpressStatisticalSendActivity(new Mock<IDocument>().Object, _connection.Object);
            send.Run(_progress.Object);

            // IsHalted is declared on IActivity, hence the cast.
            Assert.True(((IActivity)send).IsHalted);
            Assert.False(send.IsDocumentSendCorrect);
            // The reported error names the blocked department's registration number.
            _progress.Verify(p => p.ReportError(It.Is<Exception>(e => e.Message.Contains("045-001"))));
            packages.Verify(p => p.PackExchange(It.IsAny<IDocumentExchange>()), Times.Never());
            _statistic.Verify(s => s.DecrementCounter(It.IsAny<IConnection>(), CounterType.Dirty), Times.Never());
        }

        /// <summary>Runs the departments' update against an info server that holds changed data of 045-001.</summary>
        private IUpdateActivity UpdateDepartments(IDepartment department)
        {
            _dal.Setup(d => d.Repositories.ConnectionRepository.QueryCount(It.IsAny<FsgsConnectionQueryParam>())).Returns(1);
            _dal.Setup(d => d.Repositories.DepartmentRepository.Query(It.IsAny<FsgsDepartmentQueryParam>())).Returns(new[] { department });
            IUpdateLock updateLock = new Mock<IUpdateLock>().Object;
            // The out value in a Moq setup is what every matching call hands back, so the lock the
            // activity grasps is the same object verified as released below.
            _infrastructure.Setup(i => i.Repositories.UpdateLockRepository.GraspLock(It.IsAny<int>(), UpdateLockType.FsgsConnectionParams, out updateLock)).Returns(true);
            var info = new Mock<IInfoService>();
            info.Setup(i => i.GetHashFsgsInfo("045-001")).Returns(-1);
            // Two of the server's values feed the first test: an email and TimeZone 3, which it
            // expects copied onto the department, and Flags 1, which it expects as the
            // department's WorkMode. The empty Certificates array lets the second test drop a
            // stored certificate.
            info.Setup(i => i.GetFsgsInfo("045-001")).Returns(new PFRInfo { Email = "togs45@stat.example", TimeZone = 3, PackageVersion = 0, Flags = 1, Certificates = new byte[0][] });
            var wcf = new Mock<IWcfFactory>();
            wcf.Setup(f => f.CreateInfoServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<int?>()))
                .Returns(() => Client<InfoServiceClient, IInfoService>(info));
            var settings = new Mock<IFsgsSettingsService>().Object;

            // A real ClientsRepository is built over the settings and WCF factory mocks, so
            // proxies come from the wcf setup above; its third argument is null.
            var update = ActivitiesSet(_dal.Object, _uow.Object, settings, new ClientsRepository(settings, wcf.Object, null), _infrastructure.Object,
                    new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .GetUpdateDepartmentsInfoActivity(UpdateMode.Update);
            update.Run(_progress.Object);
            // The release is verified inside the helper, so both department tests check that the
            // lock is given back after the run.
            _infrastructure.Verify(i => i.Repositories.UpdateLockRepository.ReleaseLock(updateLock));
            return update;
        }

        [Fact]
        public void UpdateDepartments_TakesTheChangedDepartmentFromTheInfoServer_AndSavesIt()
        {
            var department = new Mock<IDepartment>();
            department.SetupAllProperties();
            department.Object.RegNumber = "045-001";
            department.Setup(d => d.Certificates).Returns(new IDepartmentCertificate[0]);

            var update = UpdateDepartments(department.Object);

            // IsHalted is false after the run. WorkMode is expected to equal the server's Flags of
            // 1, and TimeZone becomes a nullable short of 3.
            Assert.False(update.IsHalted);
            Assert.Equal("togs45@stat.example", department.Object.Email);
            Assert.Equal((short?)3, department.Object.TimeZone);
            Assert.Equal(1, department.Object.WorkMode);
            _dal.Verify(d => d.Repositories.DepartmentRepository.Save(department.Object));
        }

        /// <summary>
        /// A stored department, read by its certificates' stored thumbprints, whose certificate the
        /// info server no longer names is saved without it, and reading it again doesn't bring it back.
        /// </summary>
        [Fact]
        public void UpdateDepartments_OfAStoredDepartmentWhoseCertificateTheServerDropped_SavesItWithout()
        {
            // The certificate goes into the current user's AddressBook store so the department can
            // be read by its thumbprint. The finally block removes it again, leaving the store as
            // it was.
            var certificate = TestCertificates.Rsa("CN=ТОГС 045-001");
            var store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                // ProxyDepartmentEntity is created by reflection from the DAL entities assembly,
                // with the list of stored thumbprints as its constructor argument.
                var department = (IDepartment)Activator.CreateInstance(typeof(IDepartment).Assembly.GetType("LANBEREL.Fsgs.DAL.Entities.ProxyDepartmentEntity", true),
                    new List<string> { certificate.Thumbprint });
                department.RegNumber = "045-001";

                UpdateDepartments(department);

                _dal.Verify(d => d.Repositories.DepartmentRepository.Save(department));
                // IsCertificatesChanged together with the empty list shows that the saved
                // department dropped the certificate the server no longer names.
                Assert.True(department.IsCertificatesChanged);
                Assert.Empty(department.Certificates);
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }

        [Fact]
        public void UpdateRepresented_RegistersEachRepresentedConnectionOnTheServer_UnderTheRepresentative()
        {
            var representative = new Mock<ICompany>();
            representative.Setup(c => c.Identifier).Returns(Guid.NewGuid());
            var represented = new Mock<ICompany>();
            represented.Setup(c => c.InnString).Returns("7701234567");
            _connection.Setup(c => c.Company).Returns(represented.Object);
            _connection.Setup(c => c.Okpo).Returns("12345678");
            _connection.Setup(c => c.Department.RegNumber).Returns("045-001");
            // Only connections represented for this representative's identifier are returned.
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<FsgsConnectionQueryParam>(q => q.RepresentedForCompanyIdentifier == representative.Object.Identifier)))
                .Returns(new[] { _connection.Object });
            var events = new EventAggregator();
            // The subscriber answers the request for the abonent identifier, and the registration
            // data must carry this value as RepresentativeIdentifier.
            events.GetEvent<RequestSOSAbonentIdentifierEvent>().Subscribe(a => a.AbonentIdentifier = "abonent-7");
            var registry = new Mock<IAbonentRegService>();
            registry.Setup(r => r.RegisterRepresentedFsgsAbonent(It.IsAny<FsgsRepresentedRegData>())).Returns(new FsgsRegResult { IsSuccess = true });
            var wcf = new Mock<IWcfFactory>();
            // Proxies for represented abonents are requested with the FSGSAbonent entity type and
            // false; the string and port arguments may be anything.
            wcf.Setup(f => f.CreateAbonentRegServiceProxy(It.IsAny<string>(), It.IsAny<int>(), It.IsAny<string>(), It.IsAny<string>(), false, CERepEntityType.FSGSAbonent))
                .Returns(() => Client<AbonentRegServiceClient, IAbonentRegService>(registry));

            var update = ActivitiesSet(_dal.Object, _uow.Object, wcf.Object, new Mock<IFsgsSettingsService>().Object, events, new Mock<ILoggerFacade>().Object)
                .GetUpdateRepresentedActivity();
            update.ForCompany(representative.Object);
            update.Run(_progress.Object);

            registry.Verify(r => r.RegisterRepresentedFsgsAbonent(It.Is<FsgsRepresentedRegData>(d =>
                d.Inn == "7701234567" && d.Okpo == "12345678" && d.DepartmentCode == "045-001" && d.RepresentativeIdentifier == "abonent-7")));
            // No string error was reported through progress.
            _progress.Verify(p => p.ReportError(It.IsAny<string>()), Times.Never());
        }
    }
}
