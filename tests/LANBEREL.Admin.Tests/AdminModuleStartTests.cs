using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.LogicLayer.Activities;
using LANBEREL.Admin.LogicLayer.Services;
using LANBEREL.Admin.Module;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Admin.Tests
{
    public class AdminModuleStartTests
    {
        [Fact]
        public void AdminModule_RegistersItsServicesAndViewModels_AndEachResolves()
        {
            var start = ModuleStart.AdminShell()
                // SQL Server is a host we lack: the admin and infrastructure DAL facades / UoW services stay mocks.
                .Keep(new Mock<IAdminDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IAdminUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                // Mono refuses ConfigureContainerServices (it names WPF types), which keeps the view models' registrations from running too.
                .Initialize(typeof(AdminModule), "ConfigureContainerServices", "ConfigureContainerViewModels");

            Assert.Contains(typeof(IAdminActivitiesSet), start.Registered);
            Assert.Contains(typeof(IUserManager), start.Registered);
            Assert.Contains(typeof(ITransferService), start.Registered);
            Assert.Contains(typeof(ICleanerService), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
