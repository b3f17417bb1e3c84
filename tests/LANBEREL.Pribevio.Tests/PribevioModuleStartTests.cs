/*
 * Starts the full module in the main shell and the light module in the users shell, each over
 * mocked store and unit-of-work services, then checks that the activities set is among the
 * registrations and that every registration resolves from the container.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Pribevio.Tests
{
    public class PribevioModuleStartTests
    {
        [Fact]
        public void PribevioModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            // DefaultValue.Mock makes every unset interface member return a further mock, so
            // services that read through the store facade get usable objects instead of null while
            // they are being resolved.
            var start = ModuleStart.MainShell()
                .Keep(new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(PribevioModule));

            Assert.Contains(typeof(IPribevioActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }

        [Fact]
        public void PribevioLightModule_InitializesItsRegistrations_AndEachResolves()
        {
            var start = ModuleStart.UsersShell()
                .Keep(new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                // The light module also registers the registry-from-sheets factory, which only the
                // main program's sheet view resolves, over the org structure module's workers.
                .Keep(Mock.Of<LANBEREL.OrgStructureInteraction.IWorkersDictionary>())
                .Initialize(typeof(PribevioLightModule));

            Assert.Contains(typeof(IPribevioActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
