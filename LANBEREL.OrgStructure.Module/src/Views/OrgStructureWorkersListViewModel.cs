/*
 * Shows the workers of the currently selected company as a filtered list grouped by division, and
 * in Edit mode lets the user add, edit, delete and import workers. An OrgStructTabSelectedEvent
 * supplies the work mode and company; a new company triggers loading of workers and divisions, and
 * every selection rebuilds the commands and the embedded module views. The Workers property is not
 * stored: each read rebuilds it from _workersViewList using the current filter fields, and each
 * filter setter raises a change for Workers. Worker saves from the editor and from 2-NDFL import
 * go through PrepareSaveWorker, which checks for duplicates, may block on a confirmation dialog,
 * updates the in-memory list and publishes UpdateWorkersEvent.
 */
namespace LANBEREL.OrgStructure.Module.Views {
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.IO;
  using System.Linq;
  using System.Threading;
  using System.Windows.Input;
  using System.Windows.Threading;
  using Microsoft.Practices.Prism.Commands;
  using Microsoft.Practices.Prism.Events;
  using Microsoft.Practices.Prism.Regions;
  using Microsoft.Win32;
  using LANBEREL.Infrastructure.DAL.Entities;
  using LANBEREL.Infrastructure.Interface;
  using LANBEREL.Infrastructure.Interface.ControlViews;
  using LANBEREL.Infrastructure.Interface.Events;
  using LANBEREL.Infrastructure.Interface.Services;
  using LANBEREL.OrgStructure.DAL;
  using LANBEREL.OrgStructure.DAL.Entities;
  using LANBEREL.OrgStructure.DAL.UoW;
  using LANBEREL.OrgStructure.LogicLayer;
  using LANBEREL.OrgStructure.LogicLayer.Activities;
  using LANBEREL.OrgStructure.Module.Events;
  using LANBEREL.Repository.Constants;
  using LANBEREL.Repository.Enums;
  using LANBEREL.Utility.Extensions;
  using LANBEREL.Utility.Interactions;
  using LANBEREL.Utility.MVVM;
  using LANBEREL.Utility.WPF;
  using LANBEREL.UnitOfWork;

  /// <summary>
  /// Keeps one in-memory worker list per selected company and derives the displayed tree from it;
  /// RunBusy and the Commands collection come from the base class.
  /// </summary>
  internal class OrgStructureWorkersListViewModel : DelayBusyViewModel, IOrgStructureWorkersListViewModel {

    #region Fields

      protected IEventAggregator          _eventAggregator;
      protected IOrgStructureDalFacade    _dalFacade;
      protected IOrgStructureUoWService   _uowService;
      protected IHostContentFactory       _hostFactory;
      protected IRegionManager            _regionManager;
      protected IModuleState              _moduleState;

      private readonly IOrgStructureActivitiesSet _activities;

      /// <summary>
      /// Set only by the tab-selected handler, so it is null until the first
      /// OrgStructTabSelectedEvent arrives.
      /// </summary>
      protected ICompany                  _company;
      /// <summary>
      /// Null until the first load, in which case Workers returns null; RemoveWorker and
      /// PrepareSaveWorker change it in place, and UpdateWorkersOnView publishes this same list
      /// reference.
      /// </summary>
      protected IList<IWorker>            _workersViewList;
      /// <summary>
      /// Decides in ConfigureCommands whether any commands are created.
      /// </summary>
      private WorkMode _workMode;

      //  Filter properties
      protected String _fioFilter;
      protected Boolean _isShowActiveWorkers;
      protected Boolean _isShowDismissedWorkers;
      protected Boolean _isShowMans;
      protected Boolean _isShowWomans;
      protected DateTime? _filterDate;

      //  Suppliemental reference data
      private IEnumerable<IDivision>      _actualDivisions;

      /// <summary>
      /// The {0} placeholder receives "FirstName LastName Patronymic" from AskUserAboutSave.
      /// </summary>
      private const String userQuestionAboutDuplicateWorker =
        "Сотрудник {0} уже имеется в списке. Добавить ещё одного?";

