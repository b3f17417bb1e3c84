/*
 * Checks that each module, started in its own shell with the two data services replaced by mocks,
 * registers the activities set and that every registration it makes can be resolved. The mocks use
 * DefaultValue.Mock, so members the module reads from them during start return further mocks
 * rather than null.
 */
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
	public class PfrModuleStartTests
	{
		[Fact]
		public void PfrModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
		{
			var start = ModuleStart.MainShell()
				.Keep(new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
				.Keep(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object)
				.Initialize(typeof(PfrModule));

			// A module that registers the set but cannot build it would still pass this check, so
			// the next line resolves every registration as well.
			Assert.Contains(typeof(IPfrActivitiesSet), start.Registered);
			start.AssertEachRegistrationResolves();
		}

		[Fact]
		public void PfrLightModule_InitializesItsRegistrations_AndEachResolves()
		{
			// The light module starts in the users shell, where the full module starts in the main
			// shell.
			var start = ModuleStart.UsersShell()
				.Keep(new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
				.Keep(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object)
				.Initialize(typeof(PfrLightModule));

			Assert.Contains(typeof(IPfrActivitiesSet), start.Registered);
			start.AssertEachRegistrationResolves();
		}
	}
}
