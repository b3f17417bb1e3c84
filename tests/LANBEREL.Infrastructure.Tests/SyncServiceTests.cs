/*
 * Tests SyncService over mocks joined into one chain. The client factory gives a client whose
 * Authenticate returns the _server mock for any certificate, the unit-of-work service always
 * returns _scope, and the facade's companies repository is _companies. The company mock keeps its
 * property values, so the states the service writes onto it can be read back. Each test sets the
 * server's answer for one call and runs one service method with a confirmation callback that
 * always invokes ok. It then checks what ended up on the company, the repository and the scope.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Synchronization;
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Logging;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// Company synchronization through the sync service the infrastructure module registers.
    /// </summary>
    public class SyncServiceTests
    {
        private readonly Mock<IAuthenticatedSyncClient> _server = new Mock<IAuthenticatedSyncClient>();
        private readonly Mock<ICompaniesRepository> _companies = new Mock<ICompaniesRepository>();
        private readonly Mock<IUnitOfWorkScope> _scope = new Mock<IUnitOfWorkScope>();
        private readonly Mock<ICompany> _company = new Mock<ICompany>();
        private readonly SyncService _service;

        public SyncServiceTests()
        {
            var client = new Mock<ISynchronizationClient>();
            // Any certificate authenticates, so the company's empty certificate is enough to reach
            // the server mock.
            client.Setup(c => c.Authenticate(It.IsAny<X509Certificate2>())).Returns(_server.Object);
            var factory = new Mock<ISynchronizationClientFactory>();
            factory.Setup(f => f.GetSyncClient(It.IsAny<ILoggerFacade>(), It.IsAny<X509Certificate2>())).Returns(client.Object);
            var uow = new Mock<IInfrastructureUoWService>();
            uow.Setup(u => u.GetScope(It.IsAny<UnitOfWorkScopeTransactionOptions>())).Returns(_scope.Object);
            var facade = new Mock<IInfrastructureDalFacade>();
            facade.Setup(f => f.Repositories.CompaniesRepository).Returns(_companies.Object);

            // Must come before the assignments below. Without it the mock ignores property writes,
            // and they would read back as defaults.
            _company.SetupAllProperties();
            _company.Object.CeoCertificate = new X509Certificate2();
            _company.Object.SyncIdentifier = "acc-1";
            _service = new SyncService(factory.Object, Mock.Of<IApplicationSettingsService>(), uow.Object, facade.Object, Mock.Of<ILoggerFacade>());
        }

        [Fact]
        public void FullSyncToServerSendsCompanyAndModuleDataAndSavesSuccess()
        {
            var module = new Mock<IModuleSyncService>();
            // Registers a module sync service under ModuleType.Tax through a factory delegate. The
            // full sync is expected to call its SetDataToServer.
            _service.AddModuleSyncService(ModuleType.Tax, () => module.Object);
            _server.Setup(s => s.SetCompanyInfo(_company.Object, It.IsAny<X509Certificate2>())).Returns(new OperationStatus { IsSuccess = true });

            // The confirmation delegate calls ok at once, as if every question were agreed to.
            _service.FullSyncCompanyToServer(_company.Object, Mock.Of<IProgressReport>(), (text, ok, cancel) => ok());

            module.Verify(m => m.SetDataToServer(_company.Object, It.IsAny<Action<string, Action, Action>>()));
            // A successful SetCompanyInfo leads to the Success state and a sync date, saved
            // through the repository in a committed scope.
            Assert.Equal(SyncStates.Success, _company.Object.SyncState);
            Assert.NotNull(_company.Object.LastSyncDate);
            _companies.Verify(r => r.Save(_company.Object));
            _scope.Verify(s => s.Commit());
        }

        [Fact]
        public void CreatedAccountIdentifierIsKeptOnCompany()
        {
            _company.Object.SyncIdentifier = null;
            _server.Setup(s => s.CreateAccount(_company.Object, It.IsAny<X509Certificate2>()))
                .Returns(new AccountCreationInfo { CreationStatus = (AccountCreationStatus)1, AccountIdentifier = "acc-2" });

            // The service returns true and copies the account identifier the server returned onto
            // the company.
            Assert.True(_service.CreateSyncAccount(_company.Object, (text, ok, cancel) => ok()));

            Assert.Equal("acc-2", _company.Object.SyncIdentifier);
            // Creating the account also switches IsAllowSync on.
            Assert.True(_company.Object.IsAllowSync);
        }

        [Fact]
        public void FailedAccountCreationLeavesCompanyUnsynced()
        {
            _company.Object.SyncIdentifier = null;
            _server.Setup(s => s.CreateAccount(_company.Object, It.IsAny<X509Certificate2>()))
                .Returns(new AccountCreationInfo { CreationStatus = AccountCreationStatus.Error });

            // With the Error status the service returns false, leaves the identifier null and
            // never saves.
            Assert.False(_service.CreateSyncAccount(_company.Object, (text, ok, cancel) => ok()));

            Assert.Null(_company.Object.SyncIdentifier);
            _companies.Verify(r => r.Save(It.IsAny<ICompany>()), Times.Never());
        }

        [Fact]
        public void RefusedRemovalKeepsSyncAccount()
        {
            _company.Object.IsAllowSync = true;
            _server.Setup(s => s.RemoveCompanyInfo(_company.Object)).Returns(new OperationStatus { IsSuccess = false, ErrorDescription = "refused" });

            // Assert.Throws needs exactly Exception, not a subtype. The exception's message is the
            // server's ErrorDescription.
            var error = Assert.Throws<Exception>(() => _service.DisableSync(_company.Object));

            Assert.Equal("refused", error.Message);
            // A refused removal changes nothing on the company: the identifier set in the
            // constructor and the sync flag are both kept.
            Assert.Equal("acc-1", _company.Object.SyncIdentifier);
            Assert.True(_company.Object.IsAllowSync);
        }
    }
}
