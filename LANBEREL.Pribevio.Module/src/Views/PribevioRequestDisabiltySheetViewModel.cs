/*
 * A dialog view model that lets the user fill in rows of disability-sheet data (a connection, a
 * SNILS and a number) and then either save them as new records or request them through activities.
 * At construction it loads the available, non-archive connections once, and every row gets its own
 * list of adapters built from them. Commands sit in the inherited _commands dictionary. The worker
 * chooser opens a hosted dialog and writes the chosen worker's SNILS back into its row. Saving and
 * requesting both run Validate first, and each path that finishes sets CanCloseDialog to true.
 */
namespace LANBEREL.Pribevio.Module.Views
{
	#region

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Windows;
	using System.Windows.Input;
	using TalmetraCore;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.Events;
	using Microsoft.Practices.Prism.Logging;
	using Microsoft.Practices.Prism.Regions;
	using OrgStructureInteraction.Entities;
	using LANBEREL.Utility.Interactions;
	using Utility.Extensions;
	using Utility.MVVM;
	using Utility.WPF.Commands;
	using Dal = Pribevio.DAL;
	using FormConst = Pribevio.Module.Constants;
	using LANBEREL.Pribevio.Repository.Enums;
	using LANBEREL.Pribevio.DAL;
	using LANBEREL.Infrastructure.Interface.Events;
	using LANBEREL.Infrastructure.Interface.Services;
	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.Constants;
	using LANBEREL.Repository.Activities.Enums;
	using LANBEREL.Pribevio.Module.Views.PribevioDisabilitySheets;
	using LANBEREL.Pribevio.Module.Events;
	using LANBEREL.Utility.WPF.Commands;
	using LANBEREL.Pribevio.LogicLayer.Services;
	using LANBEREL.Pribevio.LogicLayer.Activities;
	using LANBEREL.UnitOfWork;
	using Microsoft.Practices.EnterpriseLibrary.Validation;
	using LANBEREL.Utility.Extensions.Validation;
	using LANBEREL.Utility.Extensions;

	#endregion

	public class PribevioRequestDisabiltySheetViewModel : WithCommandsViewModel, IPribevioRequestDisabiltySheetViewModel
	{
		private Dal.IPribevioDalFacade _dalFacade;
		protected IEventAggregator _eventAggregator;
		protected IRegionManager _regionManager;
		private IHostContentFactory _hostFactory;
		private bool _canClose;
		private readonly ILoggerFacade _logger;
		protected IPribevioUoWService _uowService;
		private readonly IPribevioActivitiesSet _activities;
		/// <summary>
		/// Loaded once in SetupViewModel. Each new row projects fresh ConnectionAdapter wrappers
		/// from this array, so rows never share adapter instances.
		/// </summary>
		private IEnumerable<Pribevio.DAL.Entities.IConnection> _connections;
		private ObservableCollection<IRequestDisabiltySheetAdapter> _disabiltySheetList;

		public PribevioRequestDisabiltySheetViewModel(IEventAggregator eventAggregator,
		                                         IRegionManager regionManager,
		                                         IHostContentFactory hostFactory,
		                                         ILoggerFacade logger,
												 Dal.IPribevioDalFacade dalFacade,
												 IPribevioUoWService uowService,
												 IPribevioActivitiesSet activities)
		{
			_dalFacade = dalFacade;
			_eventAggregator = eventAggregator;
			_regionManager = regionManager;
			_hostFactory = hostFactory;
			_uowService = uowService;
			_activities = activities;
			_logger = logger;
			InfoDialog = new UserDialogRequest();
			DialogRequest = new CanCloseUserDialogRequestt();
			// Must run before the list is built, because the first row's Connections is projected
			// from _connections, which is still null until SetupViewModel fills it.
			SetupViewModel();
			DisabiltySheetList = new ObservableCollection<IRequestDisabiltySheetAdapter>
			{
				new RequestDisabiltySheetAdapter
				{
					Connections = _connections
						.Select(connection => new ConnectionAdapter(connection)).ToList()
				}
			};	   
			// A row's «Выбрать сотрудника» is asked again when the row's connection is chosen.
			DisabiltySheetList.CollectionChanged += (s, e) => WatchConnection(e.NewItems);
			// The CollectionChanged handler above only sees rows added later, so the initial row
			// is hooked here directly.
			WatchConnection(DisabiltySheetList);
		}

		public UserDialogRequest InfoDialog { get; private set; }

		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		// Properties

