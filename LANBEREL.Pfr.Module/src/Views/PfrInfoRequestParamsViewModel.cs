/*
 * Backs a navigation-aware screen where the user picks a connection and then an outgoing request
 * type. On navigation in, it reads the reporting company from the module environment and loads
 * that company's available connections in a read-only unit-of-work scope. Choosing a connection
 * rebuilds the type list from what that connection's departments allow. Choosing a type resets the
 * shared send command and then either navigates the params region to a type-specific view or, for
 * pre-retirement requests, registers the send command itself. The chosen request type and the
 * connection are published through the event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
	public class PfrInfoRequestParamsViewModel : WithCommandsViewModel,
		IPfrInfoRequestParamsViewModel
	{
		protected ExchangeType? _selectedType;
		protected IRegionManager _regionManager;
		protected IPfrDalFacade _dalFacade;
		protected IPfrUoWService _uowService;
		protected IPfrModuleEnvironment _moduleEnvironment;
		private IEventAggregator _eventAggregator;
		private readonly IExchangesSettingsService _exchangesSettingsService;
		private readonly IGlobalCommands _globalCommands;
		private readonly IHostContentFactory _hostFactory;
		private readonly IPfrFormInfoRepository _formRepository;
		private IEnumerable<IConnection> _connections;
		private IConnection _selectedConnection;
		protected ICompany _reportingCompany;

		/// <summary>
		/// Cleared and refilled in place by SetTypes, so a bound list sees the changes while Types
		/// keeps returning the same instance.
		/// </summary>
		private readonly ObservableCollection<ExchangeType> _types;

		public CanCloseUserDialogRequestt DialogRequest { get; } = new CanCloseUserDialogRequestt();
		public UserDialogRequest ErrorRequest { get; } = new UserDialogRequest();

		#region Constructors

		public PfrInfoRequestParamsViewModel(
			IRegionManager regionManager,
			IPfrDalFacade dalFacade,
			IPfrUoWService uowService,
			IPfrModuleEnvironment moduleEnvironment,
			IEventAggregator eventAggregator,
			IExchangesSettingsService exchangesSettingsService,
			IGlobalCommands globalCommands,
			IHostContentFactory hostFactory,
			IPfrFormInfoRepository formRepository)
		{
			_regionManager = regionManager;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_moduleEnvironment = moduleEnvironment;
			_eventAggregator = eventAggregator;
			_exchangesSettingsService = exchangesSettingsService;
			_globalCommands = globalCommands;
			_hostFactory = hostFactory;
			_formRepository = formRepository;

			_types = new ObservableCollection<ExchangeType>();

			// No connection is selected yet, so every request type is listed here.
			SetTypes();
		}

		#endregion

		#region IRegionMemberLifetime

		/// <summary>
		/// True keeps this instance in the region after navigating away, so the loaded connections
		/// and the selected connection survive between visits.
		/// </summary>
		public bool KeepAlive => true;

		#endregion

		#region INavigationAware

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			continuationCallback.Invoke(true);
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// WRN: Нужно перед уходом очистить ViewModel по ExchangeType. Это сработает только через OnNavigatedFrom
			SelectedType = null;
			// The setter above has already run AfterRequestTypeChanged with null; this extra null
			// publish lets subscribers reset their request-type state.
			_eventAggregator.GetEvent<SelectedRequestTypeEvent>().Publish(null);
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			// Read with "as", so a missing or non-company parameter gives null, and
			// SetupConnections then leaves Connections as it was.
			_reportingCompany = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;

			//ViewModel готов для работы, необходимо указать набор доступных подключений
			SetupConnections();
		}

		#endregion

		#region Public Props

		public ExchangeType? SelectedType
		{
			get { return _selectedType; }
			// There is no equality check, so assigning the same type again re-runs
			// AfterRequestTypeChanged and repeats its navigation and event publishing.
			set
			{
				_selectedType = value;
				RaisePropertyChanged(() => SelectedType);
				AfterRequestTypeChanged();
			}
		}

		public IEnumerable<ExchangeType> Types => _types;

		public IEnumerable<IConnection> Connections
		{
			get { return _connections; }
			private set
			{
				// Materialized so that later Count and First calls enumerate a stored list instead
				// of re-running the source query.
				_connections = value.ToList();
				RaisePropertyChanged(() => Connections);
			}
		}

		public IConnection SelectedConnection
		{
			get { return _selectedConnection; }
			set
			{
				_selectedConnection = value;
				RaisePropertyChanged(() => SelectedConnection);

				// The type list is rebuilt for every new connection, but SelectedType is not
				// changed here.
				SetTypes();

				//Уведомляем запрос реквизитов, что выбрано новое подключение
				_eventAggregator.GetEvent<PfrRequestSelectedConnectionChangedEvent>().Publish(_selectedConnection);
			}
		}

		#endregion

		private void SetupConnections()
		{
			//Также нужно брать проверять ReportingCompany
			if (_reportingCompany.IsNotNull())
			{
				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
				{
					Connections = _dalFacade.Repositories.ConnectionRepository.Query(
						new PfrConnectionQueryParam
						{
							CompanyIdentifier = _reportingCompany.Identifier,
							IsAvailable = true
						}).ToList();
				}

				//WRN: если тольк одно подключение - сразу выбираем его
				if (Connections.Count() == 1)
					SelectedConnection = _connections.First();
			}
		}

		private void AfterRequestTypeChanged()
		{
			//Сразу все дерегестрируем
			_globalCommands.UnregisterCommand("inf:SendVerificationRequestCommand");

			//Глобальные команды спрячут кнопку в окне отправок РНСП
			if (_selectedType != null)
			{
				switch (_selectedType)
				{
					// For these two types nothing is navigated or published inside the switch;
					// only the connection publish after it runs.
					case ExchangeType.IncomingRequestVR_DP:
					case ExchangeType.IncomingRequestVR_OKBUL:
						break;
					case ExchangeType.PaymentsClarification:
						_regionManager.RequestNavigate("pfr:PfrInfoRequestParamsRegion", ViewNames.PfrSendDetailsView);
						_eventAggregator.GetEvent<SelectedRequestTypeEvent>().Publish(RequestType.PfrClarification);
						break;
					case ExchangeType.CoordinationFIOandSNILS:
						_regionManager.RequestNavigate("pfr:PfrInfoRequestParamsRegion", ViewNames.CoordinationFIOandSNILSView);
						_eventAggregator.GetEvent<SelectedRequestTypeEvent>().Publish(RequestType.PfrFIOandSnils);
						break;
					case ExchangeType.PreRetirementRequest:
						// The command is registered here for this type; the other outgoing types
						// navigate the params region to their own entry view instead (the payments
						// query's view registers its own).
						_globalCommands.RegisterCommand("inf:SendVerificationRequestCommand", new DelegateCommand(CreatePreRetirementRequest), false);
						_eventAggregator.GetEvent<SelectedRequestTypeEvent>().Publish(RequestType.PfrPreRetirement);
						break;
				}
			}
			else
			{
				// A null type deactivates the params region instead of navigating it.
				_regionManager.DeactivateRegion("pfr:PfrInfoRequestParamsRegion");
			}

			// Published after every type change, including null, so listeners get the current
			// connection together with the new type state.
			_eventAggregator.GetEvent<PfrRequestSelectedConnectionChangedEvent>().Publish(_selectedConnection);
		}

		private void SetTypes()
		{
			_types.Clear();

			// A request type is skipped only when the main department disallows it and the
			// additional department is missing or also disallows it. For example, if the main
			// department disallows a type and the additional one allows it, the type is kept; if
			// the main department disallows it and there is no additional department, it is
			// skipped.
			foreach (ExchangeType item in Enum.GetValues(typeof(ExchangeType)))
			{
				//Складируем только запросы
				if (item.IsRequest())
				{
					//если выбрано подключение, то по нему фльтруем запросы
					if (SelectedConnection != null)
					{
						if (!_exchangesSettingsService.IsAllowExchange(SelectedConnection.MainPfrDepartment, item) &&
							(SelectedConnection.AdditionalPfrDepartment == null || !_exchangesSettingsService.IsAllowExchange(SelectedConnection.AdditionalPfrDepartment, item)))
						{
							continue;
						}
					}

					_types.Add(item);
				}
			}
		}

		private void CreatePreRetirementRequest()
		{
			// True only when neither department's PFRCode starts with "015"; a missing additional
			// department counts as not starting with it.
			bool isZppv = !SelectedConnection.MainPfrDepartment.PFRCode.StartsWith("015") && (SelectedConnection.AdditionalPfrDepartment == null || !SelectedConnection.AdditionalPfrDepartment.PFRCode.StartsWith("015"));
			
			// Non-Zppv connections match forms by ReportingInfo.FormType, and Zppv connections
			// match by DocumentType; a form also needs no End or an End later than now.
			// SingleOrDefault throws if more than one form matches.
			var form = _formRepository
				.GetAll()
				.SingleOrDefault(f => (!isZppv ? f.ReportingInfo?.FormType == FormType.PreRetirementRequest : f.DocumentType == PFRDocumentType.ZppvPreRetirementRequest) && (f.End == null || f.End > DateTime.Now));

			if (form == null)
			{
				ErrorRequest.Raise("Нет действующей формы");
				return;
			}

			// The host is created and shown through DialogRequest before its region is navigated
			// to the Zppv or non-Zppv view. The form and connection are then published as a new
			// exchange in Created mode.
			var tabContent = _hostFactory.CreateHost();

			DialogRequest.Raise(tabContent);
			_regionManager.RequestNavigate(tabContent.RegionName, isZppv ? ViewNames.PfrDocumentView : ViewNames.WorkerStateRequestView);

			_eventAggregator.GetEvent<CreateExchangeEvent>().Publish(new CreateExchangeEventArgs(LANBEREL.FormInfrastructure.ViewMode.Created, form, SelectedConnection));
		}
	}
}
