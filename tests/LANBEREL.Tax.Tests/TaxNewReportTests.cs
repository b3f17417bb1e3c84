/*
 * A single test checks that the report parameters view model reloads routes when another reporting
 * company is announced on the event aggregator. The mocked DAL answers connection queries with
 * routes chosen by the queried company's identifier, so the view model's route selection depends
 * only on which company it asks about.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Views;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxNewReportTests
    {
        /// <summary>
        /// The new report's parameters preselect the only route of the first company; choosing a
        /// company with two routes then leaves the route to the user.
        /// </summary>
        [Fact]
        public void NewReport_ForAnotherCompany_DropsTheFirstCompanysRoute()
        {
            var first = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid());
            var second = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid());
            var firstRoute = Mock.Of<ITaxRoute>();
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            // The query callback reads q.CompanyIdentifier. The first company gets its single
            // route, and any other company gets two fresh routes, leaving nothing to preselect.
            dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.IsAny<ConnectionQueryParam>())).Returns((ConnectionQueryParam q, IInclude<IConnection>[] i) => new[]
            {
                Mock.Of<IConnection>(c => c.Routes == (q.CompanyIdentifier == first.Identifier ? new[] { firstRoute } : new[] { Mock.Of<ITaxRoute>(), Mock.Of<ITaxRoute>() }))
            });
            var aggregator = new EventAggregator();
            // The module environment names the first company as the reporting company; the same
            // aggregator instance is passed so the later publish reaches this view model.
            var view = new TaxReportParamsViewModel(Mock.Of<IRegionManager>(), dal.Object, new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object,
                Mock.Of<ITaxModuleEnvironment>(e => e.GetParameter(ModuleEnvironmentParams.ReportingCompany) == first), Mock.Of<IFormSchemasFacade>(), aggregator,
                null, Mock.Of<IGlobalCommands>(), Mock.Of<ITaxCompanyFormsRepository>());
            // Navigation loads the environment's company; with exactly one route, that route is
            // selected.
            view.OnNavigatedTo(null);
            Assert.Same(firstRoute, view.SelectedRoute);

            // Announcing the second company makes the view model query again, and with two routes
            // the selection is cleared.
            aggregator.GetEvent<CompanyForReportingSelectedEvent>().Publish(new CompanyForReportingSelectedEventArg(second));

            Assert.Null(view.SelectedRoute);
        }
    }
}
