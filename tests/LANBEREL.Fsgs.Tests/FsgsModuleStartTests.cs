using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Fsgs.Tests
{
    public class FsgsModuleStartTests
    {
        /// <summary>
        /// SQL Server is a host we lack: the FSGS DAL stays behind its interfaces, and the
        /// infrastructure's settings store makes its settings as the database would. The
        /// infrastructure module starts first and makes the application's settings service, whose
        /// user settings (the database directory) the module's own settings service reads.
        /// </summary>
        private static ModuleStart WithDatabase(ModuleStart start)
        {
            var infrastructure = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            infrastructure.Setup(f => f.Repositories.SettingsRepository.CreateNew())
                .Returns(() => new SettingBuilder(new Mock<ISetting>().SetupAllProperties().Object));
            new ApplicationSettingsService(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object, infrastructure.Object,
                new Dictionary<Type, object> { { typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter() } });
            return start.Keep(infrastructure.Object)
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
            var start = WithDatabase(ModuleStart.UsersShell()).Initialize(typeof(FsgsLightModule));

            Assert.Contains(typeof(IFsgsActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }
    }
}
