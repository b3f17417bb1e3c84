/*
 * Starts the CalviNia module in the main shell harness with an auto-mocking DAL facade and
 * unit-of-work service supplied. It then checks that ICalviNiaActivitiesSet is among the module's
 * registrations and that every registration resolves.
 */
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.LogicLayer.Activities;
using LANBEREL.CalviNia.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.CalviNia.Tests
{
    public class CalviNiaModuleStartTests
    {
        [Fact]
        public void CalviNiaModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var start = ModuleStart.MainShell()
                .Keep(new Mock<ICalviNiaDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<ICalviNiaUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(CalviNiaModule));

            Assert.Contains(typeof(ICalviNiaActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
