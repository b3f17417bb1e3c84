using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Fsrar.Tests
{
    public class FsrarModuleStartTests
    {
        [Fact]
        public void FsrarModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var start = ModuleStart.MainShell()
                .Keep(new Mock<IFsrarDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsrarUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(FsrarModule));

            Assert.Contains(typeof(IFsrarActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
