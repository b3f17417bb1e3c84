/*
 * Tests FinRepSearchViewModel with hand-written implementations of its dependencies. The search
 * command calls BeginSearch, which answers at once through the result handler, and the view model
 * adds a query with a status. The download command calls BeginDownloadResult, which hands back a
 * stream; a statement is then built, saved under a unit of work and committed, the query leaves
 * the list, and an event is published. Because every step runs synchronously on the test thread,
 * the assertions can follow the commands directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.EGRUL.Repositories;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.FinancialReporting;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.Services.DAL.FinancialReporting.Repositories;
using LANBEREL.Services.DAL.Implementation;
using LANBEREL.Services.DAL.Includes;
using LANBEREL.Services.DAL.Repositories;
using LANBEREL.Services.LogicLayer.FinancialReporting;
using LANBEREL.Services.Module.Enums;
using LANBEREL.Services.Module.Events;
using LANBEREL.Services.Module.Views;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Specifications;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Xunit;

namespace LANBEREL.Services.Tests
{
    /// <summary>
    /// The financial reporting search of the services page: the search and the download go to the
    /// reporting service (here a stand-in that answers at once), the downloaded report is stored
    /// through the services store (an in-memory repository under the store's scope service).
    /// </summary>
    public class FinancialReportingSearchTests
    {
        /// <summary>
        /// This base64 certificate is parsed by X509Certificate2 here and in
        /// EgrulSearchAndOrderTests.
        /// </summary>
        internal const string Cert = "MIIB+jCCAWOgAwIBAgIUAmXdcXpUPhsGhrsqmt+tA1dnTEYwDQYJKoZIhvcNAQELBQAwDzENMAsGA1UEAwwEVGVzdDAeFw0yNjEyMTMxMzM0NDNaFw0zNjEyMTAxMzM0NDNaMA8xDTALBgNVBAMMBFRlc3QwgZ8wDQYJKoZIhvcNAQEBBQADgY0AMIGJAoGBAOzKOYk7+hAv/KeAK9Z4IU/X71/TeyZI/cGRFYzPXTKHWZ75H67F5ABv7kCp7t/scqANavbgtFpc1fM/egCH4Lw8nzO5a3+vhs1F+sNoJULUbR8XoGcVO8tZxfbLbzGjS+daFoLedjYeuh55m0x1V3oSUso3GZzafjTHmFG/XX87AgMBAAGjUzBRMB0GA1UdDgQWBBQvB6p4WlyDQVh2UBZ7ZMKiYS4a7TAfBgNVHSMEGDAWgBQvB6p4WlyDQVh2UBZ7ZMKiYS4a7TAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA4GBAKC/4EotDn5JcMl5wPp6RjgNhWI1j0XBxrsBjPVvI4FmkBpb8V8oVdKfQBF3xdhAYmEj3L9x4Nv6Dm9Ca/sw5eFXkR6zluRF6o5ize46xwTFtkrm15KFnSlS8aBWCEOJrydFz7Wxg3cIiqz43B8zN1few5bosb643cujt2knJe3T";

        private readonly Subsystem _subsystem = new Subsystem();
        private readonly Statements _statements = new Statements();
        private readonly Units _units = new Units();
        private readonly EventAggregator _events = new EventAggregator();

        private FinRepSearchViewModel NewSearch()
        {
            // Settings returns this company's identifier for the certificate setting, and State
            // lists the same company, so the view model finds it and BeginSearch receives a
            // certificate, which Subsystem asserts is not null.
            var company = new ProxyCompanyEntity(new X509Certificate2(Convert.FromBase64String(Cert))) { Identifier = Guid.NewGuid() };
            var state = new State { CompaniesAvailableForCurrentUser = new List<ICompany> { company } };
            return new FinRepSearchViewModel(_subsystem, new Facade(_statements), new ServicesUoWService(_units), new Inline(), _events,
                new Logger(), null, null, new Settings(company.Identifier.ToString()), state);
        }

        [Fact]
        public void AFoundReport_IsDownloadedAndStoredForTheInnAndYear_AndTheListIsTold()
        {
            // A successful result with download identifier 42 should leave the query
            // ReadyToDownload, and 42 should then be passed to the download.
            _subsystem.Result = new Result { Type = SearchResultType.Success, DownloadIdentifier = 42 };
            _subsystem.Content = Encoding.UTF8.GetBytes("<html>баланс</html>");
            var completed = 0;
            _events.GetEvent<FinancialReportDownloadCompletedEvent>().Subscribe(e => completed++, true);
            var search = NewSearch();
            search.Inn = "7707083893";
            search.Year = "2023";
            search.SelectedFormatType = ReportFormatType.Html;

            // Subsystem calls the result handler before BeginSearch returns, so the query is in
            // place as soon as Execute returns.
            search.Commands["Search"].Execute(null);
            var query = Assert.Single(search.SearchQueries);
            Assert.Equal(FinReportSearchQueryStatus.ReadyToDownload, query.Status);
            Assert.Equal("7707083893", _subsystem.SearchedInn);
            Assert.Equal("2023", _subsystem.SearchedYear);

            search.Commands["Download"].Execute(query);

            Assert.Equal(42, _subsystem.DownloadedIdentifier);
            var stored = Assert.Single(_statements.Saved);
            Assert.Equal("7707083893", stored.Inn);
            // The year is stored as a number, converted from the text the user typed.
            Assert.Equal(2023, stored.Year);
            Assert.Equal(ReportFormatType.Html, stored.FormatType);
            // The stored content is a stream; it is rewound so reading starts at the beginning,
            // whatever position the store left it at.
            stored.Content.Position = 0;
            Assert.Equal("<html>баланс</html>", new StreamReader(stored.Content, Encoding.UTF8).ReadToEnd());
            Assert.Equal(1, _units.Commits);
            // A completed download removes its query from the list, and the completion event is
            // published once.
            Assert.Empty(search.SearchQueries);
            Assert.Equal(1, completed);
        }

        [Fact]
        public void AReportNotFound_LeavesTheQueryInErrorWithTheServicesText_AndNothingToDownload()
        {
            _subsystem.Result = new Result { Type = SearchResultType.Error, ErrorDescription = "Отчетность не найдена" };
            var search = NewSearch();
            // The search is by OKPO instead of INN.
            search.Okpo = "00032537";
            search.Year = "2023";

            search.Commands["Search"].Execute(null);
            var query = Assert.Single(search.SearchQueries);
            // Download is run on the failed query to show that it does nothing: no identifier
            // reaches the subsystem and nothing is saved.
            search.Commands["Download"].Execute(query);

            Assert.Equal(FinReportSearchQueryStatus.Error, query.Status);
            Assert.Equal("Отчетность не найдена", query.ErrorDescription);
            Assert.Null(_subsystem.DownloadedIdentifier);
            Assert.Empty(_statements.Saved);
        }

        [Fact]
        public void AYearThatIsNotANumber_IsNotSearched()
        {
            var search = NewSearch();
            var errors = 0;
            search.ErrorDialog.Raised += (s, e) => errors++;
            search.Inn = "7707083893";
            // The trailing letter makes the year fail to parse as a number.
            search.Year = "2023г";

            search.Commands["Search"].Execute(null);

            // Search is refused: CanSearch is false, one error dialog is raised, no query is
            // added, and the subsystem is never called.
            Assert.False(search.CanSearch);
            Assert.Equal(1, errors);
            Assert.Empty(search.SearchQueries);
            Assert.Null(_subsystem.SearchedInn);
        }

        private class Result : IFinReportSearchResult
        {
            public SearchResultType Type { get; set; }
            public string ErrorDescription { get; set; }
            public long? DownloadIdentifier { get; set; }
        }

        private class Subsystem : IFinancialReportingSubsystem
        {
            /// <summary>
            /// These public fields hold the answers to give and record the arguments that were
            /// received, for the assertions to read.
            /// </summary>
            public Result Result;
            public byte[] Content;
            public string SearchedInn;
            public string SearchedYear;
            public long? DownloadedIdentifier;

            public void BeginSearch(string inn, string okpo, string year, ReportFormatType formatType, FinReportSearchResultHandler searchResultHandler, FinReportSearchErrorHandler errorHandler, X509Certificate2 clientCert)
            {
                Assert.NotNull(clientCert);
                SearchedInn = inn;
                SearchedYear = year;
                // Only the result handler is ever called, synchronously; the error handler is
                // never used.
                searchResultHandler(Result);
            }

            public void BeginDownloadResult(long downloadIdentifier, FinReportDownloadHandler downloadHandler, X509Certificate2 clientCert)
            {
                DownloadedIdentifier = downloadIdentifier;
                // Each download wraps Content in a new MemoryStream; a download with Content left
                // null would throw ArgumentNullException.
                downloadHandler(new MemoryStream(Content));
            }

            public void StopAllSearch() { }
            public void StopAllDownloads() { }
        }

        /// <summary>
        /// Only the financial statement repository is supported; any other member throws
        /// NotSupportedException, so touching it fails the test.
        /// </summary>
        private class Facade : IServicesDalFacade, IServicesRepositorySet
        {
            private readonly Statements _statements;
            public Facade(Statements statements) { _statements = statements; }
            public IServicesRepositorySet Repositories { get { return this; } }
            public IIncludesSet Includes { get { throw new NotSupportedException(); } }
            public IFinancialStatementRepository FinancialStatementRepository { get { return _statements; } }
            public IOrderedStatementRepository OrderedStatementRepository { get { throw new NotSupportedException(); } }
            public IDisabledColumnsRepository DisabledColumnsRepository { get { throw new NotSupportedException(); } }
        }

        private class Statements : IFinancialStatementRepository
        {
            public readonly List<IFinancialStatement> Saved = new List<IFinancialStatement>();

            public IFinancialStatementBuilder CreateNew()
            {
                return new FinancialStatementBuilder(new ProxyFinancialStatementEntity(s => { }));
            }

            public void Save(IFinancialStatement entity)
            {
                // Saving outside a unit of work fails the assertion.
                Assert.NotNull(LANBEREL.UnitOfWork.UnitOfWork.Current);
                Saved.Add(entity);
            }

            /// <summary>
            /// The remaining repository members throw, so the view model must not query, reload or
            /// delete.
            /// </summary>
            public void Delete(IFinancialStatement entity) { throw new NotSupportedException(); }
            public IEnumerable<IFinancialStatement> Query(ISpecification<IFinancialStatement> specification) { throw new NotSupportedException(); }
            public IFinancialStatement Reload(IFinancialStatement entity, params IInclude<IFinancialStatement>[] includes) { throw new NotSupportedException(); }
            public void Refresh(IFinancialStatement entity) { throw new NotSupportedException(); }
            public IEnumerable<IFinancialStatement> Query(FinancialStatementQueryParam query) { throw new NotSupportedException(); }
            public long QueryCount(FinancialStatementQueryParam query) { throw new NotSupportedException(); }
            public IEnumerable<IFinancialStatement> Query(FinancialStatementQueryParam query, params IInclude<IFinancialStatement>[] includes) { throw new NotSupportedException(); }
            public bool QueryExists(FinancialStatementQueryParam query) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Create returns the same object every time, so commits are counted across every unit the
        /// view model opens.
        /// </summary>
        private class Units : IServicesUoWFactory, IUnitOfWork
        {
            public int Commits;
            public IUnitOfWork Create() { return this; }
            public void Commit() { Commits++; }
            public void Dispose() { }
        }

        private class Inline : IDispatcherService
        {
            public void ExecuteInUIThread(Action action) { action(); }
        }

        private class Logger : ILoggerFacade
        {
            public void Log(string message, Category category, Priority priority) { }
        }

        private class Settings : IApplicationSettingsService
        {
            private readonly string _company;
            public Settings(string company) { _company = company; }

            public T GetSetting<T>(string settingName)
            {
                // Any other setting name fails; the cast through object works only when T is
                // string and throws InvalidCastException otherwise.
                Assert.Equal("inf:CompanyForEgrulCertIdentifier", settingName);
                return (T)(object)_company;
            }

            /// <summary>
            /// The default value is ignored, so the same single setting is returned.
            /// </summary>
            public T GetSetting<T>(string settingName, T defaultValue) { return GetSetting<T>(settingName); }
            public void SaveSetting<T>(string name, T value) { throw new NotSupportedException(); }
        }

        private class State : IApplicationDataState
        {
            /// <summary>
            /// Restrictions are off, so the companies in the list are available as given.
            /// </summary>
            public bool UseCurrentUserRestrictions { get { return false; } }
            public List<ICompany> CompaniesAvailableForCurrentUser { get; set; }
        }
    }
}
