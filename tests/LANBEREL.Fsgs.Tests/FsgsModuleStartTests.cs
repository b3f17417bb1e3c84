/*
 * Boots the FSGS module and its light variant in a test host, each on its own shell. Each test
 * checks that the activities set is registered and that every registration resolves, with the
 * database layer replaced by mocks kept in the host.
 */
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Fsgs.Tests
{
    public class FsgsModuleStartTests
    {
        /// <summary>
        /// SQL Server is a host we lack: the FSGS DAL stays behind its interfaces.
        /// </summary>
        private static ModuleStart WithDatabase(ModuleStart start)
        {
            // DefaultValue.Mock makes members of these mocks that are not set up return further
            // mocks instead of null, so initialization code can reach nested DAL objects.
            return start.WithInfrastructureSettings()
                .Keep(new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsgsUoWService> { DefaultValue = DefaultValue.Mock }.Object);
        }

        [Fact]
        public void FsgsModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var start = WithDatabase(ModuleStart.MainShell()).Initialize(typeof(FsgsModule));

            Assert.Contains(typeof(IFsgsActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }

        [Fact]
        public void FsgsLightModule_InitializesItsRegistrations_AndEachResolves()
        {
            // The light module starts on the users shell, not the main shell, and must pass the
            // same checks.
            var start = WithDatabase(ModuleStart.UsersShell()).Initialize(typeof(FsgsLightModule));

            Assert.Contains(typeof(IFsgsActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
