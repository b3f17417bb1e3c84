/*
 * Starts OrgStructureModule in the main-shell harness with its DAL facade and unit-of-work service
 * mocked. It then checks that the activities set is registered and that every registration
 * resolves.
 */
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.OrgStructure.LogicLayer.Activities;
using LANBEREL.OrgStructure.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.OrgStructure.Tests
{
    public class OrgStructureModuleStartTests
    {
        [Fact]
        public void OrgStructureModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var start = ModuleStart.MainShell()
                .Keep(new Mock<IOrgStructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IOrgStructureUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(OrgStructureModule));

            Assert.Contains(typeof(IOrgStructureActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
