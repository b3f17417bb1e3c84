/*
 * Collects the parameters for creating a report: a connection of the reporting company, a form, a
 * year, a reporting period or a month, and optionally a set of workers. Navigation to the view, or
 * a CompanyForReportingSelectedEvent, reads the company and runs SetupViewModel. SetupViewModel
 * loads the available connections, then the forms allowed by the exchange settings, then the
 * periods. The property setters cascade. A new connection rebuilds the forms, and a new form or
 * year rebuilds the periods. Every selection rechecks whether workers can be picked. The confirm
 * command, registered on navigation, resolves the form version valid for the chosen date, stores
 * the year and period in the module environment, opens a host dialog, navigates it to the view for
 * the form type and publishes CreateExchangeEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.WpfFormEngine.Events;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.Repository.ReportingShedule;
using MonthAdapter = LANBEREL.Pfr.Module.Views.PfrReportCreationParamsViewAdapters.MonthAdapter;

namespace LANBEREL.Pfr.Module.Views
{
	public class PfrReportParamsViewModel : WithCommandsViewModel, IPfrReportParamsViewModel
	{
		private readonly IPfrDalFacade _dalFacade;
		private readonly IRegionManager _regionManager;
		private readonly IReportingPeriodSet _reportingPeriodSet;
		private readonly IPfrFormInfoRepository _formRepository;
		private readonly IEventAggregator _eventAggregator;
		private readonly IHostContentFactory _hostFactory;
		private readonly IPfrUoWService _uowService;
		private readonly IPfrModuleEnvironment _moduleEnvironment;
		private readonly IExchangesSettingsService _exchangesSettingsService;
		private readonly IPfrReportingPeriodSheduleRepository _sheduleRep;
		private readonly IPfrCompanyFormsRepository _companyForms;

		/// <summary>
		/// Stores the dependencies and creates the dialog requests. It also subscribes to events
		/// here, so selection events reach this instance even before it is navigated to.
		/// </summary>
		public PfrReportParamsViewModel( 
			IRegionManager regionManager, 
			IReportingPeriodSet reportingPeriodSet, 
			IPfrFormInfoRepository formRepository, 
			IPfrModuleEnvironment moduleEnvironment, 
			IEventAggregator eventAggregator, 
			IHostContentFactory hostFactory, 
			IPfrUoWService uowService,
			IPfrDalFacade dalFacade,
			IExchangesSettingsService exchangesSettingsService,
			IGlobalCommands globalCommands,
			IPfrReportingPeriodSheduleRepository sheduleRep,
			IPfrCompanyFormsRepository companyForms
			)
		{
			_regionManager = regionManager;
			_reportingPeriodSet = reportingPeriodSet;
			_formRepository = formRepository;
			_moduleEnvironment = moduleEnvironment;
			_eventAggregator = eventAggregator;
			_hostFactory = hostFactory;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_exchangesSettingsService = exchangesSettingsService;
			_globalCommands = globalCommands;
			_sheduleRep = sheduleRep;
			_companyForms = companyForms;
			// Хост окна, инициализирует механизм запроса dialog
			DialogRequest = new CanCloseUserDialogRequestt();

			// Хост окна, инициализирует механизм запроса dialog для выбора сотрудников.
			WorkerDialogRequest = new CanCloseUserDialogRequestt();

			// Хост окна, инициализирует механизм запроса dialog
			ErrorRequest = new UserDialogRequest();

			SubscribeEvents();
		}

		#region IRegionMemberLifetime

		public bool KeepAlive
		{
			// Returning true keeps this instance in the region after navigating away, so the
			// selections are kept for the next visit.
			get { return true; }
		}

		#endregion

		#region MyRegion

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			// Navigation away is always allowed without asking the user.
			continuationCallback(true);
		}

		#endregion

		#region MyRegion

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Prism reuses this instance for every navigation request to the view instead of
			// creating a new one.
			return true;
		}

		#endregion

		#region MyRegion

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// The confirm command is unregistered under the same name it was registered with, so
			// it cannot reach this view model while another view is shown. Setting the flag to
			// false also drops the selected workers.
			_globalCommands.UnregisterCommand("inf:ConfirmReportingCreationCommand");
			CanShowWorkersDictionary = false;
		}

		#endregion

		#region MyRegion

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			_globalCommands.RegisterCommand("inf:ConfirmReportingCreationCommand", new AutoCanExecuteCommandWrapper(new DelegateCommand( HandleGoNext,CanHandleGoNext)), true);
			// The company comes from the module environment on every visit. If the parameter is
			// not an ICompany, `as` yields null and SetupRoutes clears all selections.
			_reportingCompany =
				_moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
			CanShowWorkersDictionary = false;
			SetupViewModel();
		}

		#endregion

		#region IPfrReportParamsViewModel

		public bool IsMonthlyReport
		{
			get { 
			// Each read queries the form repository and uses the first form info whose reporting
			// info identifier matches the selected form. If none is found, the result is false.
			// This property is read several times per selection change.
			if(SelectedForm==null)return false;	
			var formInfo = _formRepository.GetAll().FirstOrDefault(f => f.ReportingInfo.IsNotNull() && f.ReportingInfo.Identifier == SelectedForm.Identifier);		
			return formInfo.IsNull() ?  false : formInfo.ReportingInfo.IsMonthlyReport; }
		}

		public bool IsHasPeriodOrMonth
		{
			get {
				if(SelectedForm==null)return false;
				// Uses the flags on the selected reporting info itself, not the repository lookup
				// done by IsMonthlyReport.
				return SelectedForm.HasReportingPeriod || SelectedForm.IsMonthlyReport ; }
		}

		public IEnumerable<CustomPeriod> ReportingPeriods
		{
			get { return _reportingPeriods; }
			protected set
			{
				_reportingPeriods = value;				
				RaisePropertyChanged(() => ReportingPeriods);
			}
		}

		public CustomPeriod SelectedReportingPeriod
		{
			get
			{
				return _selectedPeriod;
			}
			set
			{
				_selectedPeriod = value;
				RaisePropertyChanged(() => SelectedReportingPeriod);
				// The period, month, year and form setters all recheck the worker flag, because
				// the confirm condition depends on each of them.
				CheckCanShowWorkerDictionary();
			}
		}

		public MonthAdapter? SelectedReportingMonth
		{
			get { return _selectedReportingMonth; }
			set
			{
				_selectedReportingMonth = value;
				RaisePropertyChanged(() => SelectedReportingMonth);
				CheckCanShowWorkerDictionary();
			}
		}

		public IEnumerable<MonthAdapter> ReportingMonths
		{
			get
			{
				// Built once, but Select is deferred, so MonthAdapter values are recreated and
				// month names are read from the current culture on each enumeration. For example,
				// n = 3 gives Number 3 and the culture's third month name.
				if (_reportingMonths.IsNull())
				{
					_reportingMonths =
						Enumerable.Range(1, 12)
							.Select(n => new MonthAdapter
							                     	{
							                     		Description = DateTimeFormatInfo.CurrentInfo.GetMonthName(n),
							                     		Number = n
							                     	});
				} 
				return _reportingMonths;
			}
		}

		public int? ReportingYear
		{
			get { return _reportingYear; }
			set
			{
				_reportingYear = value;
				RaisePropertyChanged(() => ReportingYear);
				// Custom schedules are keyed by year, so a new year rebuilds the period list
				// before the worker flag is checked.
				SetupReportingPeriods();
				CheckCanShowWorkerDictionary();
			}
		}

		public IEnumerable<IPfrReportingInfo> FormsCollection
		{
			get { return _reportingForms; }
			private set
			{
				_reportingForms = value;
				RaisePropertyChanged(() => FormsCollection);
			}
		}

		public IPfrReportingInfo SelectedForm
		{
			get { return _selectedReportingForm; }
			set
			{
				_selectedReportingForm = value;
				RaisePropertyChanged(() => SelectedForm);
				// The two derived flags depend on the form, so their change is announced too. The
				// periods are rebuilt before the check, so the check sees the new period list.
				RaisePropertyChanged(() => IsHasPeriodOrMonth);
				RaisePropertyChanged(() => IsMonthlyReport);
				SetupReportingPeriods();
				CheckCanShowWorkerDictionary();
			}
		}

		public IEnumerable<IConnection> Connections
		{
			get
			{
				return _connections;
			}
			private set
			{
				// The value is copied into a list; passing null makes ToList throw
				// ArgumentNullException.
				_connections = value.ToList();
				RaisePropertyChanged(() => Connections);
			}
		}

		public IConnection SelectedConnection
		{
			get
			{
				return _selectedConnection; 
			}
			set
			{
				_selectedConnection = value;
				// The forms are rebuilt before the connection change is announced. SelectedForm is
				// not reset here.
				SetupFormsCollection();
				RaisePropertyChanged(() => SelectedConnection);
			}
		}
		public bool CanShowWorkersDictionary
		{
			get { return _canShowWorkersDictionary; }
			private set
			{
				_canShowWorkersDictionary = value;
				RaisePropertyChanged(() => CanShowWorkersDictionary);
				// Turning the flag off discards the chosen workers, so they are not sent with a
				// later report. The count is announced in both cases.
				if (!value)
				{
					_selectedWorkers = null;
				}
				RaisePropertyChanged(() => SelectedWorkersCount);
			}
		}

		public int SelectedWorkersCount
		{
			get
			{
				if (_selectedWorkers != null)
				{
					return _selectedWorkers.Count;
				}
				return 0;
			}
		}

		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		public CanCloseUserDialogRequestt WorkerDialogRequest { get; private set; }

		public UserDialogRequest ErrorRequest { get; private set; }

		#endregion

		#region Методы

		private void SetupViewModel()
		{
			// Forms, periods and the current year are set up only when a company with at least one
			// available connection exists. Setting ReportingYear rebuilds the periods again and
			// rechecks the worker flag. Commands are configured in every case.
			if (SetupRoutes())
			{
				SetupFormsCollection();
				SetupReportingPeriods();
				ReportingYear = DateTime.Now.Year;
			}
			ConfigureCommands();
		}

		private void ConfigureCommands()
		{
			// The indexer replaces the command from any earlier setup, so repeated setups do not
			// duplicate it.
			_commands["SelectWorkersFromDictionary"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(ShowWorkersDictionary));
			RaisePropertyChanged(() => Commands);
		}

		private bool SetupRoutes()
		{
			if (_reportingCompany.IsNull())
			{
				ClearProperties();
				return false;
			}
			// The connection query is materialized with ToList inside the read-only unit-of-work
			// scope, so it runs before the scope is disposed.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				// Выбираем соединения
				Connections = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
				{
					CompanyIdentifier = _reportingCompany.Identifier,
					IsAvailable = true
				}).ToList();
				if (Connections.Any().Not())
				{
					ClearProperties();
					return false;
				}
			}
			// With exactly one connection it is selected automatically, which fills the forms.
			// With several, the forms stay empty until the user picks one.
			if (Connections.Count() == 1)
			{
				SelectedConnection = _connections.First();
			}
			else
			{
				SelectedConnection = null;
			}
			return true;
		}

		private void ClearProperties()
		{
			// Clearing the connection empties the forms again, and clearing the form empties the
			// periods.
			FormsCollection = Enumerable.Empty<IPfrReportingInfo>();
			SelectedConnection = null;
			SelectedForm = null;
			ReportingPeriods = Enumerable.Empty<CustomPeriod>();
			ReportingYear = null;
		}

		private void SetupFormsCollection()
		{
			if (_reportingCompany.IsNull() || SelectedConnection.IsNull())
			{
				FormsCollection = Enumerable.Empty<IPfrReportingInfo>();
				return;
			}

			// Company-specific forms are used first. Only if there are none does the code fall
			// back to every form available for creating.
			IEnumerable<IPfrReportingInfo> forms = _companyForms.GetInfosForCreatingByCompany(SelectedConnection.Company);

			if (!forms.Any())
			{
				forms = _formRepository.GetAllInfosForCreating();
			}

			// Report forms need a non-empty label. The SNILS and FillIdentifier types are added
			// without conditions. The three groups below are added only when outgoing exchange of
			// the matching letter kind is allowed.
			List<IPfrReportingInfo> formsResult = forms
				.Where(e => !string.IsNullOrEmpty(e.Label) && e.FormType == FormType.Report)
				.ToList();

			List<IPfrReportingInfo> probationReports = forms
				.Where(e => e.FormType == FormType.MaketEVD)
				.ToList();

			formsResult.AddRange(forms
				.Where(e => e.FormType == FormType.SNILSAssignmentForCompany || e.FormType == FormType.SNILSAssignmentForPersons || e.FormType == FormType.FillIdentifier).ToList());

			// Either department is enough. The additional department is checked only when the
			// connection has one.
			if (_exchangesSettingsService.IsAllowExchange(SelectedConnection.MainPfrDepartment, ExchangeType.Outgoing, PFRLetterKind.Reporting) ||
				(SelectedConnection.AdditionalPfrDepartment != null && 
				_exchangesSettingsService.IsAllowExchange(SelectedConnection.AdditionalPfrDepartment, ExchangeType.Outgoing, PFRLetterKind.Reporting)))
			{
				formsResult.AddRange(probationReports);
			}
			List<IPfrReportingInfo> publicReports = forms
				.Where(e => e.FormType == FormType.PensionAssignment)
				.ToList();

			if (_exchangesSettingsService.IsAllowExchange(SelectedConnection.MainPfrDepartment, ExchangeType.Outgoing, PFRLetterKind.Started) ||
				(SelectedConnection.AdditionalPfrDepartment != null &&
				_exchangesSettingsService.IsAllowExchange(SelectedConnection.AdditionalPfrDepartment, ExchangeType.Outgoing, PFRLetterKind.Started)))
			{
				formsResult.AddRange(publicReports);
			}
            List<IPfrReportingInfo> RepresentInfo = forms
                .Where(e => e.FormType == FormType.ConcessionalProfessions)
                .ToList();

			if (_exchangesSettingsService.IsAllowExchange(SelectedConnection.MainPfrDepartment, ExchangeType.Outgoing, PFRLetterKind.Awards) ||
				(SelectedConnection.AdditionalPfrDepartment != null &&
				 _exchangesSettingsService.IsAllowExchange(SelectedConnection.AdditionalPfrDepartment, ExchangeType.Outgoing, PFRLetterKind.Awards)))
			{
                formsResult.AddRange(RepresentInfo);
			}
            FormsCollection = formsResult;

		}

		private void CheckCanShowWorkerDictionary()
		{
			// The form version is resolved only once every confirm condition holds. Otherwise, or
			// when no version matches the date, the flag keeps its current value.
			if (CanHandleGoNext())
			{
				_form = GetSelectedFormInfo();
				if (_form == null) return;
				CanShowWorkersDictionary = _form.CanUseWorkersData;
			}
		}

		private void SetupReportingPeriods()
		{
			// Monthly forms, and forms without IPfrCustomScheduleReporting, get an empty period
			// list, and the period selection is cleared.
			if (SelectedForm.IsNull() || IsMonthlyReport || !(SelectedForm is IPfrCustomScheduleReporting))
			{
				ReportingPeriods = Enumerable.Empty<CustomPeriod>();
				SelectedReportingPeriod = null;
				return;
			}

			if (IsMonthlyReport.Not())
			{
				var periodForSelectedForm = SelectedForm.PeriodCodes;
				// Periods are filled only for forms implementing IPfrCustomScheduleReporting. For
				// other forms ReportingPeriods is emptied above.
				if (SelectedForm is IPfrCustomScheduleReporting)
				{
					// SingleOrDefault throws if two schedule entries share the selected year.
					var customScheduleReporting = ((IPfrCustomScheduleReporting)SelectedForm).CustomScheduleReportingList.
						SingleOrDefault(n => n.Year == ReportingYear)
						;

					if (customScheduleReporting != null && customScheduleReporting.CustomPeriodList != null && customScheduleReporting.CustomPeriodList.Any())
					{
						ReportingPeriods = customScheduleReporting.CustomPeriodList;
						// A single period is selected automatically; with several, the user picks
						// one.
						if (ReportingPeriods.Count() == 1)
						{
							SelectedReportingPeriod = ReportingPeriods.First();
						}
					}
					else
					{
						var list = new List<CustomPeriod>();
						// Falls back to the standard periods whose numeric PeriodType, as a
						// string, is one of the form's PeriodCodes. For example, the code "3"
						// admits the period whose type casts to 3. That period becomes
						// CustomPeriod(description, 3, 3).
						foreach (var item in _reportingPeriodSet.AllPfrPeriods.Where(n => periodForSelectedForm.Any(t => t == ((int)n.PeriodType).ToString())))
						{
							list.Add(new CustomPeriod(item.Description, (int)item.PeriodType, (int)item.PeriodType));
						}
						ReportingPeriods = list;
						if (ReportingPeriods.Count() == 1)
						{
							SelectedReportingPeriod = ReportingPeriods.First();
						}
					}

				}
			}
		}

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<SelectReportParamsEvent>().Subscribe(HandleSelectReport);
			_eventAggregator.GetEvent<CompanyForReportingSelectedEvent>().Subscribe(HandleCompanyForReportingSelected);

		}

		private bool CanHandleGoNext()
		{
			// Reads the backing fields directly; the result is the same as reading through the
			// properties.
			bool isConnectionNotNull = _selectedConnection != null;
			bool isFormNotNull = _selectedReportingForm != null;
			// Если период указан, должны быть выбны период и год 
			bool isDateCorrectForAnnaulReport = SelectedReportingPeriod.IsNotNull() && ReportingYear != null; 
			bool isDateCorrectForMonthlyReport = SelectedReportingMonth != null && ReportingYear != null;
			// A form with neither a reporting period nor a month needs only a connection and a
			// form. Otherwise the month or the period, each with the year, must be set, depending
			// on IsMonthlyReport.
			bool isReportingEnabled = (IsHasPeriodOrMonth.Not()) || (IsMonthlyReport ? isDateCorrectForMonthlyReport : isDateCorrectForAnnaulReport);

			return isConnectionNotNull && isFormNotNull && isReportingEnabled;
		}

		private void HandleGoNext()
		{
			// Re-resolved at confirm time, because the year, period or month may have changed
			// since the last check. If no version exists, an error is shown and nothing is stored
			// or published.
			_form = GetSelectedFormInfo();
			if (_form == null)
			{
				ErrorRequest.Raise(Text.NoFindFormForPeriod);
				return;
			}
			_moduleEnvironment.AddParameter(ModuleEnvironmentParams.WorkingDocumentYear, _reportingYear);

			// The period is stored only when one is selected. Monthly reports pass their month in
			// the event arguments instead.
			if (_selectedPeriod.IsNotNull())
			{
				_moduleEnvironment.AddParameter(ModuleEnvironmentParams.CustomWorkingDocumentPeriod, _selectedPeriod);
			}

			// Navigation targets the host's RegionName, so the host is created and raised as a
			// dialog first.
			BaseCanCloseContent view = _hostFactory.CreateHost();
			DialogRequest.Raise(view);
			_regionManager.RequestNavigate(view.RegionName, GetViewName(_selectedReportingForm));
			// Published after navigation. It carries the resolved form, the connection, the chosen
			// workers and, for monthly reports, the month number.
			var createExchangeEventArgs = new CreateExchangeEventArgs(ViewMode.Create, _form, SelectedConnection) { SelectedWorkers = _selectedWorkers };
			if (IsMonthlyReport)
			{
				createExchangeEventArgs.SelectedReportingMonth = _selectedReportingMonth.Value.Number;
			}

			_eventAggregator.GetEvent<CreateExchangeEvent>().Publish(createExchangeEventArgs);
		}

		private void ShowWorkersDictionary()
		{
			// A new worker view is created on each call and configured with the company's
			// InnString. The OK handler is attached before the view is added to the host region.
			WorkerSelectionView workerDicView = WorkerSelectionViewFactory.GetWorkerSelectionView();
			_workerDicViewModel = workerDicView.ViewModel;
			_workerDicViewModel.ConfigureViewModel(_reportingCompany.InnString, true);
			BaseCanCloseContent hostContent = _hostFactory.CreateHost();
			WorkerDialogRequest.Raise(hostContent);
			_workerDicViewModel.OnCloseDialogWithOKChoice += OnCloseDialogWithOKChoice;
			_regionManager.AddToRegion(hostContent.RegionName, workerDicView);
		}

		private void OnCloseDialogWithOKChoice(object sender, CloseWorkerDialogEventArgs e)
		{
			_selectedWorkers = e.SelectedWorkers;
			RaisePropertyChanged(() => SelectedWorkersCount);
			// The handler detaches itself after the OK choice, so a later dialog does not add a
			// second subscription to the same view model.
			_workerDicViewModel.OnCloseDialogWithOKChoice -= OnCloseDialogWithOKChoice;
		}

		private IPfrFormInfo GetSelectedFormInfo()
		{
			// The date chooses which version of the form applies. A monthly report uses the last
			// day of its month; for example, month 4 gives day 30 via DaysInMonth. If no month is
			// set, January 1 is used. A periodic report takes the month and day of the first entry
			// in its schedule's ReportingMonths, or January 1 without a period. Other forms use
			// the current date. CheckCanShowWorkerDictionary calls this only after CanHandleGoNext
			// passes, which requires the year wherever it is read here.
			var criticalDate = DateTime.Now;

			if (IsMonthlyReport)
			{
				if (_selectedReportingMonth != null)
				{
					var month = _selectedReportingMonth.Value.Number;
					var day = DateTime.DaysInMonth(_reportingYear.Value, month);
					criticalDate = new DateTime(_reportingYear.Value, month, day);
				}
				else
				{
					criticalDate = new DateTime(_reportingYear.Value, 1, 1);
				}
			}
			else
			{
				if (IsHasPeriodOrMonth)
				{
					var month = 1;
					var day = 1;

					if (_selectedPeriod != null)
					{
						var period = _sheduleRep.GetPeriodShedule(Convert.ToString(_selectedPeriod.PeriodType));
						var lastDate = period.ReportingMonths.First();
						month = lastDate.Date.Month;
						day = lastDate.Date.Day;
					}

					criticalDate = new DateTime(_reportingYear.Value, month,day);
				}
			}


			// A version applies when its Start is on or before the date and its End is null or on
			// or after it. The first match wins, and null means no version applies.
			return
				_formRepository.GetAll().Where(f => f.ReportingInfo!=null && f.ReportingInfo.Identifier == _selectedReportingForm.Identifier).Where(
					f => f.Start <= criticalDate && (f.End == null || f.End >= criticalDate)).FirstOrDefault();
		}


		/// <summary>
		/// Возвращает имя представления для типа выбранной формы
		/// </summary>
		private string GetViewName(IPfrReportingInfo selectedForm)
		{
			// Report and any unlisted type, including WorkerStateRequest's neighbours outside this
			// switch, fall through to the document view. The three information-collection types
			// share one view.
			switch (selectedForm.FormType)
			{
				case FormType.MaketEVD:
					return ViewNames.LayotEDVView;
				case FormType.ConcessionalProfessions:
					return ViewNames.ConcesProfessionsView;
				case FormType.PensionAssignment:
					return ViewNames.PensionAssignmentView;
				case FormType.WorkerStateRequest:
					return ViewNames.WorkerStateRequestView;
				case FormType.SNILSAssignmentForCompany:
				case FormType.SNILSAssignmentForPersons:
				case FormType.FillIdentifier:
					return ViewNames.InformationCollectionFormView;
				case FormType.Report:
				default:
					return ViewNames.PfrDocumentView;
			}
		}

		#region Call Fields 
		/// <summary>
		/// Backing list for Connections; the setter always stores a List copy.
		/// </summary>
		protected List<IConnection> _connections;
		protected IConnection _selectedConnection;
		private IEnumerable<CustomPeriod> _reportingPeriods;
		private CustomPeriod _selectedPeriod;
		private IEnumerable<IPfrReportingInfo> _reportingForms;
		private IPfrReportingInfo _selectedReportingForm;
		private int? _reportingYear;
		private ICompany _reportingCompany;

		#endregion

		private void HandleSelectReport(FillReportingCreateParamsEventArgs arg)
		{
			// Events meant for other modules are ignored.
			if (arg.Module != ModuleType.Pfr)
				return;
			// The first form whose identifier text contains the event's identifier is selected.
			// Setting the year afterwards rebuilds the periods for that form, and only then is a
			// period looked up.
			SelectedForm = FormsCollection.Where(f => f.Identifier.ToString().Contains(arg.ReportIdentifier)).FirstOrDefault();
			ReportingYear = arg.Year;
			if (!IsMonthlyReport && ReportingPeriods.IsNotNull())
			{
				SelectedReportingPeriod = ReportingPeriods.FirstOrDefault(p => p.PeriodType.ToString() == arg.PeriodCode);
			}

			if (IsMonthlyReport && ReportingMonths.IsNotNull())
			{
				// Month codes are compared as two digits, so "03" matches Number 3.
				SelectedReportingMonth = ReportingMonths.FirstOrDefault(p => p.Number.ToString("00") == arg.PeriodCode);
			}

		}
		private void HandleCompanyForReportingSelected(CompanyForReportingSelectedEventArg arg)
		{
			// Replaces the company and reruns the full setup, including the connection and form
			// lists.
			_reportingCompany = arg.ReportingCompany;
			SetupViewModel();
		}

		private readonly IGlobalCommands _globalCommands;
		private bool _canShowWorkersDictionary;
		private IWorkerSelectionViewModel _workerDicViewModel;
		private IList<IShortWorkerInfo> _selectedWorkers;
		/// <summary>
		/// Last form version resolved, written by CheckCanShowWorkerDictionary and HandleGoNext.
		/// </summary>
		private IPfrFormInfo _form;
		private MonthAdapter? _selectedReportingMonth;
		private IEnumerable<MonthAdapter> _reportingMonths;
		#endregion
	}
}
