/*
 * Drives the summary view model resolved from the infrastructure module's container, with the DAL
 * facade, unit-of-work service and shell helper mocked. The test sets a period and the HTML format
 * and runs the CreateReport command. It then checks the single reporting query that was sent and
 * the report text caught when the shell is asked to open it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Module;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository.Enums;
using LANBEREL.Tests;
using LANBEREL.Utility.IO;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The settings part "Сводная ведомость отправленных документов" through the main program's
    /// infrastructure module; the database is behind the DAL's interfaces and the opened report is
    /// caught at the shell's open.
    /// </summary>
    public class SummarySentDocumentsTests
    {
        [Fact]
        public void TheSummaryOfSentDocuments_ReadsTheCompanysOutgoingDocumentsOfThePeriod_AndOpensTheirReport()
        {
            var company = Mock.Of<ICompany>();
            var queries = new List<ReportingInformationQueryParam>();
            // DefaultValue.Mock makes the nested Repositories properties return mocks, which lets
            // the setups below reach through them.
            var database = new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock };
            database.Setup(f => f.Repositories.CompaniesRepository.Query(It.IsAny<CompanyQueryParam>())).Returns(new[] { company });
            // Records every query and returns the later document first, so the order check at the
            // end shows that the report reorders them.
            database.Setup(f => f.Repositories.ReportingInfoRepository.Query(It.IsAny<ReportingInformationQueryParam>()))
                .Callback<ReportingInformationQueryParam>(queries.Add)
                .Returns(new IReportingInformation[]
                {
                    new ReportingInformationEntity { FileName = "NO_NDS_2", CreationDate = new DateTime(2026, 3, 20), Status = StatementStatus.Accepted },
                    new ReportingInformationEntity { FileName = "NO_NDS_1", CreationDate = new DateTime(2026, 3, 2), Status = StatementStatus.Sent }
                });
            string opened = null;
            var shell = new Mock<IShellExecuteHelper>();
            // Matches only the HTML extension, so a report in any other format would leave opened
            // null.
            shell.Setup(s => s.CreateAndOpenTemp(It.IsAny<string>(), "HTML", It.IsAny<Stream>()))
                .Callback<string, string, Stream>((name, extension, content) =>
                {
                    // Rewinds so the whole stream is read, whatever position the writer left it
                    // at. ASCII is enough because only the Latin file names are checked.
                    content.Position = 0;
                    opened = new StreamReader(content, Encoding.ASCII).ReadToEnd();
                });
            var start = ModuleStart.MainShell().Keep(database.Object)
                .Keep(new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object).Keep(shell.Object)
                .Initialize(typeof(InfrastructureModule), "ConfigureContainerCommon", "ConfigureContainerServices", "ConfigureContainerServicesHeavy", "ConfigureContainerViewModels");
            var part = start.Container.Resolve<ISummarySentDocumentsListViewModel>();

            // Navigating loads the companies, and the only one the repository returns becomes
            // SelectedCompany.
            part.OnNavigatedTo(null);
            part.FromDate = new DateTime(2026, 3, 1);
            part.ToDate = new DateTime(2026, 3, 31);
            part.SelectedFormat = ReportFormat.Html;
            part.Commands["CreateReport"].Execute(null);

            var query = queries.Single();
            Assert.Same(company, part.SelectedCompany);
            Assert.Equal(new[] { company }, query.ForCompanies);
            Assert.False(query.IsIncoming);
            Assert.False(query.IsShowDirty);
            Assert.Equal(new DateTime(2026, 3, 1), query.StartDate);
            // The end of the period is widened to the last tick of 31 March, that is 1 April minus
            // one tick, so documents from any time on the last day are included.
            Assert.Equal(new DateTime(2026, 4, 1).AddTicks(-1), query.EndDate);
            Assert.NotNull(opened);
            // NO_NDS_1, created on 2 March, comes before NO_NDS_2, created on 20 March, although
            // the repository returned them the other way round.
            Assert.True(opened.IndexOf("NO_NDS_1") >= 0 && opened.IndexOf("NO_NDS_1") < opened.IndexOf("NO_NDS_2"));
        }
    }
}
