/*
 * Keeps a list of report rows for the open contractor card. Rows holding a stored or newly
 * downloaded statement are Completed. Rows holding no statement are placeholders, InProcess while
 * a request runs and Error after a failure. Setup must run first: it sets the contractor getter,
 * registers the commands, loads saved reports and hooks the card's cancel and save. Search and
 * download callbacks are marshalled to the UI thread before they touch the list. Nothing reaches
 * the database until the card is saved.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Category = Microsoft.Practices.Prism.Logging.Category;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.FinancialReporting;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.LogicLayer.FinancialReporting;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Services.Module.Enums;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Бухгалтерская отчетность в карточке контрагента: запрос за выбранный год и формат, открытие
    /// и удаление полученных отчетов; список сохраняется при сохранении карточки.
    /// </summary>
    internal class ContractorFinParametersViewModel : WithCommandsViewModel, IContractorFinParametersViewModel
    {
        private readonly IFinancialReportingSubsystem _finSubsystem;
        private readonly IServicesDalFacade _dalFacade;
        private readonly IServicesUoWService _uowService;
        private readonly IDispatcherService _dispatcherService;
        private readonly ILoggerFacade _logger;
        private readonly IShellExecuteHelper _externalHelper;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IApplicationSettingsService _appSettings;
        private readonly IApplicationDataState _appState;
        /// <summary>
        /// Read on every use, so handlers always see the card's current contractor, not the one
        /// from Setup time.
        /// </summary>
        private Func<IContractorInfo> _getContractorFunc;

        public ContractorFinParametersViewModel(IFinancialReportingSubsystem finSubsystem, IServicesDalFacade dalFacade, IServicesUoWService uowService,
            IDispatcherService dispatcherService, ILoggerFacade logger, IShellExecuteHelper externalHelper, IRegionManager regionManager,
            IHostContentFactory hostFactory, IApplicationSettingsService appSettings, IApplicationDataState appState)
        {
            _finSubsystem = finSubsystem;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _dispatcherService = dispatcherService;
            _logger = logger;
            _externalHelper = externalHelper;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _appSettings = appSettings;
            _appState = appState;
        }

        public ObservableCollection<FinReportAdapter> FinReports { get; } = new ObservableCollection<FinReportAdapter>();
        public UserDialogRequest ErrorDialog { get; } = new UserDialogRequest();
        public CanCloseUserDialogRequestt ChooseFinTypeDialogRequest { get; } = new CanCloseUserDialogRequestt();
        public CanCloseUserDialogRequestt CertDialogRequest { get; } = new CanCloseUserDialogRequestt();

        public void Setup(Func<IContractorInfo> getContractorFunc, Action<Action> addCancelAction, Action<Action> addSaveAction)
        {
            _getContractorFunc = getContractorFunc;
            _commands["OpenFinReport"] = new DelegateCommand<FinReportAdapter>(OpenFinReportHandler);
            _commands["GetFinReport"] = new DelegateCommand(GetFinReportHandler);
            // Removal only edits the list; the database delete happens in SaveFinReports when the
            // card is saved.
            _commands["RemoveFinReport"] = new DelegateCommand<FinReportAdapter>(r => FinReports.Remove(r));
            // The commands are replaced in Setup, so bindings must be told to read Commands again.
            RaisePropertyChanged(() => Commands);

            // Clearing first makes a repeated Setup show only what is stored for the contractor.
            FinReports.Clear();
            var contractor = _getContractorFunc();
            using (_uowService.GetReadonlyScope())
            {
                // ToArray runs the query while the read-only scope is still open.
                foreach (var statement in _dalFacade.Repositories.FinancialStatementRepository.Query(new FinancialStatementQueryParam { ContractorIdentifier = contractor.Identifier }).ToArray())
                    FinReports.Add(new FinReportAdapter(statement, ReportStatus.Completed));
            }

            addCancelAction(StopRequests);
            // Requests are stopped before saving, so a download that is still running cannot add a
            // row after the list has been written.
            addSaveAction(() =>
            {
                StopRequests();
                SaveFinReports();
            });
        }

        private void StopRequests()
        {
            _finSubsystem.StopAllSearch();
            _finSubsystem.StopAllDownloads();
        }

        /// <summary>
        /// Спрашивает год и формат, затем сертификат, и запрашивает отчет по ИНН контрагента.
        /// </summary>
        private void GetFinReportHandler()
        {
            var contractor = _getContractorFunc();
            // The INN is checked before any dialog opens, because the report is requested by INN.
            if (string.IsNullOrWhiteSpace(contractor.INN))
            {
                ErrorDialog.Raise("Необходимо заполнить ИНН");
                return;
            }

            var host = _hostFactory.CreateHost();
            ChooseFinTypeDialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.FinRequestParametersView);
            // As in the certificate chooser, exactly one view must be active in the host region
            // after navigation, or Single throws.
            var view = _regionManager.Regions[host.RegionName].ActiveViews.Single();
            ((IView<IFinRequestParametersViewModel>)view).ViewModel.Setup((year, format) =>
                CertForEgrulChooser.Choose(_appSettings, _appState, _hostFactory, _regionManager, CertDialogRequest, ErrorDialog,
                    cert => RequestFinReport(contractor.INN, year, format, cert)));
        }

        /// <summary>
        /// The contractor's INN is captured when the command runs, so an INN edited later does not
        /// affect a request already in the chain.
        /// </summary>
        private void RequestFinReport(string inn, int year, ReportFormatType format, X509Certificate2 cert)
        {
            // The placeholder has no statement, so SaveFinReports skips it and
            // OpenFinReportHandler ignores it. .Date drops the time of day.
            var waitReport = new FinReportAdapter(null, ReportStatus.InProcess)
            {
                Year = year,
                FormatType = format,
                CreationDate = DateTime.Now.Date
            };
            FinReports.Add(waitReport);

            try
            {
                // The year goes to the search as text, for example 2021 becomes "2021". Both
                // callbacks switch to the UI thread before they touch the list.
                _finSubsystem.BeginSearch(inn, null, year.ToString(), format,
                    result =>
                    {
                        // A Success result without a DownloadIdentifier is treated as an error,
                        // with its ErrorDescription shown.
                        if (result.Type == SearchResultType.Success && result.DownloadIdentifier.HasValue)
                            _finSubsystem.BeginDownloadResult(result.DownloadIdentifier.Value,
                                content => _dispatcherService.ExecuteInUIThread(() => SaveFinReport(content, waitReport)), cert);
                        else
                            _dispatcherService.ExecuteInUIThread(() => SetError(waitReport, result.ErrorDescription));
                    },
                    ex => _dispatcherService.ExecuteInUIThread(() => SetError(waitReport, ex.Message)),
                    cert);
            }
            catch (Exception ex)
            {
                // Only exceptions thrown synchronously by BeginSearch land here. They are logged
                // with the full message, and only ex.Message is shown.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                SetError(waitReport, ex.Message);
            }
        }

        /// <summary>
        /// The placeholder stays in the list with Error status until the user removes it.
        /// </summary>
        private void SetError(FinReportAdapter report, string message)
        {
            report.Status = ReportStatus.Error;
            ErrorDialog.Raise(message);
        }

        /// <summary>
        /// Заменяет ожидающую строку отчетом с загруженным содержимым; если строку уже убрали,
        /// загрузка отбрасывается.
        /// </summary>
        private void SaveFinReport(Stream content, FinReportAdapter waitReport)
        {
            if (!FinReports.Contains(waitReport))
                return;
            try
            {
                var contractor = _getContractorFunc();
                var statement = _dalFacade.Repositories.FinancialStatementRepository.CreateNew()
                    .FormatIs(waitReport.FormatType)
                    .SetCompanyInfo(contractor.OrganizationName, contractor.INN, waitReport.Year)
                    .CreatedIn(DateTime.Now)
                    .Done();
                // The content is copied before the placeholder is replaced, so a failed copy
                // leaves the placeholder in place, marked as an error.
                content.CopyTo(statement.Content);
                FinReports.Remove(waitReport);
                // The finished report is appended at the end of the list, not put at the
                // placeholder's position.
                FinReports.Add(new FinReportAdapter(statement, ReportStatus.Completed));
            }
            catch (Exception ex)
            {
                SetError(waitReport, ex.Message);
            }
        }

        private void OpenFinReportHandler(FinReportAdapter adapter)
        {
            var statement = adapter == null ? null : adapter.GetAdaptedItem();
            if (statement == null)
                return;
            try
            {
                using (_uowService.GetReadonlyScope())
                {
                    // Reload with IncludeContent fetches the stored content. When Reload returns
                    // null, the in-memory statement and its content are used as is.
                    var reloaded = _dalFacade.Repositories.FinancialStatementRepository.Reload(statement, _dalFacade.Includes.FinancialStatementIncludes.IncludeContent) ?? statement;
                    // The helper gets the report's Inn, the StringValue of its format and the
                    // content stream to open.
                    _externalHelper.CreateAndOpenTemp(reloaded.Inn, StringValueAttribute.GetStringValueFrom(reloaded.FormatType), reloaded.Content);
                }
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        /// <summary>
        /// Сохраняет список отчетов контрагента: ожидающие строки пропускаются, отчеты, убранные
        /// из списка, удаляются.
        /// </summary>
        private void SaveFinReports()
        {
            var contractor = _getContractorFunc();
            using (var scope = _uowService.GetReadWriteScope(false))
            {
                var repository = _dalFacade.Repositories.FinancialStatementRepository;
                var oldStatements = repository.Query(new FinancialStatementQueryParam { ContractorIdentifier = contractor.Identifier }).ToArray();
                // Placeholder rows give null and are dropped here, so unfinished or failed
                // requests are never saved.
                var toSave = FinReports.Select(r => r.GetAdaptedItem()).Where(s => s != null).ToArray();
                foreach (var statement in toSave)
                {
                    // Stamping the contractor's identifier links newly downloaded statements to
                    // the card before saving.
                    statement.ContractorIdentifier = contractor.Identifier;
                    repository.Save(statement);
                }
                // Matching is by Identifier. For example, stored {A, B} and list {A, C} saves A
                // and C and deletes B.
                foreach (var statement in oldStatements.Where(o => !toSave.Any(s => s.Identifier == o.Identifier)))
                    repository.Delete(statement);
                // Commit is the last step, so an exception in any Save or Delete skips it.
                scope.Commit();
            }
        }
    }
}
