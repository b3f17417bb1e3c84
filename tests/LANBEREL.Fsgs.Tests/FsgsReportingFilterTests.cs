/*
 * Checks, through the module's container wiring, that the reporting filter publishes a new query
 * on each ApplyFilter and that clearing ToDate removes the end date from the next query it
 * publishes. The test subscribes to the same EventAggregator it registers in the container, so
 * every ReportingFilterChangedEvent the view model raises lands in one list, in the order it was
 * published.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Fsgs.Tests
{
    public class FsgsReportingFilterTests
    {
        /// <summary>
        /// The reports list's filter, applied again after its end date was cleared, lists the
        /// reports after that date again.
        /// </summary>
        [Fact]
        public void ReportsFilter_AppliedAgainWithoutItsEndDate_NoLongerEndsTheList()
        {
            var events = new EventAggregator();
            var published = new List<ReportingInformationQueryParam>();
            // The subscription is made before the view model is resolved, so no publication is
            // missed, and published[0] and published[1] belong to the first and second ApplyFilter
            // in that order.
            events.GetEvent<ReportingFilterChangedEvent>().Subscribe(q => published.Add(q));
            var filter = (FsgsReportingFilterViewModel)ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsgsUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep<IEventAggregator>(events)
                .Initialize(typeof(FsgsModule), "ConfigureOtherClasses").Container.Resolve<IFsgsReportingFilterViewModel>();

            filter.ToDate = new DateTime(2024, 3, 10);
            filter.Commands["ApplyFilter"].Execute(null);
            filter.ToDate = null;
            filter.Commands["ApplyFilter"].Execute(null);

            // If the filter kept the earlier end date after ToDate became null,
            // published[1].EndDate would still hold a value and the second assertion would fail.
            Assert.NotNull(published[0].EndDate);
            Assert.Null(published[1].EndDate);
        }
    }
}
