/*
 * Prepares the parameters for creating a tax letter. On each navigation to it, the class registers
 * a global confirm command, loads the reporting company's available connection and picks the
 * letter form by a fixed KND code. It exposes the connection's active routes for selection. The
 * confirm command is enabled only while a route is selected. Running the command opens a dialog
 * host, navigates the host's region to the tax document view and publishes a create request
 * carrying the connection, form and route.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using DelegateCommand = Microsoft.Practices.Prism.Commands.DelegateCommand;

namespace LANBEREL.Tax.Module.Views
{
	public class TaxLetterParamsViewModel : WithCommandsViewModel, ITaxLetterParamsViewModel
	{
		#region Поля

		protected IRegionManager _regionManager;

		protected ITaxUoWService _uowService;

		protected ITaxModuleEnvironment _moduleEnvironment;

		/// <summary>
		/// Backing field for SelectedRoute; assign through the property so that the
		/// property-changed notification is raised.
		/// </summary>
		protected ITaxRoute _selectedRoute;

		private IFormInfo _selectedForm;

		private IFormSchemasFacade _formsFacade;

		private IHostContentFactory _hostFactory;

		private ITaxDalFacade _dalFacade;

		private IEventAggregator _eventAggregator;

		/// <summary>
		/// Set on every navigation by SetupRoutes; Routes and the published create request both
		/// read it.
		/// </summary>
		private IConnection _connection;

		private IGlobalCommands _globalCommands;

		#endregion

		#region Конструктор

		public TaxLetterParamsViewModel(
			IRegionManager regionManager,
			ITaxDalFacade dalFacade,
			ITaxUoWService uowService,
			ITaxModuleEnvironment moduleEnvironment,
			IFormSchemasFacade formsFacade,
			IHostContentFactory hostFactory,
			IEventAggregator eventAggregator,
			IGlobalCommands globalCommands)
		{
			_eventAggregator = eventAggregator;
			_regionManager = regionManager;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_moduleEnvironment = moduleEnvironment;
			_formsFacade = formsFacade;
			_hostFactory = hostFactory;
			_globalCommands = globalCommands;

			// Created once per instance; HandleGoNext raises each dialog through this same request
			// object.
			DialogRequest = new CanCloseUserDialogRequestt();
		}

		~TaxLetterParamsViewModel()
		{
		}

		#endregion

		#region Команды

		#endregion

		#region Свойства

		/// <summary>
		/// Признак того, что вью модель нельзя деактивировать
		/// </summary>
		public bool KeepAlive
		{
			// Because the instance is kept between navigations, SetupRoutes must reset the state
			// left from a previous visit.
			get { return true; }
		}

		#endregion

		#region Реализация интерфейса IConfirmNavigationRequest

		/// <summary>
		/// Определить, можно ли уходить с текущей вью модели
		/// </summary>
		/// <param name="navigationContext"></param>
		/// <param name="continuationCallback"></param>
		public void ConfirmNavigationRequest(NavigationContext navigationContext,
			Action<bool> continuationCallback)
		{
			// Leaving is always confirmed at once, so unsaved choices here never block navigation.
			continuationCallback(true);
		}

		#endregion

		#region Реализация интерфейса INavigationAware

		/// <summary>
		/// Определить, является ли текущая вью модель целевой для навигации
		/// </summary>
		/// <param name="navigationContext"></param>
		/// <returns></returns>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// The same instance answers every navigation to this view, whatever the parameters
			// are.
			return true;
		}

		/// <summary>
		/// Событие, возникающее при уходе со вью модели
		/// </summary>
		/// <param name="navigationContext"></param>
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// The key must match the one registered in OnNavigatedTo.
			_globalCommands.UnregisterCommand("inf:ConfirmLetterCreationCommand");
		}

		/// <summary>
		/// Событие, возникающее при переходе на вью модель
		/// </summary>
		/// <param name="navigationContext"></param>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			// The command is registered before the setup runs, and its availability is tied to
			// CanHandleGoNext.
			_globalCommands.RegisterCommand("inf:ConfirmLetterCreationCommand",
				new AutoCanExecuteCommandWrapper(
					new DelegateCommand(HandleGoNext, CanHandleGoNext)), true);
			SetupViewModel();
		}

		#endregion

		#region Методы

		private void SetupViewModel()
		{
			SetupRoutes();
			// First throws if no form has this KND code, so navigation then fails before a route
			// is shown.
			_selectedForm = _formsFacade.GetFormsInfo().Where(f => f.KND == "1166102").First();
		}

		private void SetupRoutes()
		{
			var reportingCompany = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
			using (_uowService.GetScope())
			{
				var queryParam = new ConnectionQueryParam { CompanyIdentifier = reportingCompany.Identifier, IsAvailable = true };
				// Single requires exactly one available connection for the company and throws when
				// there are none or several. The query runs inside the unit-of-work scope opened
				// just above.
				_connection = _dalFacade.Repositories.ConnectionRepository.Query(queryParam).Single();
			}
			// Only a single active route is preselected; with several the user must choose. A
			// route chosen on an earlier visit is cleared otherwise, because this instance is
			// reused.
			if (Routes.Count() == 1)
			{
				SelectedRoute = Routes.First();
			}
			else
			{
				SelectedRoute = null;
			}
			RaisePropertyChanged(() => Routes);
		}

		#region обработка события Сформировать письмо

		private bool CanHandleGoNext()
		{
			// Keeps the confirm command disabled until a route is chosen, so HandleGoNext never
			// sends a null route.
			return SelectedRoute.IsNotNull();
		}

		private void HandleGoNext()
		{
			// A fresh host is created on every confirmation, and the dialog is raised with it
			// before its region is navigated.
			var hostContent = _hostFactory.CreateHost();
			DialogRequest.Raise(hostContent);

			_regionManager.RequestNavigate(hostContent.RegionName, ViewNames.TaxDocumentView);

			// A null document with ViewMode.Create asks the document view for a new letter on
			// the chosen route.
			_eventAggregator.GetEvent<ViewDocumentEvent>().Publish(new ViewDocumentEventArg(null, ViewMode.Create, _connection, _selectedForm, SelectedRoute, false));
		}

		#endregion

		#region Реализация ITaxLetterParams

		public IEnumerable<ITaxRoute> Routes
		{
			// Evaluated lazily on each read, so it reflects the current _connection; it returns
			// null when there is no connection or no route list. Routes flagged as not active are
			// filtered out.
			get { return _connection?.Routes?.Where(route => !route.IsNotActive); }
		}

		public ITaxRoute SelectedRoute
		{
			get { return _selectedRoute; }
			set
			{
				_selectedRoute = value;
				// Notifying here lets the command wrapper and the view pick up the new selection.
				RaisePropertyChanged(() => SelectedRoute);
			}
		}

		#endregion
		
		public CanCloseUserDialogRequestt DialogRequest { get; set; }
		#endregion
	}
}
