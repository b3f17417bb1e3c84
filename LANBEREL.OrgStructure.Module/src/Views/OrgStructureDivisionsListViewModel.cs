/*
 * View model for a company's list of divisions. OrgStructTabSelectedEvent drives it: when the
 * event carries a different company, the divisions and that company's workers are loaded, and the
 * commands are rebuilt for the current work mode. Divisions is filtered by a case-insensitive
 * title search. Add and edit open a DivisionView in a dialog host, with SaveDivision as the save
 * callback. Save and remove each commit through a unit-of-work scope, replace _divisions with a
 * new list, publish UpdateDivisionsEvent and raise a change for Divisions. _actualWorkers is kept
 * current from UpdateWorkersEvent and blocks removal of any division that still has workers.
 */
namespace LANBEREL.OrgStructure.Module.Views
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Threading;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.Events;
	using Microsoft.Practices.Prism.Regions;
	using LANBEREL.Infrastructure.Interface.Events;
	using LANBEREL.Infrastructure.Interface.Services;
	using LANBEREL.OrgStructure.DAL;
	using LANBEREL.OrgStructure.DAL.Builders;
	using LANBEREL.OrgStructure.DAL.Entities;
	using LANBEREL.OrgStructure.DAL.UoW;
	using LANBEREL.OrgStructure.LogicLayer;
	using LANBEREL.OrgStructure.Module.Events;
	using LANBEREL.Repository.Enums;
	using LANBEREL.Utility.Interactions;
	using LANBEREL.Utility.MVVM;
	using LANBEREL.Utility.WPF;
	using LANBEREL.Utility.Extensions;

	internal class OrgStructureDivisionsListViewModel : DelayBusyViewModel, IOrgStructureDivisionsListViewModel
	{
		private IEventAggregator _eventAggregator;
		private IOrgStructureDalFacade _dalFacade;
		private IOrgStructureUoWService _uowService;
		private IHostContentFactory _hostFactory;
		private IRegionManager _regionManager;
		private IModuleState _moduleState;

		/// <summary>
		/// Stays null until LoadDivisions succeeds. After every save or delete it is replaced by a
		/// new list, so bindings see a different instance.
		/// </summary>
		private IList<IDivision> _divisions;
		private string _findQuery;
		private LANBEREL.Infrastructure.DAL.Entities.ICompany _company;
		private WorkMode _workMode;
		private IEnumerable<IWorker> _actualWorkers;
		private bool _isFilterExpanded;

		public OrgStructureDivisionsListViewModel(
			IEventAggregator eventAggregator,
			IOrgStructureDalFacade dalFacade,
			IOrgStructureUoWService uowService,
			IHostContentFactory hostFactory,
			IRegionManager regionManager,
			IModuleState moduleState)
		{
			this._eventAggregator = eventAggregator;
			this._dalFacade = dalFacade;
			this._uowService = uowService;
			this._hostFactory = hostFactory;
			this._regionManager = regionManager;
			this._moduleState = moduleState;

			// Starts empty so that RemoveDivision can run its worker check before any workers are
			// loaded.
			_actualWorkers = new List<IWorker>();

			DialogRequest = new CanCloseUserDialogRequestt();
			ErrorDialog = new UserDialogRequest();

			this.SetupViewModel();
		}

		public UserDialogRequest ErrorDialog { get; protected set; }
		public CanCloseUserDialogRequestt DialogRequest { get; protected set; }

		public IList<IDivision> Divisions
		{
			get
			{
				if (_divisions == null)
					return null;
				// With no query, this returns the stored list itself. With a query, it returns a
				// new filtered list. Both sides are lowered, so the query "fin" matches "Finance".
				var results = _divisions;
				if (!string.IsNullOrEmpty(FindQuery))
				{
					results = results.Where(d => d.DivisionTitle.ToLower().Contains(FindQuery.ToLower())).ToList();
				}
				return results;
			}
		}

		public string FindQuery
		{
			get
			{
				return _findQuery;
			}
			set
			{
				_findQuery = value;
				RaisePropertyChanged(() => FindQuery);
				// Divisions is computed from FindQuery, so it must be re-notified for the bound
				// list to re-filter on every query change.
				RaisePropertyChanged(() => Divisions);
			}
		}

		public bool IsFilterExpanded
		{
			get
			{
				return _isFilterExpanded;
			}
			set
			{
				_isFilterExpanded = value;
				RaisePropertyChanged(() => IsFilterExpanded);
			}
		}

		#region Methods on initializtion

		private void SetupViewModel()
		{
			this.SubscribeEvents();
		}

		/// <summary>
		/// Unlike LoadDivisions, this is not wrapped in RunBusy or a try/catch. A query failure
		/// propagates into the tab-selected handler. It reads _company, so it must run after
		/// _company is set.
		/// </summary>
		private void GetWorkers()
		{
			using (var scope = _uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.Required))
			{
				var query = new WorkerQueryParam
				{
					ForCompanyIdentifier = _company.Identifier.ToString()
				};
				_actualWorkers = _dalFacade.Repositories.WorkerRepository.Query(query).ToList();
			}
		}

		#endregion //Methods on initializtion

		#region Methods

		/// <summary>
		/// Commands are rebuilt on every tab selection. Outside Edit mode the command set stays
		/// empty, so add, edit and delete are unavailable.
		/// </summary>
		private void ConfigureCommands()
		{
			Commands.Clear();

			if (_workMode == WorkMode.Edit)
			{
				Commands["SwitchFilterExpand"] = new DelegateCommand(() => { HandleSwitchFilterExpand(); });

				// The new entity is bound to the current company but not saved. It enters
				// _divisions only if the dialog calls SaveDivision.
				Commands["AddDivision"] = new DelegateCommand(() => { OpenDivision(_dalFacade.Repositories.DivisionRepository.CreateNew().ForCompany(_company).Done()); });
				Commands["EditDivision"] = new DelegateCommand<IDivision>((division) => { OpenDivision(division); });
				Commands["RemoveDivision"] = new DelegateCommand<IDivision>((division) => { RemoveDivision(division); });
			}

			RaisePropertyChanged(() => Commands);
		}

		private void HandleSwitchFilterExpand()
		{
			IsFilterExpanded = !IsFilterExpanded;
		}

		private void SubscribeEvents()
		{
			// _workMode and the commands update on every tab selection. Data reloads only when the
			// company differs by the != comparison, so re-selecting the same company keeps the
			// cached divisions and workers.
			_eventAggregator
				.GetEvent<OrgStructTabSelectedEvent>()
				.Subscribe((arg) =>
				{
					_workMode = arg.WorkMode;
					if (arg.Company != _company)
					{
						this._company = arg.Company;
						this.LoadDivisions(_company);
						this.GetWorkers();
					}
					this.ConfigureCommands();
				});
			_eventAggregator.GetEvent<UpdateWorkersEvent>().Subscribe(UpdateWorkersList);
		}

		private void UpdateWorkersList(UpdateWorkersEvent arg)
		{
			_actualWorkers = arg.Workers;
		}

		private void LoadDivisions(LANBEREL.Infrastructure.DAL.Entities.ICompany company)
		{
			this.RunBusy(() =>
			{
				try
				{
					// RequiresNew gives the read its own scope apart from any ambient one. The
					// scope is never committed, because nothing is written.
					using (var scope = _uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.RequiresNew))
					{
						var query = new DivisionQueryParam { ForCompany = company };
						_divisions = _dalFacade.Repositories.DivisionRepository
							.Query(query)
							.ToList();
					}

					// Raised only when the query succeeds. On failure the exception message is
					// shown instead, and the previous _divisions is left unchanged.
					RaisePropertyChanged(() => Divisions);
				}
				catch (Exception ex)
				{
					// The error dialog is raised through the UI dispatcher rather than directly
					// from inside the busy action.
					UIThreadDispatcher.Instance.Invoke(() =>
					{
						ErrorDialog.Raise(ex.Message);
					},
					DispatcherPriority.Normal
					);
				}
			});
		}

		private void OpenDivision(IDivision division)
		{
			// SaveDivision is handed to the dialog's view model, which decides when to persist the
			// division.
			DivisionViewModel vm = new DivisionViewModel(division, _dalFacade, _uowService, SaveDivision);
			DivisionView view = new DivisionView(vm);

			var host = _hostFactory.CreateHost();
			// The host is raised first, and the view is then added to the region the host names.
			DialogRequest.Raise(host);
			_regionManager.AddToRegion(host.RegionName, view);
		}

		private void RemoveDivision(IDivision division)
		{
			// Matches by Identifier against the cached workers. For example, if any worker's
			// Division.Identifier equals the removed division's Identifier, an error is shown and
			// the repository is never touched.
			if (_actualWorkers
				.Where(w => w.Division != null && w.Division.Identifier == division.Identifier)
				.Count() > 0)
			{
				ErrorDialog.Raise("Удаление данного подразделения невозможно!" + Environment.NewLine + " В составе подразделения есть сотрудники.");
				return;
			}

			// If Delete throws, Commit is skipped and the list is not updated.
			using (LANBEREL.UnitOfWork.IUnitOfWorkScope unitOfWork = _uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.Required))
			{
				_dalFacade.Repositories.DivisionRepository.Delete(division);
				unitOfWork.Commit();
			}
			UpdateDivisionOnView(division, true);
		}

		private void SaveDivision(IDivision division)
		{
			using (LANBEREL.UnitOfWork.IUnitOfWorkScope unitOfWork = _uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.Required))
			{
				_dalFacade.Repositories.DivisionRepository.Save(division);
				unitOfWork.Commit();
			}
			UpdateDivisionOnView(division);
		}

		/// <summary>
		/// A save adds the division only when no entry has the same Identifier; an existing match
		/// just gets a list copy. A delete uses List.Remove, which matches by Equals rather than
		/// Identifier. Both paths assume _divisions has already been loaded.
		/// </summary>
		private void UpdateDivisionOnView(IDivision division, bool isDeleteOperation = false)
		{
			if (!isDeleteOperation)
			{
				if (_divisions.FirstOrDefault(ds => ds.Identifier == division.Identifier) == null)
				{
					_divisions.Add(division);
					_divisions = new List<IDivision>(_divisions);
				}
				else
				{
					_divisions = new List<IDivision>(_divisions);
				}
			}
			else
			{
				_divisions.Remove(division);
				_divisions = new List<IDivision>(_divisions);
			}

			// Other subscribers receive the same new list instance that this view model now holds.
			_eventAggregator.GetEvent<UpdateDivisionsEvent>().Publish(new UpdateDivisionsEvent() { Divisions = _divisions });
			RaisePropertyChanged(() => Divisions);
		}
		#endregion //Methods
	}
}
