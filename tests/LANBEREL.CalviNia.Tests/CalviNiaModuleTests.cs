/*
 * Checks two paths of the labour reporting module against mocked repositories. In the first,
 * DocumentInfoFactory turns a document into a list entry that opens by publishing an event. In the
 * second, CalviNiaReportingStatisticRepository answers the shell's reporting count request through
 * its event handler. Both share one company and one auto-mocking DAL facade, and Connection adds a
 * repository setup that resolves a new connection of that company by its identifier.
 */
using System;
using System.Collections.Generic;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.Enums;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;
using LANBEREL.CalviNia.Module.EventHandling;
using LANBEREL.CalviNia.Module.Events;
using LANBEREL.CalviNia.Module.Factories;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Extensions.Prism;
using Microsoft.Practices.Prism.Events;
using Moq;
using Xunit;

namespace LANBEREL.CalviNia.Tests
{
    /// <summary>
    /// The labour reporting module's list entry of a document and its reporting counters, with the
    /// store behind its interfaces.
    /// </summary>
    public class CalviNiaModuleTests
    {
        private readonly ICompany _company = Mock.Of<ICompany>(c => c.Identifier == Guid.NewGuid());
        private readonly Mock<ICalviNiaDalFacade> _dal = new Mock<ICalviNiaDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly ICalviNiaUoWService _uow = new Mock<ICalviNiaUoWService> { DefaultValue = DefaultValue.Mock }.Object;

        /// <summary>
        /// Each call adds a setup that matches only its own identifier, so several connections can
        /// be looked up side by side; all of them belong to _company.
        /// </summary>
        private IConnection Connection()
        {
            var connection = Mock.Of<IConnection>(c => c.Identifier == Guid.NewGuid() && c.Company == _company);
            Mock.Get(_dal.Object.Repositories.ConnectionRepository)
                .Setup(r => r.Query(It.Is<CalviNiaConnectionQueryParam>(q => q.Identifier == connection.Identifier)))
                .Returns(new[] { connection });
            return connection;
        }

        [Fact]
        public void ADraftReport_IsListedUnderItsFormNameAndCompany_AndOpensForEditing()
        {
            var connection = Connection();
            var report = Mock.Of<IReportInfo>(r => r.FormName == "Форма 1" && r.Period == PeriodType.FirstQuart);
            var document = Mock.Of<IDocument>(d => d.Identifier == Guid.NewGuid() && d.State == DocumentState.Created
                                                   && d.ConnectionIdentifier == connection.Identifier && d.ReportInfo == report);
            var events = new EventAggregator();
            CalviNiaOpenDocumentEventArg opened = null;
            // The true argument keeps the subscriber reference alive, so the lambda is not
            // collected before the event is published.
            events.GetEvent<CalviNiaOpenDocumentEvent>().Subscribe(a => opened = a, true);

            // The entry finds the document's company through the ConnectionRepository setup made
            // by Connection.
            var info = new DocumentInfoFactory(_dal.Object, _uow, events).GetInfoAbout(document);
            string view = null;
            info.Open(v => view = v);

            Assert.Equal("Форма 1", info.Description);
            // A document in state Created is shown as Dirty.
            Assert.Equal(StatementStatus.Dirty, info.Status);
            Assert.Same(_company, info.RelatedCompany);
            Assert.Equal("LANBEREL.CalviNia.Module.Views.CalviNiaDocumentView", view);
            // Open passes the view name to its callback and also publishes the open event with the
            // document, its connection and edit mode.
            Assert.Same(document, opened.Document);
            Assert.Same(connection, opened.Connection);
            Assert.Equal(ViewMode.Edit, opened.Mode);
        }

        [Fact]
        public void TheShellsCountRequest_GetsTheDraftsCountedAtStartForTheCompanysConnections()
        {
            var connections = new[] { Connection(), Connection() };
            // This setup matches the query for available, non-archived connections and returns
            // both connections.
            Mock.Get(_dal.Object.Repositories.ConnectionRepository)
                .Setup(r => r.Query(It.Is<CalviNiaConnectionQueryParam>(q => q.IsAvailable == true && q.IsArchive == false)))
                .Returns(connections);
            // Only a dirty count over exactly two connection identifiers gives 3; other count
            // queries fall back to the loose mock's 0.
            Mock.Get(_dal.Object.Repositories.DocumentRepository)
                .Setup(r => r.QueryCount(It.Is<CalviNiaDocumentQueryParam>(q => q.IsDirty == true && new List<string>(q.RelatedConnectionsIdentifiers).Count == 2)))
                .Returns(3);
            var settings = Mock.Of<IApplicationSettingsService>(s => s.GetSetting<bool>("UI:MainPage.IsShowCounters") == true);
            var state = Mock.Of<IApplicationState>(s => s.CompaniesAvailableForCurrentUser == new List<ICompany>());
            var events = new EventAggregator();
            var statistic = new CalviNiaReportingStatisticRepository(_dal.Object, _uow, events, settings, () => new CountersCalculator(_dal.Object, _uow), state);
            // Init runs before the handler subscribes, so the counts answered later are the ones
            // computed at start.
            statistic.Init();
            events.GetEvent<GetReportingCountEvent>().Subscribe(new GetReportingCountEventHandler(statistic));
            var request = new GetReportingCountEventArg(new List<ICompany> { _company });

            events.GetEvent<GetReportingCountEvent>().Publish(request);

            Assert.Equal(3, request.DirtyCount);
            // The total equals the dirty count here because the dirty count query is the only one
            // that returns anything but 0.
            Assert.Equal(3, request.TotalCount);
        }
    }
}
