/*
 * Runs the sessions report from the settings page down to the file it opens. The first test
 * initializes the main shell's infrastructure module with only four named container steps and
 * mocks for the database, application state, unit of work and shell helper. It then resolves the
 * page, fills in its fields and runs CreateReport. A Moq callback records each session query, and
 * the shell mock captures the text of the opened file. The second test calls CreateReportService
 * directly with no company and checks that the report still lists the session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Infrastructure.Module;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.IO;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The settings part "Отчет по сессиям" through the main program's infrastructure module, the
    /// company chosen in the program being archived (the page lists the active companies only).
    /// </summary>
    public class SessionReportsTests
    {
        [Fact]
        public void TheSessionsReport_WhenTheProgramsCompanyIsArchived_OpensWithNoCompany_AndReportsTheCompanyPicked()
        {
            // The only company the repository returns has a different INN from the program's
            // selected company set below, so the page's list holds no entry for the current
            // selection.
            var company = Mock.Of<ICompany>(c => c.InnString == "7701000002" && c.Identifier == Guid.NewGuid() && c.CompanyFullName == "ООО Ромашка");
            var queries = new List<SessionReportQueryParam>();
            var database = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            database.Setup(f => f.Repositories.CompaniesRepository.Query(It.IsAny<CompanyQueryParam>())).Returns(new[] { company });
            // The callback adds every query the page makes to the list, so the company and date
            // bounds can be checked after the command runs.
            database.Setup(f => f.Repositories.SessionRepository.Query(It.IsAny<SessionReportQueryParam>()))
                .Callback<SessionReportQueryParam, IInclude<ISession>[]>((query, includes) => queries.Add(query))
                .Returns(new[] { Mock.Of<ISession>(s => s.LogMessage == "NO_NDS sent" && s.StartDate == new DateTime(2026, 3, 2)) });
            var state = new Mock<IApplicationState>();
            state.SetupProperty(s => s.CurrentSelectedCompany, Mock.Of<ICompany>(c => c.InnString == "7701000001"));
            string opened = null;
            var shell = new Mock<IShellExecuteHelper>();
            // The report reaches the helper as a stream. It is rewound first so reading starts at
            // the beginning, wherever the writer left its position.
            shell.Setup(s => s.CreateAndOpenTemp(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<Stream>()))
                .Callback<string, string, Stream>((name, extension, content) =>
                {
                    content.Position = 0;
                    opened = new StreamReader(content, Encoding.UTF8).ReadToEnd();
                });
            // Only these four configuration methods of InfrastructureModule are run, named as
            // strings, instead of the module's whole initialization.
            var start = ModuleStart.MainShell().Keep(database.Object).Keep(state.Object)
                .Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object).Keep(shell.Object)
                .Initialize(typeof(InfrastructureModule), "ConfigureContainerCommon", "ConfigureContainerServices", "ConfigureContainerServicesHeavy", "ConfigureContainerViewModels");
            var page = (SessionReportsViewModel)start.Container.Resolve<ISessionReportsViewModel>();

            // Navigating to the page loads the company list. Index -1 means nothing is selected,
            // because the program's company is not among the companies listed.
            page.OnNavigatedTo(null);
            Assert.Equal(-1, page.SelectedCompanyIndex);
            // Index 0 is the one company that the repository mock returns.
            page.SelectedCompanyIndex = 0;
            page.FromDate = new DateTime(2026, 3, 1);
            page.ToDate = new DateTime(2026, 3, 31);
            page.SelectedFormat = ReportFormat.Html;
            page.Commands["CreateReport"].Execute(null);

            // Single also asserts that CreateReport ran exactly one session query.
            Assert.Equal(company.Identifier, queries.Single().CompanyIdentifier.Value);
            // The chosen end date is 31 March, but the query's ToDate is 1 April. The upper bound
            // sent is one day past the chosen end date, so sessions on 31 March fall inside it.
            Assert.Equal(new DateTime(2026, 4, 1), queries.Single().ToDate);
            Assert.Contains("NO_NDS sent", opened);
        }

        [Fact]
        public void TheSessionsReport_ForNoCompany_ListsTheSessionsOfAll()
        {
            var database = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            // The setup matches only a query whose CompanyIdentifier is null. Any other query
            // falls through to the mock's default result and would not yield this session, so the
            // assertion below would fail.
            database.Setup(f => f.Repositories.SessionRepository.Query(It.Is<SessionReportQueryParam>(q => q.CompanyIdentifier == null)))
                .Returns(new[] { Mock.Of<ISession>(s => s.LogMessage == "NO_NDS sent" && s.StartDate == new DateTime(2026, 3, 2)) });
            var service = new CreateReportService(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object, database.Object,
                null, Mock.Of<IVariableResources>());

            // The company arguments are null, which asks for every company. The range is given as
            // 1 March to 1 April, the same bounds the page sends for a March selection.
            using (var report = service.CreateSessionReportFor(null, null, new DateTime(2026, 3, 1), new DateTime(2026, 4, 1), ReportFormat.Html, "user"))
            {
                // The service returns the stream positioned wherever its writer stopped, so it is
                // rewound before the text is read.
                report.Position = 0;
                Assert.Contains("NO_NDS sent", new StreamReader(report, Encoding.UTF8).ReadToEnd());
            }
        }
    }
}