    #endregion

    #region ViewModel Properties

      /// <summary>
      /// Cleared and refilled from the ModulesViewsWorkersListViewEvent argument on every tab
      /// selection.
      /// </summary>
      public ObservableCollection<INavigationWorkersListView>
        NavigationModulesViews { get; } =
        new ObservableCollection<INavigationWorkersListView>();

      private Boolean _isFilterExpanded;

      #region IOrgStructureWorkersListViewModel Properties

      /// <summary>
      /// Raising Workers as well makes the bound list re-run the filters; the other filter setters
      /// follow the same pattern.
      /// </summary>
      public String FioFilter {
        get { return _fioFilter; }
        set {
          _fioFilter = value;
          RaisePropertyChanged(() => FioFilter);
          RaisePropertyChanged(() => Workers);
        }
      }

      public Boolean IsFilterExpanded {
          get { return _isFilterExpanded; }
        set {
          _isFilterExpanded = value;
          RaisePropertyChanged(() => IsFilterExpanded);
        }
      }

      public Boolean IsShowActiveWorkers {
        get { return _isShowActiveWorkers; }
        set {
          _isShowActiveWorkers = value;
          RaisePropertyChanged(() => IsShowActiveWorkers);
          RaisePropertyChanged(() => Workers);
        }
      }

      public Boolean IsShowDismissedWorkers {
        get { return _isShowDismissedWorkers; }
        set {
          _isShowDismissedWorkers = value;
          RaisePropertyChanged(() => IsShowDismissedWorkers);
          RaisePropertyChanged(() => Workers);
        }
      }

      public Boolean IsShowMans {
        get { return _isShowMans; }
        set {
          _isShowMans = value;
          RaisePropertyChanged(() => IsShowMans);
          RaisePropertyChanged(() => Workers);
        }
      }

      public Boolean IsShowWomans {
        get { return _isShowWomans; }
        set {
          _isShowWomans = value;
          RaisePropertyChanged(() => IsShowWomans);
          RaisePropertyChanged(() => Workers);
        }
      }

      public DateTime? FilterDate {
        get { return _filterDate; }
        set {
          _filterDate = value;
          RaisePropertyChanged(() => FilterDate);
          RaisePropertyChanged(() => Workers);
        }
      }

      /// <summary>
      /// Filters run in this order: name substring, active/dismissed status, gender, exact
      /// birthday; each step makes a new list, so _workersViewList itself is never filtered.
      /// </summary>
      public IList<IWorkerListItem> Workers {
        get {
          if (_workersViewList == null) return null;
          var workers = new List<IWorker>(_workersViewList);

          // Фильтруем сотрудников, отображаемых на форме:
          // Составляющая ФИО
          if (!String.IsNullOrEmpty(FioFilter)) {
            // Case-insensitive substring of "Last First Patronymic"; e.g. FioFilter "ван п"
            // matches "Иванов Пётр Сергеевич" because the lowered full name contains "ван п"
            // across the space.
            workers = workers.Where(w => String.Format("{0} {1} {2}", w.LastName, w.FirstName, w.Patronymic)
                                                .ToLower().Contains(FioFilter.ToLower())).ToList();
          }

          // Признак работника
          if (IsShowActiveWorkers) {
            // A worker whose IsFired is null counts as active, not dismissed.
            if (!IsShowDismissedWorkers) {
              workers = workers.Where(w => { return !w.IsFired.HasValue || !w.IsFired.Value; }).ToList();
            }
          } else {
            if (IsShowDismissedWorkers) {
              workers = workers.Where(w => { return w.IsFired.HasValue && w.IsFired.Value; }).ToList();
            } else {
              // With both status boxes cleared the view gets null, not an empty list; the gender
              // pair below behaves the same way.
              return null;
            }
          }

          // Составляющая пола
          if (IsShowMans) {
            if (!IsShowWomans) {
              workers = workers.Where(w => w.Gender == Gender.Male).ToList();
            }
          } else {
            if (IsShowWomans) {
              workers = workers.Where(w => w.Gender == Gender.Female).ToList();
            } else {
              return null;
            }
          }

          // Составляющая даты рождения
          if (FilterDate.HasValue) {
            // Plain equality between Birthday and the chosen date.
            workers = workers.Where(w => w.Birthday == FilterDate).ToList();
          }

          // Группируем сотрудников по подразделениям, формируем иерархичный список
          var result = workers.Where(r => r.Division != null)
            .GroupBy(r => r.Division.DivisionTitle)
            .Select(g => new DivisionAdapter(g.Key, g))
            .Cast<IWorkerListItem>().ToList();

          // Division groups come first, keyed by DivisionTitle, so two divisions with the same
          // title merge into one group; workers without a division are appended after them,
          // ordered by the adapter's Name.
          result.AddRange(workers.Where(r => r.Division == null).Select(r => new WorkerAdapter(r)).OrderBy(w => w.Name).Cast<IWorkerListItem>());

          return result;
        }
      }

