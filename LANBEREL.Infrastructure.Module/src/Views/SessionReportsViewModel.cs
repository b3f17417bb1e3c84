/*
 * Builds a session report for one company over a date range. On each navigation to the page, the
 * available, non-archived, non-represented companies are loaded inside a unit-of-work scope and
 * one may be preselected. The user then picks a module, a format and the dates. The CreateReport
 * command asks the report service for a stream and hands it to the shell helper under a
 * timestamped name. The command can run only once a company, a format and both dates are set. The
 * chosen company is held as an object but exposed to the UI as an index into the loaded list, so
 * the index setter depends on LoadCompaniesList having filled that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.IO;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Resources;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.UnitOfWork;
using System.Windows.Controls;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System.Runtime.CompilerServices;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Utility.IO;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class SessionReportsViewModel: WithCommandsViewModel,ISessionReportsViewModel
    {
        #region FIELDS
        private IEventAggregator _eventAggregator;
        private IInfrastructureUoWService _uowService;
        private IApplicationState _appState;
        private IInfrastructureDalFacade _dalFacade;

        /// <summary>
        /// Null until the first navigation fills it in LoadCompaniesList, and SelectedCompanyIndex
        /// indexes into this list.
        /// </summary>
        private List<ICompany> _companies;

        /// <summary>
        /// Null means no company is chosen, which keeps CreateReport disabled.
        /// </summary>
        private ICompany _selectedCompany;
        /// <summary>
        /// May stay null and is passed to the report service as it is.
        /// </summary>
        private ModuleType? _selectedModule;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        private ReportFormat? _selectedFormat;

        private ICreateReportService _createSessionReportService;
        /// <summary>
        /// Only its demo-mode flag is read, before any report is requested.
        /// </summary>
        IVariableResources _variableResources;
        IShellExecuteHelper _executeHelper;
        #endregion

        #region ctor
        public SessionReportsViewModel(IApplicationState appState,
                                        IInfrastructureUoWService uowService,
                                        IInfrastructureDalFacade dalFacade,
                                        IEventAggregator eventAggregator,
                                        ICreateReportService createSessionReportService,
                                        IVariableResources variableResources,
                                        IShellExecuteHelper executeHelper)
        {
            _appState = appState;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _createSessionReportService = createSessionReportService;

            _variableResources = variableResources;
            _executeHelper = executeHelper;

            InfoDialog = new UserDialogRequest();
            ConfigureCommands();
        }
        #endregion
        #region PROPERTIES

        /// <summary>
        /// Passed to the report service with its time of day unchanged, while ToDate is widened to
        /// the next midnight.
        /// </summary>
        public DateTime? FromDate
        {
            get { return _fromDate; }
            set
            {
                _fromDate = value;
                RaisePropertyChanged(() => FromDate);
            }
        }
        /// <summary>
        /// The end date the user picks. HandleCreateReport turns it into an exclusive bound at the
        /// start of the following day.
        /// </summary>
        public DateTime? ToDate
        {
            get { return _toDate; }
            set
            {
                _toDate = value;
                RaisePropertyChanged(() => ToDate);
            }
        }

        /// <summary>
        /// Raised with a message text in demo mode or when the report service finds no sessions.
        /// </summary>
        public UserDialogRequest InfoDialog { get; private set; }

        #endregion

        #region Implement Interfaces
        public bool KeepAlive
        {
            get { return false; }
        }
        public void ConfirmNavigationRequest(NavigationContext navigationContext,
            Action<bool> continuationCallback)
        {
            // Agrees at once, so leaving this page never asks for confirmation.
            continuationCallback(true);
        }
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // True lets Prism reuse the existing instance for any navigation request to this view.
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The list is reloaded on every arrival, so company changes made elsewhere show up
            // when the user comes back.
            LoadCompaniesList();
        }
        #endregion  

        #region Collections
        public IEnumerable<ICompany> Companies { get { return _companies; } }
        /// <summary>
        /// The getter returns -1 when nothing is chosen, and IndexOf also gives -1 if the held
        /// object is not in the current list. With three companies, setting 1 picks the second one,
        /// while -1 or 3 clears the choice.
        /// </summary>
        public int SelectedCompanyIndex
        {
            get
            {
                if (_selectedCompany.IsNull())
                    return -1;
                return _companies.IndexOf(_selectedCompany);
            }
            set
            {
                if (value == -1 || value >= _companies.Count)
                    _selectedCompany = null;
                else
                    _selectedCompany = _companies[value];
                RaisePropertyChanged(() => SelectedCompanyIndex);
            }
        }
        /// <summary>
        /// A new fixed array on each read: ModuleType.None followed by four named modules, rather
        /// than every enum value.
        /// </summary>
        public IEnumerable<ModuleType> ModuleCollection
        {
            get
            {
                return new ModuleType[]
                   {
                       ModuleType.None,
                       ModuleType.Infrastructure,
                       ModuleType.Ref,
                       ModuleType.FRMO,
                       ModuleType.Doc,
                   };
            }
        }

        public ModuleType? SelectedModule
        {
            get { return _selectedModule; }
            set
            {
                _selectedModule = value;
                RaisePropertyChanged(() => SelectedModule);
            }
        }
        /// <summary>
        /// A plain auto-property with no change notification, passed as the last argument to the
        /// report service.
        /// </summary>
        public string UserLogin { get; set; }

        public IEnumerable<ReportFormat> ReportFormatCollection
        {
            // Lists every ReportFormat value in the order Enum.GetValues returns them, so a newly
            // added format appears here without further edits.
            get { return System.Enum.GetValues(typeof(ReportFormat)).OfType<ReportFormat>(); }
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
        #endregion

        private void ConfigureCommands()
        {
            // Stored in the base command table under the key CreateReport. CanHandleCreateReport
            // decides whether the command may run.
            _commands["CreateReport"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleCreateReport, CanHandleCreateReport));
        }
        private bool CanHandleCreateReport()
        {
            // HandleCreateReport relies on this check to call .Value on ToDate and SelectedFormat
            // without testing them again. The module and the login may stay unset.
            return _selectedCompany.IsNotNull() && _selectedFormat.HasValue && _fromDate.HasValue && _toDate.HasValue;
        }
        private void HandleCreateReport()
        {
            // Demo mode stops here with a message before the report service is called.
            if (_variableResources.IsDemoMode)
            {
                InfoDialog.Raise(Text.Not_impl_in_Demo);
                return;
            }
            // The name takes the current local time in dd-MM-yyyy_HH-mm-ss form, so reports made
            // at least a second apart get different names.
            string reportName = "Report-" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");

            // ToDate becomes an exclusive upper bound. A ToDate anywhere on the 5th becomes the
            // 6th at 00:00, so sessions throughout the 5th are included. The using block disposes
            // the stream once the helper returns.
            using (Stream s = _createSessionReportService.CreateSessionReportFor(_selectedCompany,
                                                                _selectedModule,
                                                                _fromDate,
                                                                _toDate.Value.Date.AddDays(1),
                                                                _selectedFormat.Value,
                                                                UserLogin))
            {
                // Null means no sessions matched. A using block over null skips Dispose, so
                // returning here is fine.
                if (s == null)
                {
                    InfoDialog.Raise(Text.ReportCreationSessionNotFounded);
                    return;
                }
                // The file extension comes from the string value of the chosen format.
                _executeHelper.CreateAndOpenTemp(reportName, _selectedFormat.ToStringValue(), s);
            }
        }

        private void LoadCompaniesList()
        {
            // The query runs inside a unit-of-work scope that is committed only after the
            // selection is settled. The scope is disposed even if loading throws.
            using (var uow = _uowService.GetScope())
            {
                // ToList materialises the results so the list can still be used after the scope
                // ends.
                _companies = _dalFacade.Repositories.CompaniesRepository.Query(
                    new CompanyQueryParam
                    {
                        IsAvailable = true,
                        IsArchive = false,
                        IsRepresented = false,
                    })
                    .ToList();
                RaisePropertyChanged(() => Companies);
                //auto selecting first or actual organization 
                ICompany selectedCompany = null;
                // A lone company becomes the default choice. The current application company
                // overrides it, matched by InnString rather than by reference, and yields null if
                // it is not listed.
                if (_companies.Count() == 1) selectedCompany = _companies.First();
                // The program's company may be archived or represented, which the list leaves
                // out; then nothing is chosen, as on the summary page.
                if (_appState.CurrentSelectedCompany.IsNotNull())
                    selectedCompany = _companies.FirstOrDefault(c => c.InnString == _appState.CurrentSelectedCompany.InnString);
                // The index is set only when the choice actually changes. IndexOf(null) returns
                // -1, which clears the selection.
                if (_selectedCompany != selectedCompany)
                    SelectedCompanyIndex = _companies.IndexOf(selectedCompany);
                // Commit is reached only if the query and the selection steps did not throw.
                uow.Commit();
            }
        }
    }
}
