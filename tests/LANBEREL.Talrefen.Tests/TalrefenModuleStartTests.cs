/*
 * Starts the Talrefen module in a main-shell host, with mocked DAL facade and unit-of-work service
 * kept in place. It then checks that the activities set is registered and that every registration
 * resolves.
 */
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.LogicLayer.Activities;
using LANBEREL.Talrefen.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Talrefen.Tests
{
    public class TalrefenModuleStartTests
    {
        [Fact]
        public void TalrefenModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            // DefaultValue.Mock makes the mocks' members return further mocks rather than nulls
            // while registrations are resolved.
            var start = ModuleStart.MainShell()
                .Keep(new Mock<ITalrefenDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<ITalrefenUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(TalrefenModule));

            Assert.Contains(typeof(ITalrefenActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
