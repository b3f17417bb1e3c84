/*
 * Runs the admin module's transfer service against a tax facade whose repository sets read and
 * write an in-memory store chosen by a flag. This checks that moving document contents between the
 * database store and the file store flips the inf:UseFileStore setting. The setting mock reads and
 * writes _useFileStore, and GetRepositories(flag) builds a TaxSet over _contents[flag]. The test
 * expects one migration to read from the current store and save into the other. The PFR facade
 * lives in a field, so a test can make it throw after Start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.LogicLayer.Services;
using LANBEREL.Admin.Module;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Admin.Tests
{
    /// <summary>
    /// The admin program's transfer jobs as its module registers them. The stores stay behind the
    /// DALs' interfaces (SQL Server is a host we lack): each repository set keeps the documents'
    /// contents of its store (database or files) in a dictionary.
    /// </summary>
    public class AdminTransferTests
    {
        /// <summary>
        /// Document contents by identifier, one dictionary per value of the useFileStore flag:
        /// false is the database store, true the file store.
        /// </summary>
        private readonly Dictionary<bool, Dictionary<Guid, byte[]>> _contents = new Dictionary<bool, Dictionary<Guid, byte[]>>
        {
            { false, new Dictionary<Guid, byte[]>() }, { true, new Dictionary<Guid, byte[]>() }
        };

        /// <summary>
        /// Backing value of the inf:UseFileStore setting. It starts false, so the first migration
        /// is expected to go to the file store.
        /// </summary>
        private bool _useFileStore;
        private readonly Mock<IUnitOfWorkScope> _taxScope = new Mock<IUnitOfWorkScope>();
        /// <summary>
        /// Kept as a field so a test can make GetRepositories throw after the module has been
        /// built.
        /// </summary>
        private readonly Mock<IPfrDalFacade> _pfr = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };

        private ModuleStart Start()
        {
            var settings = new Mock<IApplicationSettingsService>();
            // A lambda is returned so each read sees the field's current value rather than the
            // value at setup.
            settings.Setup(s => s.GetSetting<bool>("inf:UseFileStore")).Returns(() => _useFileStore);
            settings.Setup(s => s.SaveSetting("inf:UseFileStore", It.IsAny<bool>())).Callback<string, bool>((n, v) => _useFileStore = v);
            var tax = new Mock<ITaxDalFacade>();
            // Each call builds a new repository set over the store for the requested flag.
            tax.Setup(f => f.GetRepositories(It.IsAny<bool>())).Returns<bool>(TaxSet);
            var taxUoW = new Mock<ITaxUoWService>();
            taxUoW.Setup(u => u.GetScope()).Returns(_taxScope.Object);
            return ModuleStart.AdminShell()
                .Keep(settings.Object)
                .Keep(new Mock<IAdminDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IAdminUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(tax.Object).Keep(taxUoW.Object)
                .Keep(_pfr.Object)
                .Keep(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsgsUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<LANBEREL.Fsrar.DAL.IFsrarContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.Talrefen.DAL.ITalrefenContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.CalviNia.DAL.ICalviNiaContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.Pribevio.DAL.IPribevioContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.Edo.DAL.IEdoContentStoreMigration>().Object)
                .Keep(new Mock<IInfrastructureContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.Services.DAL.IServicesContentStoreMigration>().Object)
                .Keep(new Mock<LANBEREL.OrgStructure.DAL.IOrgStructureContentStoreMigration>().Object)
                .Initialize(typeof(AdminModule), "ConfigureContainerServices", "ConfigureContainerViewModels");
        }

        /// <summary>
        /// A tax repository set over one store: its documents read their content from that store
        /// when it is first read, and a save writes the content into it.
        /// </summary>
        private IRepositorySet TaxSet(bool useFileStore)
        {
            var store = _contents[useFileStore];
            var set = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock };
            var documents = Mock.Get(set.Object.DocumentRepository);
            // Every query yields fresh document mocks, one per stored id. A document from one
            // query shares no loaded content with the documents of another.
            documents.Setup(r => r.Query(It.IsAny<TaxDocumentQueryParam>())).Returns(() => store.Keys.Select(id =>
            {
                var document = new Mock<IDocument> { DefaultValue = DefaultValue.Mock };
                // The stream is created only when Content is first read. IsContentChanged turns
                // true at that point, which tells Save below whether there is anything to write.
                var content = new Lazy<Stream>(() => new MemoryStream(store[id]));
                document.Setup(d => d.Identifier).Returns(id);
                document.Setup(d => d.Content).Returns(() => content.Value);
                document.Setup(d => d.IsContentChanged).Returns(() => content.IsValueCreated);
                return document.Object;
            }).ToList());
            documents.Setup(r => r.Save(It.IsAny<IDocument>())).Callback<IDocument>(d =>
            {
                if (d.IsContentChanged)
                    store[d.Identifier] = ((MemoryStream)d.Content).ToArray();
            });
            return set.Object;
        }

        [Fact]
        public void Migration_MovesTheContentsToTheFileStore_AndBack_SwitchingTheStoreSetting()
        {
            var transfer = Start().Container.Resolve<ITransferService>();
            var id = Guid.NewGuid();
            // Three bytes start in the database store under one id.
            _contents[false][id] = new byte[] { 1, 2, 3 };
            var progress = new Mock<IProgressReport>();

            transfer.MigrateToAnotherStorage(progress.Object);

            // After one migration the setting points to the file store and the bytes sit there
            // under the same id. The tax scope must have committed, and the moved count of 1 must
            // have been reported.
            Assert.True(_useFileStore);
            Assert.Equal(new byte[] { 1, 2, 3 }, _contents[true][id]);
            _taxScope.Verify(s => s.Commit());
            progress.Verify(p => p.ReportProgress("Документы: перенесено 1"));

            // For the way back, the database store is emptied and the file copy given different
            // bytes. Finding those bytes in the database store afterwards proves they came from
            // the file store.
            _contents[false].Clear();
            _contents[true][id] = new byte[] { 4, 5 };
            transfer.MigrateToAnotherStorage(progress.Object);

            Assert.False(_useFileStore);
            Assert.Equal(new byte[] { 4, 5 }, _contents[false][id]);
        }

        [Fact]
        public void Migration_WhoseModuleFails_KeepsTheStoreSetting()
        {
            var transfer = Start().Container.Resolve<ITransferService>();
            // Set after Start, so the module builds normally and only the PFR step fails during
            // migration.
            _pfr.Setup(f => f.GetRepositories(It.IsAny<bool>())).Throws(new InvalidOperationException("нет связи с базой"));

            Assert.Throws<InvalidOperationException>(() => transfer.MigrateToAnotherStorage(new Mock<IProgressReport>().Object));

            // The exception escapes MigrateToAnotherStorage, and the setting stays on the database
            // store.
            Assert.False(_useFileStore);
        }
    }
}
