using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Module.ReportingInformationUpdaters;
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Fsgs.Tests
{
    public class FsgsReportingListRowTests
    {
        /// <summary>
        /// The statistics reports list, as the module joins it, lists a draft and a sent report
        /// once the tree's filter arrives: only the sent report's row offers «Просмотрено» (a
        /// draft has no viewed action). Hosts stood in: the databases (the DALs behind their
        /// interfaces) and WPF's dispatcher.
        /// </summary>
        [Fact]
        public void ReportsList_OffersViewedOnASentReportsRow_AndNotOnADraftsRow()
        {
            var draft = new ReportingInformationEntity { ModuleType = ModuleType.Fsgs, IsDocument = true, RegionCode = "45" };
            var sent = new ReportingInformationEntity { ModuleType = ModuleType.Fsgs, IsExchange = true, RegionCode = "45" };
            var list = LoadedList(draft, sent, out _);

            var viewed = list.Commands["SetViewed"];
            Assert.False(viewed.CanExecute(list.Reports.Single(r => r.AdaptedItem == draft)));
            Assert.True(viewed.CanExecute(list.Reports.Single(r => r.AdaptedItem == sent)));
        }

        /// <summary>
        /// A second click on the row whose details are shown hides them: the details region of the
        /// list's view is emptied.
        /// </summary>
        [Fact]
        public void ReportsList_ClickOnTheRowWhoseDetailsAreShown_EmptiesTheDetailsRegion()
        {
            var draft = new ReportingInformationEntity { ModuleType = ModuleType.Fsgs, IsDocument = true, RegionCode = "45" };
            var list = LoadedList(draft, new ReportingInformationEntity { ModuleType = ModuleType.Fsgs, IsExchange = true, RegionCode = "45" }, out var container);
            var details = new Region { Name = "fsgs:ReportDetailsRegion" };
            container.Resolve<IRegionManager>().Regions.Add(details);
            details.Add(new object());
            var row = list.Reports.Single(r => r.AdaptedItem == draft);
            row.IsSelected = true;

            list.Commands["ViewDetails"].Execute(row);

            Assert.Empty(details.Views);
        }

        /// <summary>The list as the module makes it, once the tree's filter has loaded the two rows.</summary>
        private static IFsgsReportingListViewModel LoadedList(IReportingInformation draft, IReportingInformation sent, out IUnityContainer container)
        {
            var database = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            database.Setup(f => f.Repositories.ReportingInfoRepository.Query(It.IsAny<ReportingInformationQueryParam>())).Returns(new IReportingInformation[] { draft, sent });
            // The first instance kept stays: the list's database goes before the settings' own.
            container = ModuleStart.MainShell().Keep(database.Object).WithInfrastructureSettings()
                .Keep(new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsgsUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep<IReportingInfoUpdatersSet>(new ReportingInfoUpdatersSet()) // as the infrastructure module registers it
                .Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null))
                .Initialize(typeof(FsgsModule), "ConfigureOtherClasses").Container;
            // The module's ConfigureOtherClasses (which Mono refuses) registers its two updaters so.
            var updaters = container.Resolve<IReportingInfoUpdatersSet>();
            updaters.Register(container.Resolve<DocumentInformationUpdater>());
            updaters.Register(container.Resolve<ExchangeInformationUpdater>());
            var list = container.Resolve<IFsgsReportingListViewModel>();
            list.ItemsPerPage = 20;
            // WPF's dispatcher, to which the list hands its page, runs the page here at once.
            typeof(FsgsReportingListViewModel).GetField("_runInUI", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(list, (Action<Action>)(a => a()));

            container.Resolve<IEventAggregator>().GetEvent<ReportingFilterChangedEvent>().Publish(new ReportingInformationQueryParam { ForCompanies = new[] { Mock.Of<ICompany>() }.ToList() });
            SpinWait.SpinUntil(() => list.Reports.Count() == 2 && !list.IsBusy, TimeSpan.FromSeconds(30));
            return list;
        }
    }
}
