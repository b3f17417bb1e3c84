/*
 * Unit tests of FSGS logic pieces over mocked DAL and unit-of-work services: counter updates when
 * a report is viewed, summed reporting counts, query rewriting for incoming mailings, the
 * accounting-reports interaction check and the reporting period table. The constructor wires one
 * company with one connection, and the connection repository returns that connection for any
 * query. Company-level counters and checks therefore see exactly that connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Fsgs.LogicLayer.CountersCalculator;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingPeriod;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.EventHandlers;
using LANBEREL.Fsgs.Module.IntermodularInteraction;
using LANBEREL.Fsgs.Module.ReportingQueryUpdate;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using TORDALOR.FSGS.DAL.Enums;
using Xunit;
using FsgsDocumentType = LANBEREL.Fsgs.Repository.Enums.DocumentType;

namespace LANBEREL.Fsgs.Tests
{
    public class FsgsModuleTests
    {
        private readonly Mock<IFsgsUoWService> _uow = new Mock<IFsgsUoWService>();
        private readonly Mock<IFsgsDalFacade> _dal = new Mock<IFsgsDalFacade>();
        private readonly Mock<IConnectionRepository> _connections = new Mock<IConnectionRepository>();
        private readonly Mock<IConnection> _connection = new Mock<IConnection>();
        private readonly Mock<ICompany> _company = new Mock<ICompany>();

        public FsgsModuleTests()
        {
            // Writable and read-only scopes both return the same inert scope mock, so code under
            // test can open and dispose scopes without a database.
            var scope = new Mock<IUnitOfWorkScope>().Object;
            _uow.Setup(u => u.GetScope(It.IsAny<UnitOfWorkScopeTransactionOptions>())).Returns(scope);
            _uow.Setup(u => u.GetReadonlyScope()).Returns(scope);
            var repositories = new Mock<IRepositorySet>();
            repositories.Setup(r => r.ConnectionRepository).Returns(_connections.Object);
            _dal.Setup(d => d.Repositories).Returns(repositories.Object);
            // Fresh Guids keep the company and connection identifiers distinct and let matchers
            // compare by the exact value.
            _company.Setup(c => c.Identifier).Returns(Guid.NewGuid());
            _connection.Setup(c => c.Identifier).Returns(Guid.NewGuid());
            _connection.Setup(c => c.Company).Returns(_company.Object);
            // Any connection query, whatever its parameters and includes, yields the single
            // connection.
            _connections.Setup(r => r.Query(It.IsAny<FsgsConnectionQueryParam>(), It.IsAny<UnitOfWork.IInclude<IConnection>[]>()))
                .Returns(new[] { _connection.Object });
        }

        [Fact]
        public void Statistic_ViewingAnAcceptedReport_TakesItOffTheAcceptedCounters()
        {
            var settings = new Mock<IApplicationSettingsService>();
            // Only this key is set up; any other GetSetting<bool> call on the loose mock returns
            // false.
            settings.Setup(s => s.GetSetting<bool>("UI:MainPage.IsShowCounters")).Returns(true);
            var calculator = new Mock<ICountersCalculator>();
            // Every CounterType gets a key with 0 except Accepted at 2, so no counter lookup
            // misses. The lambda builds a fresh array on each call.
            calculator.Setup(c => c.Calculate(It.IsAny<IEnumerable<Guid>>())).Returns(() => new[]
            {
                new FsgsCountersInfo
                {
                    ConnectionIdentifier = _connection.Object.Identifier,
                    Counters = Enum.GetValues(typeof(CounterType)).Cast<CounterType>().ToDictionary(c => c, c => c == CounterType.Accepted ? 2L : 0L)
                }
            });
            var statistic = new FsgsReportingStatisticRepository(_dal.Object, _uow.Object, calculator.Object, settings.Object,
                new Mock<IApplicationState>().Object, new Mock<IEventAggregator>().Object);
            var exchange = new Mock<IDocumentExchange>();
            exchange.Setup(e => e.Type).Returns(ExchangeType.Report);
            exchange.Setup(e => e.Status).Returns(DocumentExchangeStatus.Done);
            exchange.Setup(e => e.Category).Returns(DocumentExchangeCategory.ReportAccepted);
            exchange.Setup(e => e.Connection).Returns(_connection.Object);

            // The exchange is a done report of category ReportAccepted; marking it viewed takes
            // Accepted from 2 to 1.
            statistic.UpdateOnViewedChanged(exchange.Object, true);

            Assert.Equal(1, statistic.GetCounter(_connection.Object, CounterType.Accepted));
            // The company has only this one connection, so its Accepted total equals the
            // connection's 1.
            Assert.Equal(1, statistic.GetCounter(_company.Object, CounterType.Accepted));
        }

        [Fact]
        public void ReportingCount_AddsTheLetterCountersToProcessingAndRejected()
        {
            var statistic = new Mock<IFsgsReportingStatisticRepository>();
            // Each counter returns its enum value plus one, which is distinct per type and never
            // zero. A sum therefore shows exactly which counters were added, and a counter left
            // out would change the total.
            statistic.Setup(s => s.GetCounter(_company.Object, It.IsAny<CounterType>())).Returns<ICompany, CounterType>((c, t) => (long)t + 1);
            var arg = new GetReportingCountEventArg(new List<ICompany> { _company.Object });

            new GetReportingCountEventHandler(statistic.Object).Handle(arg);

            Assert.Equal((long)CounterType.Accepted + 1, arg.AcceptedCount);
            // ProcessingCount must be Processing's value plus one, added to
            // ProcessingOutgoingLetters' value plus one; RejectedCount is built the same way from
            // Rejected and RejectedLetters.
            Assert.Equal((long)CounterType.Processing + 1 + (long)CounterType.ProcessingOutgoingLetters + 1, arg.ProcessingCount);
            Assert.Equal((long)CounterType.Rejected + 1 + (long)CounterType.RejectedLetters + 1, arg.RejectedCount);
        }

        [Fact]
        public void ReportingQuery_IncomingMailings_SelectsStatisticsMailings()
        {
            var query = new ReportingInformationQueryParam { IsIncomingMailings = true };

            // Update returns the query, which is reassigned before the checks.
            query = new ReportingQueryUpdater(new Mock<ILoggerFacade>().Object).Update(query);

            // The Fsgs entry of Types must hold only the Mailing document type, and the query must
            // be marked incoming and include the Fsgs module.
            Assert.Equal(new List<int> { (int)FsgsDocumentType.Mailing }, query.Types[ModuleType.Fsgs]);
            Assert.True(query.IsIncoming);
            Assert.Contains(ModuleType.Fsgs, query.ForModules);
        }

        [Fact]
        public void AccountingReports_CanGoOnlyToACompanyWithAnAvailableConnection()
        {
            // Only a query for available connections whose first company identifier is this
            // company answers true. Any other QueryExists call gets the loose mock's default
            // false.
            _connections.Setup(r => r.QueryExists(It.Is<FsgsConnectionQueryParam>(p => p.IsAvailable == true && p.CompanyIdentifiers[0] == _company.Object.Identifier)))
                .Returns(true);
            var check = new AccountingReportsCanInteraction(_dal.Object, _uow.Object);
            var args = new ParamsCatalog<IntermodularInteractionRequestArgs>();

            // With no company identifier in the catalog, the check refuses.
            Assert.False(check.CanInteract(args));
            // The identifier goes in as its string form under CompanyIdentifierString.
            args.AddParameter(IntermodularInteractionRequestArgs.CompanyIdentifierString, _company.Object.Identifier.ToString());
            Assert.True(check.CanInteract(args));
        }

        [Fact]
        public void ReportingPeriods_HoldTheCodedPeriodsOfDocuments()
        {
            // Single throws unless exactly one period has code "1201", so the test also requires
            // that code to be unique.
            var period = new ReportingPeriodSet().AllPeriods.Single(p => p.PeriodCode == "1201");

            Assert.Equal("Январь", period.Description);
        }
    }
}
