using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The infrastructure modules' start in their programs, up to their first view; the database
    /// is behind the DAL's interfaces.
    /// </summary>
    public class InfrastructureModuleStartTests
    {
        private static ModuleStart WithDatabase(ModuleStart start)
        {
            return start.Keep(new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object);
        }

        [Fact]
        public void InfrastructureModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var start = WithDatabase(ModuleStart.MainShell()).Initialize(typeof(InfrastructureModule));

            Assert.Contains(typeof(ISyncService), start.Registered);
            start.AssertEachRegistrationResolves();
        }

        [Fact]
        public void InfrastructureLightModule_InitializesItsRegistrations_AndEachResolves()
        {
            // The tray's notify service needs the desktop's notification area.
            var start = WithDatabase(ModuleStart.UsersShell()).Keep(Mock.Of<INotifyIconService>()).Initialize(typeof(InfrastructureLightModule));

            Assert.Contains(typeof(IApplicationSettingsService), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
