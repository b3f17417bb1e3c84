/*
 * Drives the admin module's ITransferService.ImportDataFromDb from another database through the
 * infrastructure and tax movers, with every DAL behind Moq objects. Each test gets a fresh
 * instance: the constructor makes a new temporary folder and points the two facades' Repositories
 * at the target sets, and Dispose deletes the folder. Start passes the shell every facade,
 * unit-of-work service and content-store migration the module needs, then resolves the transfer
 * service. One test carries a company and a tax document across. The other makes the target's
 * company query fail and expects the import to be refused before any save.
 */
using System;
using System.IO;
using System.Linq;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.LogicLayer.Services;
using LANBEREL.Admin.Module;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tests;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using FsgsServices = LANBEREL.Fsgs.LogicLayer.Services;
using InfrastructureSet = LANBEREL.Infrastructure.DAL.Repositories.IRepositorySet;
using TaxSet = LANBEREL.Tax.DAL.Repositories.IRepositorySet;

namespace LANBEREL.Admin.Tests
{
    /// <summary>
    /// The company import from another database of the program, from the admin program's
    /// ITransferService as its module registers it, through the infrastructure and tax movers. The
    /// stores stay behind the DALs' interfaces (SQL Server is a host we lack): the other database's
    /// contexts are made over its connection string but never queried.
    /// </summary>
    public class AdminCompanyImportTests : IDisposable
    {
        private const string OtherDatabase = "Data Source=other;Initial Catalog=LANBEREL.DB;Integrated Security=True";
        /// <summary>
        /// A new GUID-named folder for each test instance. It is passed as the source's file folder
        /// and matched by the GetRepositories setups.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Mock<IInfrastructureDalFacade> _infrastructure = new Mock<IInfrastructureDalFacade>();
        /// <summary>
        /// DefaultValue.Mock makes each repository of the target set a further Moq object, so
        /// Mock.Get can set it up or verify it later.
        /// </summary>
        private readonly Mock<InfrastructureSet> _infrastructureTarget = new Mock<InfrastructureSet> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<ITaxDalFacade> _tax = new Mock<ITaxDalFacade>();
        private readonly Mock<TaxSet> _taxTarget = new Mock<TaxSet> { DefaultValue = DefaultValue.Mock };

        public AdminCompanyImportTests()
        {
            Directory.CreateDirectory(_folder);
            _infrastructure.Setup(f => f.Repositories).Returns(_infrastructureTarget.Object);
            _tax.Setup(f => f.Repositories).Returns(_taxTarget.Object);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The unit-of-work services use DefaultValue.Mock so their calls return usable objects.
        /// The other modules' content-store migrations are Moq objects with no setups, so their
        /// calls return default values.
        /// </summary>
        private ITransferService Start()
        {
            return ModuleStart.AdminShell()
                .Keep(new Mock<IApplicationSettingsService>().Object)
                .Keep(new Mock<IAdminDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IAdminUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(_infrastructure.Object)
                .Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(_tax.Object)
                .Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<FsgsServices.IFsgsUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<LANBEREL.Fsrar.DAL.IFsrarContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.Talrefen.DAL.ITalrefenContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.CalviNia.DAL.ICalviNiaContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.Pribevio.DAL.IPribevioContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.Edo.DAL.IEdoContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.Services.DAL.IServicesContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.OrgStructure.DAL.IOrgStructureContentStoreMigration>().Object)
                .Initialize(typeof(AdminModule), "ConfigureContainerServices", "ConfigureContainerViewModels")
                .Container.Resolve<ITransferService>();
        }

        [Fact]
        public void Import_CarriesACompanyAndItsDocument_FromTheFilesOfASecondStore()
        {
            // The other database stores no inf:UseFileStore: the default, its documents in files.
            var company = new ProxyCompanyEntity((string)null) { Identifier = Guid.NewGuid() };
            var infrastructureSource = new Mock<InfrastructureSet> { DefaultValue = DefaultValue.Mock };
            Mock.Get(infrastructureSource.Object.CompaniesRepository).Setup(r => r.Query(It.IsAny<CompanyQueryParam>())).Returns(new[] { company });
            // Both sources are returned only for GetRepositories(true, _folder), so the import
            // must ask for a file-backed store in the folder it was given.
            _infrastructure.Setup(f => f.GetRepositories(true, _folder)).Returns(infrastructureSource.Object);
            var document = new Mock<IDocument> { DefaultValue = DefaultValue.Mock };
            var contentRead = false;
            // The getter flags every read of Content and returns a new two-byte stream each time.
            document.Setup(d => d.Content).Returns(() => { contentRead = true; return new MemoryStream(new byte[] { 1, 2 }); });
            var taxSource = new Mock<TaxSet> { DefaultValue = DefaultValue.Mock };
            Mock.Get(taxSource.Object.DocumentRepository).Setup(r => r.Query(It.IsAny<TaxDocumentQueryParam>())).Returns(new[] { document.Object });
            _tax.Setup(f => f.GetRepositories(true, _folder)).Returns(taxSource.Object);
            var savedDocuments = Mock.Get(_taxTarget.Object.DocumentRepository);
            // Save asserts that Content was read first, so the document's content is loaded from
            // the source before it is saved to the target.
            savedDocuments.Setup(r => r.Save(document.Object)).Callback(() => Assert.True(contentRead));
            var progress = new Mock<IProgressReport>();

            Start().ImportDataFromDb(OtherDatabase, _folder, progress.Object);

            Mock.Get(_infrastructureTarget.Object.CompaniesRepository).Verify(r => r.Save(company), Times.Once());
            savedDocuments.Verify(r => r.Save(document.Object), Times.Once());
            // The progress texts must match exactly, counts included: one company and one
            // document.
            progress.Verify(p => p.ReportProgress("Организации: перенесено 1"));
            progress.Verify(p => p.ReportProgress("Документы: перенесено 1"));
            progress.Verify(p => p.ReportProgress("Импорт завершен"));
        }

        [Fact]
        public void Import_FromADatabaseThatIsNotThisPrograms_IsRefused_BeforeAnythingIsSaved()
        {
            var transfer = Start();
            // The failure is set after Start, on the companies query of the set that Repositories
            // returns. The import has to turn it into the refusal below.
            Mock.Get(_infrastructureTarget.Object.CompaniesRepository).Setup(r => r.Query(It.IsAny<CompanyQueryParam>()))
                .Throws(new InvalidOperationException("Invalid object name 'dbo.Company'."));

            var error = Assert.Throws<InvalidOperationException>(() =>
                transfer.ImportDataFromDb(OtherDatabase, _folder, new Mock<IProgressReport>().Object));

            // The SQL error text is replaced by this message, in the same exception type.
            Assert.Equal("База данных не является базой данных этой программы", error.Message);
            Mock.Get(_infrastructureTarget.Object.CompaniesRepository).Verify(r => r.Save(It.IsAny<ICompany>()), Times.Never());
            // Repositories on the tax facade is never read, so the refusal comes before any tax
            // work starts.
            _tax.Verify(f => f.Repositories, Times.Never());
        }
    }
}