      /// <summary>
      /// Used to open a host dialog whose region then receives either the worker editor or the
      /// progress report view.
      /// </summary>
      public CanCloseUserDialogRequestt DialogRequest { get; protected set; }

      /// <summary>
      /// Separate from ErrorDialog so a duplicate question and an error message do not share one
      /// request.
      /// </summary>
      public UserDialogRequest ConfirmDialog { get; private set; }

      public UserDialogRequest ErrorDialog { get; protected set; }

      #endregion

    #endregion

    #region ViewModel Constructors

      /// <summary>
      /// Nothing is loaded here; data arrives only after the event subscriptions made in
      /// SetupViewModel receive a tab selection.
      /// </summary>
      public OrgStructureWorkersListViewModel(IEventAggregator eventAggregator,
        IOrgStructureDalFacade dalFacade, IOrgStructureUoWService uowService,
        IHostContentFactory hostFactory, IRegionManager regionManager, IModuleState moduleState,
        IOrgStructureActivitiesSet activities) {
        this._eventAggregator = eventAggregator;
        this._dalFacade = dalFacade;
        this._uowService = uowService;
        this._hostFactory = hostFactory;
        this._regionManager = regionManager;
        this._moduleState = moduleState;
        this._activities = activities;

        this.ErrorDialog = new UserDialogRequest();

        this.SetupViewModel();
      }

    #endregion

    #region Implementation

      private void SetupViewModel() {
        this.DialogRequest = new CanCloseUserDialogRequestt();

        // Выделяем отдельный UserDialogRequest для запроса подтверждения
        this.ConfirmDialog = new UserDialogRequest();

        // Defaults are: active workers only, both genders, no name or date filter.
        this.ClearFilter();

        this.SubscribeEvents();
      }

      private void GetDivisions() {
        // Divisions are queried by the company object in their own RequiresNew scope.
        using (this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew)) {
          var lookupParam = new DivisionQueryParam { ForCompany = this._company };
          this._actualDivisions = this._dalFacade.Repositories.DivisionRepository
            .Query(lookupParam).ToList();
        }
      }