		public bool CanCloseDialog
		{
			get
			{
				return _canClose;
			}
			set
			{
				// Setting this to true is how closing, a completed save and a fully completed
				// request each signal that the dialog may close.
				_canClose = value;

				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		/// <summary>
		/// Что необходимо сделать для отображения в форме
		/// </summary>
		private void SetupViewModel()
		{
			ConfigureCommands();
			// A read-only query runs under a scope with the transaction suppressed. ToArray makes
			// the query run while the scope is open, so later projections reuse the loaded array.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressTransaction))
			{
				_connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam()
				{
					IsAvailable = true,
					ForArchiveCompany = false
				}).ToArray();

			}
		}

		private void ConfigureCommands()
		{
			_commands["Close"] = new DelegateCommand(OnClose);
			_commands["RequestELN"] = new DelegateCommand(HandleRequestEln);
			_commands["SaveRequest"] = new DelegateCommand(HandleSaveRequest);
			// CanAddDisabiltySheet gates this command: it allows a new row only when every
			// existing row is complete and there are fewer than ten rows.
			_commands["AddDisabiltySheet"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(AddDisabiltySheet, CanAddDisabiltySheet));
			_commands["RemoveDisabiltySheet"] = new DelegateCommand<IRequestDisabiltySheetAdapter>(RemoveDisabiltySheet);
			// ChooseWorker is enabled only for a row that has a connection. WatchConnection
			// re-evaluates this whenever any row's SelectedConnection changes.
			_commands["ChooseWorker"] = new DelegateCommand<IRequestDisabiltySheetAdapter>(HandleChooseWorker, sheet => sheet.SelectedConnection != null);
		}

		private void WatchConnection(System.Collections.IList sheets)
		{
			// NewItems is null for removals, so a null list is replaced with an empty array and
			// nothing is hooked.
			foreach (IRequestDisabiltySheetAdapter sheet in sheets ?? new object[0])
			{
				sheet.PropertyChanged += (s, e) =>
				{
					// Rows share one ChooseWorker command, so one raise re-evaluates the button
					// for every row.
					if (e.PropertyName == "SelectedConnection")
						((DelegateCommand<IRequestDisabiltySheetAdapter>)_commands["ChooseWorker"]).RaiseCanExecuteChanged();
				};
			}
		}

		private void HandleChooseWorker(IRequestDisabiltySheetAdapter disabiltySheet)
		{
			if (disabiltySheet == null || disabiltySheet.SelectedConnection == null)
			{
				return;
			}

			// A new host is raised as a dialog and navigated to the worker selection view. Its
			// single active view's model then gets the row's connection and a callback that stores
			// the picked worker's SNILS in this row. Single throws if the region holds no active
			// view or more than one.
			var content = _hostFactory.CreateHost();
			DialogRequest.Raise(content);
			_regionManager.RequestNavigate(content.RegionName, FormConst.ViewNames.PribevioWorkersSelectionView);

			((IView<IPribevioWorkersSelectionViewModel>)_regionManager.Regions[content.RegionName].ActiveViews.Single()).ViewModel
				.Initialize(disabiltySheet.SelectedConnection.AdaptedItem, (workerInfo => disabiltySheet.Snils = workerInfo.SNILS));
		}

		private void HandleSaveRequest()
		{
			if (Validate())
			{
				// All rows are written in one scope and committed together after the loop.
				using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressTransaction))
				{
					foreach (var newSheet in DisabiltySheetList)
					{
						// A sheet is created only when none exists with the same number for the
						// same connection. Duplicates are skipped without being updated.
						if (_dalFacade.Repositories.DisabiltySheetRepository.QueryCount(new DisabiltySheetQueryParam
						{
							Number = newSheet.Number,
							RelatedConnections = new List<Pribevio.DAL.Entities.IConnection>
							{
								newSheet.SelectedConnection.AdaptedItem
							}
						}) == 0)
						{
							Pribevio.DAL.Entities.IDisabiltySheet ent = _dalFacade.Repositories.DisabiltySheetRepository.CreateNew().SetConnection(newSheet.SelectedConnection.AdaptedItem).Done();
							ent.State = DisabiltySheetState.Created;
							ent.CreateDate = DateTime.Now;
							ent.Number = newSheet.Number;
							// The SNILS is stored as digits only; for example, "123-456-789 01"
							// becomes "12345678901".
							ent.WorkerSnils = newSheet.Snils.Replace("-", "").Replace(" ", "");
							ent.Version = "2.00";
							_dalFacade.Repositories.DisabiltySheetRepository.Save(ent);
						}

					}
					scope.Commit();

					// Other views subscribed to this event can reload their sheet lists. The
					// dialog is then allowed to close.
					_eventAggregator.GetEvent<RefreshDisabilitySheetsEvent>().Publish(new object());
					CanCloseDialog = true;
				}
			}
		}

		private void HandleRequestEln()
		{
			if (Validate())
			{
				// One request activity is built per row from its connection, SNILS and number.
				var activities = new List<IActivity>();
				foreach (var item in DisabiltySheetList)
				{
					activities.Add(_activities.GetRequestDisabiltySheetActivity(item.SelectedConnection.AdaptedItem, item.Snils, item.Number));
				}

				var content = _hostFactory.CreateHost();
				DialogRequest.Raise(content);
				_regionManager.RequestNavigate(content.RegionName, CommonViewNames.ProgressReportView);

				_eventAggregator.GetEvent<ActivityRunReportingEvent>()
								.Publish(new ActivityRunReportingEventArg("Запрос ЭЛН", "ЭЛН получен",
								activities.ToDictionary(x => x, x => (Action)null))
								{
									AfterProgressViewClosed = () =>
								{
									// The main region is switched to the sheet list, a refresh is
									// published and the dialog is closed only when every activity
									// completed. Otherwise CanCloseDialog is left unchanged and
									// the dialog stays open.
									if (activities.All(a => a.RunningStatus == LANBEREL.Repository.Activities.Enums.ActivityRunningStatus.Completed))
									{
										_regionManager.RequestNavigate("inf:ServiceDesctopRegion", FormConst.ViewNames.PribevioDisabiltySheetsListView);
										_eventAggregator.GetEvent<RefreshDisabilitySheetsEvent>().Publish(new object());
										CanCloseDialog = true;
									}
								}
								});
			}
		}

