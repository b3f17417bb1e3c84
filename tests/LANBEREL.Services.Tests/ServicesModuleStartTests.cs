/*
 * Starts ServicesModule under the main-shell start helper. The DAL facade and the unit-of-work
 * service are mocks that return nested mocks, and the settings show the services page. The test
 * then checks that the activities set is registered and that every registration resolves.
 */
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.LogicLayer.EGRUL.Activities;
using LANBEREL.Services.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Services.Tests
{
    public class ServicesModuleStartTests
    {
        [Fact]
        public void ServicesModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var settings = new Mock<IApplicationSettingsService>();
            // The page flag is true so that the module goes on to register its views as well.
            settings.Setup(s => s.GetSetting<bool>("UI:ServicesPage.IsShowPage")).Returns(true);
            var start = ModuleStart.MainShell()
                .Keep(new Mock<IServicesDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IServicesUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(settings.Object)
                .Initialize(typeof(ServicesModule));

            Assert.Contains(typeof(IServicesActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