      /// <summary>
      /// Commands exist only in Edit mode. In any other mode the collection is left empty.
      /// </summary>
      private void ConfigureCommands() {
        // Runs on every tab selection, so leaving Edit mode leaves the list without commands.
        this.Commands.Clear();

        if (this._workMode == WorkMode.Edit) {
          this._commands["SwitchFilterExpand"] = new DelegateCommand(this.HandleSwitchFilterExpand);

          // The new worker is only created for the company and opened; it joins _workersViewList
          // when the editor saves it through PrepareSaveWorker.
          this._commands["AddWorker"] = new DelegateCommand(() => {
            IWorker newWorker = this._dalFacade.Repositories.WorkerRepository.CreateNew()
              .ForCompany(this._company)
              .Done();
            this.OpenWorker(newWorker);
          });

          this._commands["RemoveWorker"] = new DelegateCommand<WorkerAdapter>(this.RemoveWorker);

          // The bound parameter must be a WorkerAdapter; division rows are DivisionAdapter items.
          this._commands["EditWorker"] = new DelegateCommand<WorkerAdapter>(a => this.OpenWorker(a.AdaptedItem));

          // ClearFilter writes fields directly and does not raise Workers, so the command does it.
          this._commands["ClearFilter"] = new DelegateCommand(() => {
            this.ClearFilter();
            this.RaisePropertyChanged(() => this.Workers);
          });

          this._commands["ImportWorkersCommand"] = new DelegateCommand(this.ImportWorkersHandle);
        }

        this.RaisePropertyChanged(() => this.Commands);
      }

      private void HandleSwitchFilterExpand() {
        this.IsFilterExpanded = !IsFilterExpanded;
      }

