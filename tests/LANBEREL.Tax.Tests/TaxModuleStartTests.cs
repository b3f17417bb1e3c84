/*
 * Checks that the tax module and its light variant each start in a shell, register
 * ITaxActivitiesSet and leave every registration resolvable, with the database replaced by Moq
 * mocks. WithDatabase prepares the mocked DAL and unit-of-work service on the start, and
 * Initialize then runs the module over them.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tests;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxModuleStartTests
    {
        /// <summary>
        /// DefaultValue.Mock makes every unset member return a further mock, so the chained setup
        /// in WithDatabase can reach Repositories.ConnectionRepository without setting each level.
        /// </summary>
        private readonly Mock<ITaxDalFacade> _dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };

        private readonly Mock<IDocument> _document = new Mock<IDocument> { DefaultValue = DefaultValue.Mock };

        /// <summary>
        /// SQL Server is a host we lack: the tax DAL stays behind its interfaces, with a connection.
        /// </summary>
        private ModuleStart WithDatabase(ModuleStart start)
        {
            // Any connection query answers with exactly one mocked connection, so code that looks
            // up connections during start finds one.
            _dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<ConnectionQueryParam>()))
                .Returns(new[] { new Mock<IConnection> { DefaultValue = DefaultValue.Mock }.Object });
            return start.WithInfrastructureSettings()
                .Keep(_dal.Object)
                .Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object);
        }

        [Fact]
        public void TaxModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var start = WithDatabase(ModuleStart.MainShell()).Initialize(typeof(TaxModule));

            Assert.Contains(typeof(ITaxActivitiesSet), start.Registered);
            // What the callers hand the dialogs: the company and the exchange they are opened for
            // (through the module's environment), the document of the attachment lists.
            var environment = start.Container.Resolve<ITaxModuleEnvironment>();
            // These parameters and the IDocument instance are put in place after Initialize but
            // before the resolve check, so the registrations that take them can be built.
            environment.AddParameter(ModuleEnvironmentParams.ReportingCompany, Mock.Of<ICompany>());
            environment.AddParameter(ModuleEnvironmentParams.DetailedExchange, _document.Object);
            start.Container.RegisterInstance(_document.Object);
            start.AssertEachRegistrationResolves();
        }

        [Fact]
        public void TaxLightModule_InitializesItsRegistrations_AndEachResolves()
        {
            var start = WithDatabase(ModuleStart.UsersShell()).Initialize(typeof(TaxLightModule));

            Assert.Contains(typeof(ITaxActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
