/*
 * OnNavigatedTo fills Companies and preselects a company, and the bound properties hold the
 * company, period and format. The CreateReport command is enabled only once all four are set. It
 * reads matching records in a new unit-of-work scope, passes each record through the module
 * updaters and hands the resulting rows to the report service. When the service returns no stream,
 * InfoDialog is raised instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// The summary statement of sent documents: the outgoing documents (drafts aside) of the chosen
    /// company created in the chosen period, read as the documents list reads them and built into
    /// the documents' summary report in the chosen format, which is opened as a temporary file.
    /// </summary>
    public class SummarySentDocumentsListViewModel : WithCommandsViewModel, ISummarySentDocumentsListViewModel
    {
        #region FIELDS
        private readonly IApplicationState _appState;
        private readonly IInfrastructureUoWService _uowService;
        private readonly IInfrastructureDalFacade _dalFacade;
        private readonly IReportingQueryUpdatersSet _reportingQueryUpdaters;
        private readonly IReportingInfoUpdatersSet _reportingInfoUpdaters;
        private readonly ICreateReportService _createReportService;
        private readonly IShellExecuteHelper _executeHelper;

        /// <summary>
        /// Starts empty so that Companies is never null before the first load; each navigation
        /// replaces the list as a whole.
        /// </summary>
        private List<ICompany> _companies = new List<ICompany>();
        private ICompany _selectedCompany;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        /// <summary>
        /// Null until the user picks a format, and while it or any other selection is null the
        /// command stays disabled.
        /// </summary>
        private ReportFormat? _selectedFormat;
        #endregion

        #region ctor
        public SummarySentDocumentsListViewModel(IApplicationState appState,
                                                 IInfrastructureUoWService uowService,
                                                 IInfrastructureDalFacade dalFacade,
                                                 IReportingQueryUpdatersSet reportingQueryUpdaters,
                                                 IReportingInfoUpdatersSet reportingInfoUpdaters,
                                                 ICreateReportService createReportService,
                                                 IShellExecuteHelper executeHelper)
        {
            _appState = appState;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingQueryUpdaters = reportingQueryUpdaters;
            _reportingInfoUpdaters = reportingInfoUpdaters;
            _createReportService = createReportService;
            _executeHelper = executeHelper;

            // Created once here, so HandleCreateReport can raise it without a null check.
            InfoDialog = new UserDialogRequest();
            // CanHandleCreateReport guards the command, so HandleCreateReport can read
            // _toDate.Value and _selectedFormat.Value without checks.
            _commands["CreateReport"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleCreateReport, CanHandleCreateReport));
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Exposes the field itself; a reload swaps the field, so the manual notification in
        /// LoadCompaniesList is what refreshes bindings.
        /// </summary>
        public IEnumerable<ICompany> Companies { get { return _companies; } }

        public ICompany SelectedCompany
        {
            get { return _selectedCompany; }
            set
            {
                _selectedCompany = value;
                RaisePropertyChanged(() => SelectedCompany);
            }
        }

        public DateTime? FromDate
        {
            get { return _fromDate; }
            set
            {
                _fromDate = value;
                RaisePropertyChanged(() => FromDate);
            }
        }

        public DateTime? ToDate
        {
            get { return _toDate; }
            set
            {
                _toDate = value;
                RaisePropertyChanged(() => ToDate);
            }
        }

        public IEnumerable<ReportFormat> ReportFormatCollection
        {
            // Every ReportFormat value, built afresh on each read; OfType turns the untyped Array
            // into a typed sequence.
            get { return Enum.GetValues(typeof(ReportFormat)).OfType<ReportFormat>(); }
        }

        public ReportFormat? SelectedFormat
        {
            get { return _selectedFormat; }
            set
            {
                _selectedFormat = value;
                RaisePropertyChanged(() => SelectedFormat);
            }
        }

        public UserDialogRequest InfoDialog { get; private set; }
        #endregion

        #region Implement Interfaces
        public bool KeepAlive
        {
            get { return false; }
        }
        /// <summary>
        /// Always true, so Prism may reuse an existing instance for any navigation request to this
        /// page.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Each arrival reloads companies and re-chooses the selected company, while dates and
        /// format keep their earlier values.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            LoadCompaniesList();
        }
        #endregion

        private bool CanHandleCreateReport()
        {
            // All four must be set: company, format and both dates. A FromDate later than ToDate
            // is not rejected here.
            return _selectedCompany.IsNotNull() && _selectedFormat.HasValue && _fromDate.HasValue && _toDate.HasValue;
        }

        private void HandleCreateReport()
        {
            // Sent documents are the company's outgoing ones other than drafts, created in the
            // period (its last day included); the modules' query updaters adjust the query as they
            // do the documents list's.
            var query = _reportingQueryUpdaters.Update(new ReportingInformationQueryParam
            {
                ForCompanies = new List<ICompany> { _selectedCompany },
                StartDate = _fromDate,
                EndDate = _toDate.Value.ToEndDay(),
                IsIncoming = false,
                IsShowDirty = false
            });
            List<IReportingInformation> information;
            // ToList reads every record while the RequiresNew scope is still open, so nothing is
            // enumerated after the scope is disposed.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                information = _dalFacade.Repositories.ReportingInfoRepository.Query(query).ToList();
            }
            // Records are updated after the scope closes and before the rows are built, so the
            // rows carry the updated values.
            information.ForEach(i => _reportingInfoUpdaters.Update(i));
            // A record without a reporting period gets a null period description, so a missing
            // period does not throw.
            var documents = information
                .Select(r => new DocumentInfoForReport(r.ModuleType, r.CreationDate, r.CompanyName, r.FileName, r.Description,
                                                       r.ReportingPeriod == null ? null : r.ReportingPeriod.Description,
                                                       r.ReportingYear, r.DepartmentCode, r.Status, r.CorrectionNumber)).ToArray();

            // Local time to the second, as day-month-year then hour-minute-second joined by dashes
            // with an underscore between; two reports made within the same second get the same
            // name.
            string reportName = "Report-" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");
            // A null stream is allowed in a using block, where disposal is simply skipped;
            // otherwise the stream is disposed after the helper has used it.
            using (Stream s = _createReportService.CreateSummaryDocumentReportFor(documents, _selectedFormat.Value))
            {
                // No documents give no report: the user gets a notice instead of an empty file.
                if (s == null)
                {
                    InfoDialog.Raise("Нет отправленных документов за период");
                    return;
                }
                _executeHelper.CreateAndOpenTemp(reportName, _selectedFormat.ToStringValue(), s);
            }
        }

        private void LoadCompaniesList()
        {
            // The default scope is committed after reading. Only companies that are available, not
            // archived and not represented are listed.
            using (var uow = _uowService.GetScope())
            {
                _companies = _dalFacade.Repositories.CompaniesRepository.Query(
                    new CompanyQueryParam
                    {
                        IsAvailable = true,
                        IsArchive = false,
                        IsRepresented = false,
                    })
                    .ToList();
                uow.Commit();
            }
            // Raised by hand because assigning the field raises nothing.
            RaisePropertyChanged(() => Companies);
            // The company chosen in the application, or the only one, is offered first.
            var current = _appState.CurrentSelectedCompany;
            // The application's company is matched by InnString, so it need not be the same
            // object; if it is not in the list, nothing is selected. With no application company,
            // a single listed company is chosen, and several leave the choice empty.
            SelectedCompany = current.IsNotNull()
                ? _companies.FirstOrDefault(c => c.InnString == current.InnString)
                : _companies.Count == 1 ? _companies[0] : null;
        }
    }
}