      /// <summary>
      /// Does nothing if the file dialog is cancelled; otherwise the import activity runs with
      /// PrepareSaveWorker as its save callback, so imported workers pass the same duplicate check
      /// as edited ones.
      /// </summary>
      private void ImportWorkersHandle() {
        var openDialog = new OpenFileDialog {
          Title = "Выберите 2-НДФЛ",
          Filter = "XML-файлы|*.xml"
        };

        if (openDialog.ShowDialog() == true) {

          // The stream is not disposed in this method; it stays open while the activity reads it.
          var xmlContent = File.OpenRead(openDialog.FileName);

          var importWorkersActivity = this._activities
            .GetImportWorkersFrom2NdflActivity(xmlContent, this.PrepareSaveWorker);

          importWorkersActivity.ForCompany(this._company);

          var content = this._hostFactory.CreateHost();
          this.DialogRequest.Raise(content);
          // The progress view is placed into the host's region after the host dialog is raised.
          this._regionManager.RequestNavigate(content.RegionName, CommonViewNames.ProgressReportView);

          // Paired with the activity in the dictionary below, so stream disposal is tied to that
          // activity's run.
          Action disposeStreamAction = () => xmlContent.Dispose();

          var eventArgs =
            new ActivityRunReportingEventArg("Импорт сотрудников", "Импорт завершен",
              new Dictionary<Repository.Activities.IActivity, Action> { { importWorkersActivity, disposeStreamAction } }
            );
          this._eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArgs);
        }
      }

      private void SubscribeEvents() {
        // Handles tab selection: record mode, reload data only for a new company, rebuild
        // commands, then refresh the module views.
        this._eventAggregator.GetEvent<OrgStructTabSelectedEvent>().Subscribe(arg => {
          this._workMode = arg.WorkMode;

          // Reference comparison: selecting the same company object again keeps the loaded list
          // and divisions.
          if (arg.Company != this._company) {
            this._company = arg.Company;

            this.LoadWorkers(this._company);
            this.GetDivisions();
          }

          this.ConfigureCommands();

          // Получаем представления модулей, работающих с сотрудниками
          var viewsEvent = new ModulesViewsWorkersListViewEventArg();
          // ModulesViews is read right after Publish, so this relies on subscribers filling the
          // argument during the call.
          this._eventAggregator.GetEvent<ModulesViewsWorkersListViewEvent>().Publish(viewsEvent);
          this.NavigationModulesViews.Clear();
          this.NavigationModulesViews.AddRange(viewsEvent.ModulesViews);

          // Устанавливаем режим работы модулей с сотрудниками
          foreach (var modulesView in viewsEvent.ModulesViews.Select(f => f.ViewModel).ToArray()) {
            // Each embedded module view model is initialised with the current company on every
            // selection, not only on company change.
            modulesView.Initialize(this._company);
          }
        });

        this._eventAggregator.GetEvent<UpdateDivisionsEvent>().Subscribe(this.UpdateDivisions);
        this._eventAggregator.GetEvent<UpdateWorkersEvent>().Subscribe(this.UpdateWorkersList);
        // Reloads the whole list from the repository and republishes it, discarding in-memory
        // changes.
        this._eventAggregator.GetEvent<IsUpdateWorkersEvent>().Subscribe(arg => {
          this.LoadWorkers(this._company);
          this.UpdateWorkersOnView();
        });
      }

      /// <summary>
      /// Only re-derives the displayed tree; the list sent in the event is not used here.
      /// </summary>
      private void UpdateWorkersList(UpdateWorkersEvent arg) {
        this.RaisePropertyChanged(() => this.Workers);
      }

      private void UpdateDivisions(UpdateDivisionsEvent arg) {
        this._actualDivisions = arg.Divisions;
      }

      /// <summary>
      /// Writes backing fields directly so Workers is not rebuilt six times; callers raise Workers
      /// once afterwards.
      /// </summary>
      private void ClearFilter() {
        this._fioFilter = null;
        this._isShowActiveWorkers = true;
        this._isShowDismissedWorkers = false;
        this._isShowMans = true;
        this._isShowWomans = true;
        this._filterDate = null;

        this.RaisePropertyChanged(() => this.FioFilter);
        this.RaisePropertyChanged(() => this.IsShowActiveWorkers);
        this.RaisePropertyChanged(() => this.IsShowDismissedWorkers);
        this.RaisePropertyChanged(() => this.IsShowMans);
        this.RaisePropertyChanged(() => this.IsShowWomans);
        this.RaisePropertyChanged(() => this.FilterDate);
      }

      /// <summary>
      /// Runs inside RunBusy; on failure the previous list (or null) is kept, the error text is
      /// shown, and Workers is raised in both cases.
      /// </summary>
      private void LoadWorkers(ICompany company) {
        this.RunBusy(() => {
          try {
            using (this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress)) {
              // Filters by the company's identifier as a string, unlike GetDivisions which passes
              // the company object.
              var lookupParam = new WorkerQueryParam { ForCompanyIdentifier = company.Identifier.ToString() };
              this._workersViewList = this._dalFacade.Repositories.WorkerRepository
                .Query(lookupParam).ToList();
            }
          } catch (Exception e) {
            // The error dialog is raised through the UI dispatcher because RunBusy's action may
            // run on another thread.
            UIThreadDispatcher.Instance.Invoke(() => {
              this.ErrorDialog.Raise(e.Message);
            });
          }
          this.RaisePropertyChanged(() => this.Workers);
        });
      }

      /// <summary>
      /// Each call builds a new editor wired to PrepareSaveWorker and the current divisions, adds
      /// it to a fresh host region, and only then publishes the worker to edit.
      /// </summary>
      private void OpenWorker(IWorker worker) {
        var workerView = new WorkerView(
          new WorkerViewModel(this._regionManager, this._eventAggregator,
            this.PrepareSaveWorker, this._actualDivisions)
          );

        var content = this._hostFactory.CreateHost();
        this.DialogRequest.Raise(content);

        this._regionManager.AddToRegion(content.RegionName, workerView);

        this._eventAggregator.GetEvent<OpenWorkerEvent>().Publish(new OpenWorkerEventArg {
          Worker = worker,
          ForCompany = this._company
        });
      }

      /// <summary>
      /// The delete is committed first; if it throws, the in-memory list and view stay unchanged.
      /// </summary>
      private void RemoveWorker(WorkerAdapter workerToRemove) {
        using (IUnitOfWorkScope scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew)) {
          this._dalFacade.Repositories.WorkerRepository.Delete(workerToRemove.AdaptedItem);
          scope.Commit();
        }

        this._workersViewList.Remove(workerToRemove.AdaptedItem);      
        this.UpdateWorkersOnView();
      }

      /// <summary>
      /// A worker whose Identifier is already in the list is saved without a duplicate check and
      /// replaces that entry at the same index; a new worker with name matches triggers the
      /// question first.
      /// </summary>
      private void PrepareSaveWorker(IWorker worker) {
        IEnumerable<IWorker> dublicateWorkers = FindDublicateWorkersInViewList(worker);
        IWorker existingWorker = this.ExistingWorkerInViewList(worker);

        // AskUserAboutSave blocks until the user answers; the save runs only from its OK handler.
        if (existingWorker == null && dublicateWorkers.Count() > 0) {
          this.AskUserAboutSave(() => {
            this.SaveWorker(worker);
          }, worker);
        } else {
          this.SaveWorker(worker);
        }
        
        // Once SaveWorker or the question returns, the list is updated and the change is
        // published.
        if (existingWorker == null) {
          this._workersViewList.Add(worker);
        } else {
          this._workersViewList[this._workersViewList.IndexOf(existingWorker)] = worker;
        }

        this.UpdateWorkersOnView();
      }

      private IWorker ExistingWorkerInViewList(IWorker worker) {
        return this._workersViewList.FirstOrDefault(w => w.Identifier == worker.Identifier);
      }

      /// <summary>
      /// Matches on first and last name, then narrows by patronymic and by INN only while
      /// candidates remain and the new worker has that field. E.g. new "Ivan Petrov", patronymic
      /// "Sergeevich", no INN: two Ivan Petrovs become the one with that patronymic; INN is
      /// skipped.
      /// </summary>
      private IEnumerable<IWorker> FindDublicateWorkersInViewList(IWorker worker) {
        var dublicateWorkers = this._workersViewList
          .Where(w => w.FirstName == worker.FirstName && w.LastName == worker.LastName).ToList();

        if (dublicateWorkers.Count > 0 && 
          !worker.Patronymic.IsNullEmpty()) {
          dublicateWorkers = dublicateWorkers
            .Where(w => w.Patronymic == worker.Patronymic).ToList();
        }

        if (dublicateWorkers.Count > 0 &&
          !worker.INN.IsNullEmpty()) {
          dublicateWorkers = dublicateWorkers
            .Where(w => w.INN == worker.INN).ToList();
        }

        return dublicateWorkers;
      }

      /// <summary>
      /// Publishes the shared list to other subscribers and refreshes this view's tree; the
      /// UpdateWorkersEvent handler here also raises Workers.
      /// </summary>
      private void UpdateWorkersOnView() {
        this._eventAggregator.GetEvent<UpdateWorkersEvent>()
          .Publish(new UpdateWorkersEvent { Workers = this._workersViewList });

        this.RaisePropertyChanged(() => Workers);
      }

      /// <summary>
      /// Each save commits in its own RequiresNew scope, independent of any surrounding one.
      /// </summary>
      private void SaveWorker(IWorker worker) {
        using (IUnitOfWorkScope scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew)) {
          this._dalFacade.Repositories.WorkerRepository.Save(worker);
          scope.Commit();
        }
      }

      /// <summary>
      /// The calling thread waits on the AutoResetEvent until the OK or Cancel command signals it;
      /// OK runs the save before signalling, so the save is finished when this method returns.
      /// </summary>
      private void AskUserAboutSave(Action okeyAction, IWorker targetWorker) {
        AutoResetEvent waiter = new AutoResetEvent(false);

        CommandInfo okeyCommand = CommandInfo.GetInfo(
          "utility:OKCommand",
           () => {
            okeyAction();
            waiter.Set();
          }
        );
        CommandInfo cancelCommand = CommandInfo.GetInfo(
          "utility:CancelCommand",
          () => { waiter.Set(); }
        );

        String questionToUser = String.Format(
          userQuestionAboutDuplicateWorker,
          targetWorker.FirstName + " " + targetWorker.LastName + " " + targetWorker.Patronymic
        );

        UIThreadDispatcher.Instance.Invoke(() => {
          this.ConfirmDialog.Raise(questionToUser, okeyCommand, cancelCommand);
        });

        waiter.WaitOne();
      }

    #endregion

  }

}
