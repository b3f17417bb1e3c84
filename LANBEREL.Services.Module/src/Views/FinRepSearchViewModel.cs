/*
 * Runs financial-statement searches by INN or OKPO and year, keeping each search as an adapter in
 * SearchQueries. The adapter's Status moves from Process to ReadyToDownload or Error. A search
 * first gets a certificate through CertForEgrulChooser and then starts an asynchronous search in
 * the financial reporting subsystem; its callbacks are routed to the UI thread before they touch
 * the adapter. Downloading a ready result saves it as a new financial statement in a committed
 * unit of work, removes the adapter and publishes FinancialReportDownloadCompletedEvent so the
 * received list reloads. Closing stops all searches and downloads before the dialog is allowed to
 * close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.LogicLayer.FinancialReporting;
using LANBEREL.Services.Module.Enums;
using LANBEREL.Services.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Поиск бухгалтерской отчетности по ИНН или ОКПО за год: каждый поиск становится запросом в
    /// списке, готовый результат загружается в хранилище полученной отчетности.
    /// </summary>
    internal class FinRepSearchViewModel : WithCommandsViewModel, IFinRepSearchViewModel
    {
        private readonly IFinancialReportingSubsystem _finSubsystem;
        private readonly IServicesDalFacade _dalFacade;
        private readonly IServicesUoWService _uowService;
        private readonly IDispatcherService _dispatcherService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggerFacade _logger;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IApplicationSettingsService _appSettings;
        private readonly IApplicationDataState _appState;

        /// <summary>
        /// The format for new searches; it starts as Html, and CanSearch requires a value.
        /// </summary>
        private ReportFormatType? _selectedFormatType;
        private string _inn;
        private string _okpo;
        private string _year;
        /// <summary>
        /// The paging values are only stored and announced. TotalItemsCount is kept equal to
        /// SearchQueries.Count after each insert or removal, and no page slicing happens here.
        /// </summary>
        private int _currentPageNumber = 1;
        private int _totalItemsCount;
        private int _itemsPerPage;
        private bool _canClose;

        public FinRepSearchViewModel(IFinancialReportingSubsystem finSubsystem, IServicesDalFacade dalFacade, IServicesUoWService uowService,
            IDispatcherService dispatcherService, IEventAggregator eventAggregator, ILoggerFacade logger, IRegionManager regionManager,
            IHostContentFactory hostFactory, IApplicationSettingsService appSettings, IApplicationDataState appState)
        {
            _finSubsystem = finSubsystem;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _dispatcherService = dispatcherService;
            _eventAggregator = eventAggregator;
            _logger = logger;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _appSettings = appSettings;
            _appState = appState;

            ErrorDialog = new UserDialogRequest();
            CertDialogRequest = new CanCloseUserDialogRequestt();
            SearchQueries = new ObservableCollection<FinReportSearchQueryAdapter>();
            FormatTypes = Enum.GetValues(typeof(ReportFormatType)).Cast<ReportFormatType>().ToArray();
            // Html is preselected, so a search needs only an identifier and a year.
            _selectedFormatType = ReportFormatType.Html;

            ConfigureCommands();
        }

        public UserDialogRequest ErrorDialog { get; private set; }
        public CanCloseUserDialogRequestt CertDialogRequest { get; private set; }
        public ObservableCollection<FinReportSearchQueryAdapter> SearchQueries { get; private set; }
        public IEnumerable<ReportFormatType> FormatTypes { get; private set; }

        public ReportFormatType? SelectedFormatType
        {
            get { return _selectedFormatType; }
            set
            {
                _selectedFormatType = value;
                RaisePropertyChanged(() => SelectedFormatType);
                // The Inn, Okpo, Year and format setters each also announce CanSearch, because it
                // is computed from them on every read.
                RaisePropertyChanged(() => CanSearch);
            }
        }

        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                _currentPageNumber = value;
                RaisePropertyChanged(() => CurrentPageNumber);
            }
        }

        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            set
            {
                _totalItemsCount = value;
                RaisePropertyChanged(() => TotalItemsCount);
            }
        }

        public int ItemsPerPage
        {
            get { return _itemsPerPage; }
            set
            {
                _itemsPerPage = value;
                RaisePropertyChanged(() => ItemsPerPage);
            }
        }

        public string Inn
        {
            get { return _inn; }
            set
            {
                _inn = value;
                RaisePropertyChanged(() => Inn);
                RaisePropertyChanged(() => CanSearch);
            }
        }

        public string Okpo
        {
            get { return _okpo; }
            set
            {
                _okpo = value;
                RaisePropertyChanged(() => Okpo);
                RaisePropertyChanged(() => CanSearch);
            }
        }

        public string Year
        {
            get { return _year; }
            set
            {
                _year = value;
                RaisePropertyChanged(() => Year);
                RaisePropertyChanged(() => CanSearch);
            }
        }

        /// <summary>
        /// ИНН или ОКПО, год числом и формат отчета заданы.
        /// </summary>
        public bool CanSearch
        {
            get
            {
                int year;
                // Example: Year "abc" fails TryParse, so CanSearch is false. A blank Inn with a
                // non-blank Okpo is enough for the identifier part. The parsed year is thrown
                // away; only whether it parses is checked.
                return (!string.IsNullOrWhiteSpace(Inn) || !string.IsNullOrWhiteSpace(Okpo))
                       && int.TryParse(Year, out year)
                       && SelectedFormatType.HasValue;
            }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        private void ConfigureCommands()
        {
            _commands["Search"] = new DelegateCommand(HandleSearch);
            _commands["Download"] = new DelegateCommand<FinReportSearchQueryAdapter>(HandleDownload);
            _commands["RemoveQuery"] = new DelegateCommand<FinReportSearchQueryAdapter>(HandleRemoveQuery);
            _commands["Close"] = new DelegateCommand(HandleClose);
        }

        private void HandleSearch()
        {
            // The check is repeated here because the command has no CanExecute of its own, so
            // missing input is reported through ErrorDialog.
            if (!CanSearch)
            {
                ErrorDialog.Raise("Необходимо заполнить ИНН или ОКПО, год и формат отчета");
                return;
            }

            // Everything below runs in the callback passed to Choose with the chosen certificate,
            // so no query is added unless that callback is invoked.
            CertForEgrulChooser.Choose(_appSettings, _appState, _hostFactory, _regionManager, CertDialogRequest, ErrorDialog, cert =>
            {
                // The adapter copies the inputs and the certificate, so later edits to the form do
                // not change it; the same certificate is passed again to the download.
                var query = new FinReportSearchQueryAdapter
                {
                    Inn = Inn,
                    Okpo = Okpo,
                    Year = Year,
                    FormatType = SelectedFormatType.Value,
                    RequestCert = cert,
                    Status = FinReportSearchQueryStatus.Process
                };
                // New queries are inserted at index 0, so the newest search is listed first.
                SearchQueries.Insert(0, query);
                TotalItemsCount = SearchQueries.Count;

                try
                {
                    // The result and error callbacks are wrapped in ExecuteInUIThread, so the
                    // adapter's bound properties change on the UI thread. An exception thrown
                    // synchronously by BeginSearch is handled in the same way as an asynchronous
                    // error.
                    _finSubsystem.BeginSearch(query.Inn, query.Okpo, query.Year, query.FormatType,
                        result => _dispatcherService.ExecuteInUIThread(() => OnSearchResult(query, result)),
                        ex => _dispatcherService.ExecuteInUIThread(() => OnSearchError(query, ex)),
                        cert);
                }
                catch (Exception ex)
                {
                    OnSearchError(query, ex);
                }
            });
        }

        private void OnSearchResult(FinReportSearchQueryAdapter query, IFinReportSearchResult result)
        {
            // Only a success that carries a download identifier makes the query downloadable. A
            // success without an identifier is marked as Error with the result's ErrorDescription,
            // and no dialog is shown for these errors.
            if (result.Type == SearchResultType.Success && result.DownloadIdentifier.HasValue)
            {
                query.DownloadIdentifier = result.DownloadIdentifier;
                query.Status = FinReportSearchQueryStatus.ReadyToDownload;
            }
            else
            {
                query.ErrorDescription = result.ErrorDescription;
                query.Status = FinReportSearchQueryStatus.Error;
            }
        }

        private void OnSearchError(FinReportSearchQueryAdapter query, Exception ex)
        {
            // Logs the full message, marks the query as failed with the top-level message and
            // shows that message. Failures in searching, in starting a download and in saving all
            // end here.
            _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            query.ErrorDescription = ex.Message;
            query.Status = FinReportSearchQueryStatus.Error;
            ErrorDialog.Raise(ex.Message);
        }

        /// <summary>
        /// Загружает готовый результат запроса и сохраняет его как полученную отчетность; запрос
        /// затем убирается из списка.
        /// </summary>
        private void HandleDownload(FinReportSearchQueryAdapter query)
        {
            // Does nothing for a null query, a status other than ReadyToDownload or a missing
            // identifier.
            if (query == null || query.Status != FinReportSearchQueryStatus.ReadyToDownload || !query.DownloadIdentifier.HasValue)
                return;

            // Status switches to Process before the download starts, so a second Download on the
            // same row fails the guard above until the first one finishes or fails.
            query.Status = FinReportSearchQueryStatus.Process;
            try
            {
                // Only a success callback is passed. An exception thrown synchronously by
                // BeginDownloadResult marks the query as Error.
                _finSubsystem.BeginDownloadResult(query.DownloadIdentifier.Value,
                    content => _dispatcherService.ExecuteInUIThread(() => OnDownloaded(query, content)),
                    query.RequestCert);
            }
            catch (Exception ex)
            {
                OnSearchError(query, ex);
            }
        }

        private void OnDownloaded(FinReportSearchQueryAdapter query, Stream content)
        {
            try
            {
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    var repository = _dalFacade.Repositories.FinancialStatementRepository;
                    // Builds the statement from the query's format, INN and year, with the current
                    // local time as its creation time. int.Parse throws on a non-numeric year, and
                    // the catch turns that into an Error status.
                    var statement = repository.CreateNew()
                        .FormatIs(query.FormatType)
                        .SetCompanyInfo(null, query.Inn, int.Parse(query.Year))
                        .CreatedIn(DateTime.Now)
                        .Done();
                    // The downloaded stream is copied into the statement's content before saving,
                    // and the scope commits only after Save.
                    content.CopyTo(statement.Content);
                    repository.Save(statement);
                    scope.Commit();
                }
                // The query leaves the list only after the commit; any earlier failure keeps the
                // row, with Error status.
                SearchQueries.Remove(query);
                TotalItemsCount = SearchQueries.Count;
                // Makes the received-statements list reload with a recount; the payload is null.
                _eventAggregator.GetEvent<FinancialReportDownloadCompletedEvent>().Publish(null);
            }
            catch (Exception ex)
            {
                OnSearchError(query, ex);
            }
        }

        private void HandleRemoveQuery(FinReportSearchQueryAdapter query)
        {
            // Removing a null query or one not in the list leaves the list as it is; the count is
            // refreshed either way.
            SearchQueries.Remove(query);
            TotalItemsCount = SearchQueries.Count;
        }

        private void HandleClose()
        {
            // Running searches and downloads are stopped before CanCloseDialog is set.
            _finSubsystem.StopAllSearch();
            _finSubsystem.StopAllDownloads();
            CanCloseDialog = true;
        }
    }
}
