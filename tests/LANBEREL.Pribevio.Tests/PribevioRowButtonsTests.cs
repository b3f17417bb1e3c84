using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.Module;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Repository.Enums;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// Buttons of the social fund module's rows that only some rows can serve, on the module as its
    /// start registers it. Hosts stood in: the databases (the DALs behind their interfaces) and
    /// WPF's dispatcher.
    /// </summary>
    public class PribevioRowButtonsTests
    {
        private readonly Mock<IPribevioDalFacade> _dal = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IInfrastructureDalFacade> _database = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };

        private IUnityContainer Start()
        {
            return ModuleStart.MainShell().Keep(_dal.Object).Keep(new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(_database.Object)
                .Keep<IReportingInfoUpdatersSet>(new ReportingInfoUpdatersSet()) // as the infrastructure module registers it
                .Keep<IErrorsHandlerService>(new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null))
                .Keep(Mock.Of<IWorkersDictionary>()).Initialize(typeof(PribevioModule)).Container;
        }

        /// <summary>
        /// The reporting list, once the tree's filter arrives, lists a draft and a sent report:
        /// only the sent report's row offers «Просмотрено» (a draft has no viewed action).
        /// </summary>
        [Fact]
        public void ReportingList_OffersViewedOnASentReportsRow_AndNotOnADraftsRow()
        {
            var draft = new ReportingInformationEntity { ModuleType = ModuleType.Pribevio, IsDocument = true };
            var sent = new ReportingInformationEntity { ModuleType = ModuleType.Pribevio, IsExchange = true };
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
        public void ReportingList_ClickOnTheRowWhoseDetailsAreShown_EmptiesTheDetailsRegion()
        {
            var draft = new ReportingInformationEntity { ModuleType = ModuleType.Pribevio, IsDocument = true };
            var list = LoadedList(draft, new ReportingInformationEntity { ModuleType = ModuleType.Pribevio, IsExchange = true }, out var container);
            var details = new Region { Name = "pribevio:ReportDetailsRegion" };
            container.Resolve<IRegionManager>().Regions.Add(details);
            details.Add(new object());
            var row = list.Reports.Single(r => r.AdaptedItem == draft);
            row.IsSelected = true;

            list.Commands["ViewDetails"].Execute(row);

            Assert.Empty(details.Views);
        }

        /// <summary>The reporting list, once the tree's filter has loaded the two rows.</summary>
        private IPribevioReportingListViewModel LoadedList(IReportingInformation draft, IReportingInformation sent, out IUnityContainer container)
        {
            _database.Setup(f => f.Repositories.ReportingInfoRepository.Query(It.IsAny<ReportingInformationQueryParam>())).Returns(new IReportingInformation[] { draft, sent });
            container = Start();
            var list = container.Resolve<IPribevioReportingListViewModel>();
            list.ItemsPerPage = 20;
            // WPF's dispatcher, to which the list hands its page, runs the page here at once.
            typeof(PribevioReportingListViewModel).GetField("_runInUI", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(list, (Action<Action>)(a => a()));

            container.Resolve<IEventAggregator>().GetEvent<ReportingFilterChangedEvent>().Publish(new ReportingInformationQueryParam { ForCompanies = new[] { Mock.Of<ICompany>() }.ToList() });
            SpinWait.SpinUntil(() => list.Reports.Count() == 2 && !list.IsBusy, TimeSpan.FromSeconds(30));
            return list;
        }

        /// <summary>
        /// The sick-leave sheets request: a row's «Выбрать сотрудника» is off until the row's
        /// connection is chosen, and is asked again then, on the first row and on one added later.
        /// </summary>
        [Fact]
        public void SheetsRequest_OffersChooseWorker_OnceTheRowsConnectionIsChosen()
        {
            _dal.Setup(f => f.Repositories.ConnectionRepository.Query(It.IsAny<PribevioConnectionQueryParam>(), It.IsAny<IInclude<IConnection>[]>()))
                .Returns(new[] { Mock.Of<IConnection>() });
            var request = Start().Resolve<IPribevioRequestDisabiltySheetViewModel>();
            var choose = request.Commands["ChooseWorker"];
            var asked = 0;
            choose.CanExecuteChanged += (s, e) => asked++;

            var row = request.DisabiltySheetList.Single();
            Assert.False(choose.CanExecute(row));
            row.SelectedConnection = row.Connections.Single();
            Assert.Equal(1, asked);
            Assert.True(choose.CanExecute(row));

            row.Number = "900000000001";
            row.Snils = "112-233-445 95";
            request.Commands["AddDisabiltySheet"].Execute(null);
            var added = request.DisabiltySheetList.Last();
            Assert.False(choose.CanExecute(added));
            added.SelectedConnection = added.Connections.Single();
            Assert.Equal(2, asked);
            Assert.True(choose.CanExecute(added));
        }
    }
}