		private bool CanAddDisabiltySheet()
		{
			// Example: nine complete rows give true, ten complete rows give false, and one row
			// with an empty number gives false regardless of the count.
			return DisabiltySheetList
				.All( e => e.SelectedConnection.IsNotNull() && e.Snils.IsNotNullEmpty() && e.Number.IsNotNullEmpty()) && DisabiltySheetList.Count < 10;
		}

		private void AddDisabiltySheet()
		{
			var newSheet = new RequestDisabiltySheetAdapter()
			{ 
				Connections = _connections.Select(connection => new ConnectionAdapter(connection)).ToList()
			};

			// Adding the row fires CollectionChanged, which hooks its SelectedConnection changes
			// through WatchConnection.
			DisabiltySheetList.Add(newSheet);
		}

		private void RemoveDisabiltySheet(IRequestDisabiltySheetAdapter sheet)
		{
			DisabiltySheetList.Remove(sheet);
			// The list is never left empty. Removing the last row puts a fresh blank row with its
			// own connection adapters in its place.
			if (DisabiltySheetList.Count == 0)
			{
				DisabiltySheetList.Add(new RequestDisabiltySheetAdapter()
				{
					Connections = _connections
						.Select(connection => new ConnectionAdapter(connection)).ToList()
				});
			}
		}		

		private void OnClose()
		{
			CanCloseDialog = true;
		}

		#region Implementation of IConfirmNavigationRequest

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			// Navigation away is always confirmed at once, with no prompt.
			continuationCallback.Invoke(true);
		}

		/// <summary>
		/// When implemented in a class, returns a value indicating whether the instance can be shared by multiple navigation requests.
		/// </summary>
		/// <returns>
		/// true if the instance can be shared by multiple navigation requests; otherwise, false.
		/// </returns>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Returning true lets this instance be reused for any navigation request to this view.
			return true;
		}

		/// <summary>
		/// When implemented in a class, is called when the implementer is being navigated away from.
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		/// <summary>
		/// When implemented in a class, is called when the implementer has been navigated to.
		/// </summary>
		/// <param name="navigationContext">The navigation context.</param>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		/// <summary>
		/// NOTE: this property is a part of contract to use composite presenter element 'InteractionContainerRegion'.
		/// If KeepAlive is true then InteractionContainer keep the view alive even it'll be switched (hidden).
		/// After user's re-switching the view container will show its content as it was at last time considering it's state.
		/// Otherwise CompositeSwitchableView will be unloaded when another view comes and the user's re-switching the hidden view will produce the new instance of 
		/// the last view. Any view state at this instance will be lost without any chance to restore.
		/// </summary>
		public bool KeepAlive
		{
			get { return false; }
		}

		#endregion

		public ObservableCollection<IRequestDisabiltySheetAdapter> DisabiltySheetList
		{
			get
			{
				return _disabiltySheetList;
			}
			set
			{
				_disabiltySheetList = value;
				RaisePropertyChanged(() => DisabiltySheetList);
			}
		}

		/// <summary>
		/// Every row is validated, with no stop at the first failure, so all invalid rows show
		/// their errors at once. The result is false if any row fails.
		/// </summary>
		private bool Validate()
		{
			var isValid = true;
			foreach (var person in DisabiltySheetList)
			{
				var results = Validation.Validate(person);
				// Each flag is true when the validator reported nothing for that property. A true
				// flag clears the field's error, and a false one sets the message.
				bool hasSelectedConnection =
					!results.GetValidationResultsFor(() => person.SelectedConnection).Any();
				bool hasNumber = !results.GetValidationResultsFor(() => person.Number).Any();
				bool hasSnilsError = !results.GetValidationResultsFor(() => person.Snils).Any();

				if (results.IsValid == false)
				{
					person.Errorinfo[() => person.SelectedConnection] = hasSelectedConnection
										? String.Empty
										: "Обязательное поле";
					person.Errorinfo[() => person.Number] = hasNumber
										? String.Empty
										: "Обязательное поле";
					// For SNILS, the text comes from the first validation result keyed "Snils",
					// not from the fixed required-field text.
					person.Errorinfo[() => person.Snils] = hasSnilsError
										? String.Empty
										: results.FirstOrDefault(e => e.Key == "Snils").Message;

					isValid = false;
				}
				// Called for every row, valid or not, so the view re-reads each row's error state.
				person.RaiseChanged();
			}

			return isValid;
		}
	}
}
