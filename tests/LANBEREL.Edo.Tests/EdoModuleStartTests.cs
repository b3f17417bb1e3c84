/*
 * Initializes the module on a shell with mocked DAL facade, unit of work and settings, then checks
 * that IEdoActivitiesSet is among its registrations and that every registration it made resolves.
 */
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.Module;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    public class EdoModuleStartTests
    {
        [Fact]
        public void EdoModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var settings = new Mock<IApplicationSettingsService>();
            settings.Setup(s => s.GetSetting<bool>("UI:DocumentsPage.IsShowPage")).Returns(true);
            var start = ModuleStart.MainShell()
                .Keep(new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(settings.Object)
                .Initialize(typeof(EdoModule));

            Assert.Contains(typeof(IEdoActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
