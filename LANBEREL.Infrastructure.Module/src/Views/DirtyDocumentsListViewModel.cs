/*
 * Shows draft reporting documents (status Dirty) one page at a time and lets the user open,
 * export, check, delete and send them, either singly or as a selection. Filter-change and
 * document-changed events reach RequestDocuments, which stores the query in _queryCache and calls
 * UpdateDocumentsPerPage. That method runs GetReportingInfoToDisplay on _taskFactory, under
 * _queryLock and a unit-of-work scope, and the continuation wraps the results in adapters and
 * assigns Documents on the UI thread. Check, delete and send build a map of activities, open a
 * progress dialog through OpenModal and publish ActivityRunReportingEvent with that map.
 * ShowConfirm blocks its calling thread until the UI-thread confirm dialog is answered, and
 * _isAllPagesSelected makes group operations query every page instead of only the current one.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Unity;

using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.UI.WPF.Commands;
using LANBEREL.Utility.WPF;

using DelegateCommandCollection = LANBEREL.Utility.UI.WPF.Commands.DelegateCommandCollection<string>;

#endregion

namespace LANBEREL.Infrastructure.Module.Views {
    public class DirtyDocumentsListViewModel : WithCommandsViewModel, IDirtyDocumentsListViewModel {
        #region .ctor

        public DirtyDocumentsListViewModel(
            IEventAggregator eventAggregator,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            IErrorsHandlerService errorsHandlerService,
            IInfrastructureUoWService uowService,
            IInfrastructureDalFacade dalFacade,
            IReportingInfoUpdatersSet reportingInfoUpdaters,
            IReportingQueryUpdatersSet reportingQueryUpdaters,
            IApplicationState appState,
            IDispatcherService dispatcherService,
            IInfrastructureActivitiesSet activitiesSet,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            IDocumentExporterSet documentExporterSet) {
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _errorsHandlerService = errorsHandlerService;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _appState = appState;
            _dispatcherService = dispatcherService;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _reportingInfoUpdaters = reportingInfoUpdaters;
            _reportingQueryUpdaters = reportingQueryUpdaters;
            _activitiesSet = activitiesSet;
            _documentExporterSet = documentExporterSet;
            // Every page load is started through this factory as a long-running task on a
            // CustomTaskScheduler built with arguments 1 and 1. The cancellation token comes from
            // a source that is not stored anywhere.
            _taskFactory = new TaskFactory<IEnumerable<IReportingInformation>>(
                new CancellationTokenSource().Token,
                TaskCreationOptions.LongRunning,
                TaskContinuationOptions.ExecuteSynchronously,
                new CustomTaskScheduler(1, 1));

            // The field is assigned directly so the CurrentPageNumber setter does not start a load
            // during construction. Pages count from 1, and UpdateDocumentsPerPage turns page N
            // into a skip of (N - 1) * ItemsPerPage rows.
            _currentPageNumber = 1;

            // The handlers below raise these request objects for the view. DialogRequest receives
            // the host created by OpenModal, and ConfirmDialog is the one ShowConfirm waits on.
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            OperationRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            ConfirmDeleteDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();

            // Commands must exist before events are subscribed, because every event-driven reload
            // ends in the Documents setter, which calls UpdateCommands and looks up all eight
            // command keys.
            ConfigureCommands();
            SubscribeEvents();
        }

        #endregion

        #region IRegionMemberLifetime

        /// <summary>
        /// The view stays alive in its region, so its page, filter and selection survive navigating
        /// away and back.
        /// </summary>
        public bool KeepAlive => true;

        #endregion

        #region IConfirmNavigationRequest Members

        /// <summary>
        /// Navigation away from this view is never blocked.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback) {
            continuationCallback.Invoke(true);
        }

        #endregion

        #region INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext) {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext) {
        }

        public void OnNavigatedTo(NavigationContext navigationContext) {
        }

        #endregion

        public UserDialogRequest SelectionModeDialog { get; } = new UserDialogRequest();

        public CanCloseUserDialogRequestt AdditionalDialogRequest { get; } = new CanCloseUserDialogRequestt();

        public UserDialogRequest InfoDialog { get; private set; }
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public CanCloseUserDialogRequestt OperationRequest { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmDeleteDialog { get; private set; }
        public UserDialogRequest ConfirmDialog { get; private set; }

        public int CurrentPageNumber {
            get => _currentPageNumber;
            set {
                // A reload happens only when the value changes, and the item count is not
                // recounted. The current _isAllPagesSelected is passed on, so in all-pages mode
                // the new page arrives already selected. For example, page 3 with 20 items per
                // page loads rows 41 to 60.
                if (_currentPageNumber != value) {
                    _currentPageNumber = value;
                    UpdateDocumentsPerPage(
                        false,
                        _isAllPagesSelected);
                }
            }
        }

        public int TotalItemsCount {
            get => _totalItemsCount;
            set {
                _totalItemsCount = value;
                RaisePropertyChanged(() => TotalItemsCount);
            }
        }

        public int ItemsPerPage {
            get => _itemsPerPage;
            set {
                // Each set reloads the page with a recount and clears all-pages mode, even if the
                // value is unchanged. The page number is left as it was.
                _itemsPerPage = value;
                RaisePropertyChanged(() => ItemsPerPage);
                UpdateDocumentsPerPage(
                    true,
                    false);
            }
        }

        /// <summary>
        /// On a non-null empty list, All returns true. HandleSelectDocuments therefore takes its
        /// "clear selection" branch for an empty page.
        /// </summary>
        public bool AllDocumentsIsSelected =>
            _documents != null
            && _documents.All(x => x.IsSelected);

        public IEnumerable<IDirtyDocumentInfoAdapter> Documents {
            get => _documents;
            set {
                // The value is copied into a new ObservableCollection, so a sorted LINQ query that
                // is assigned here is evaluated once, at this point. CanExecute is then refreshed
                // because several commands depend on the list.
                _documents = new ObservableCollection<IDirtyDocumentInfoAdapter>(value);
                RaisePropertyChanged(() => Documents);
                UpdateCommands();
            }
        }

        public bool IsBusy {
            get => _isBusy;
            private set {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsComapnyNameSortAsc {
            set {
                _isCompanySortAsc = value;
                // The current page is re-sorted in memory by company name, with the newest Created
                // first among equal names, and the result is reassigned through Documents. No new
                // query is run.
                Documents =
                    SortBy(
                        _documents,
                        x => x.CompanyName,
                        _isCompanySortAsc)
                    .ThenByDescending(x => x.Created);

                RaisePropertyChanged(() => IsComapnyNameSortAsc);
            }
            get => _isCompanySortAsc;
        }

        public bool IsModuleSortAsc {
            set {
                _isModuleSortAsc = value;
                // Same in-memory re-sort as the company column, keyed on ModuleType with Created
                // descending as the tie-breaker.
                Documents =
                    SortBy(
                        _documents,
                        x => x.ModuleType,
                        _isModuleSortAsc)
                    .ThenByDescending(x => x.Created);

                RaisePropertyChanged(() => IsModuleSortAsc);
            }
            get => _isModuleSortAsc;
        }

        public bool IsDescriptionSortAsc {
            set {
                _isDescriptionSortAsc = value;
                // Same in-memory re-sort, keyed on Description with Created descending as the
                // tie-breaker.
                Documents =
                    SortBy(_documents,
                        x => x.Description,
                        _isDescriptionSortAsc)
                    .ThenByDescending(x => x.Created);

                RaisePropertyChanged(() => IsDescriptionSortAsc);
            }
            get => _isDescriptionSortAsc;
        }

        public bool IsCreatedSortAsc {
            set {
                _isCreatedSortAsc = value;
                // No tie-breaker is needed here. DisplayReportingInfo reuses _isCreatedSortAsc on
                // every load, so each freshly loaded page returns to creation-date order.
                Documents = SortBy(
                    _documents,
                    x => x.Created,
                    _isCreatedSortAsc);

                RaisePropertyChanged(() => IsCreatedSortAsc);
            }
            get => _isCreatedSortAsc;
        }

        public string Header {
            get => _header;
            private set {
                _header = value;
                RaisePropertyChanged(() => Header);
            }
        }

        /// <summary>
        /// The return type is IOrderedEnumerable so that callers can chain ThenByDescending onto
        /// the primary key.
        /// </summary>
        private IOrderedEnumerable<IDirtyDocumentInfoAdapter> SortBy<TKey>(
            IEnumerable<IDirtyDocumentInfoAdapter> documents,
            Func<IDirtyDocumentInfoAdapter, TKey> selector,
            bool isAscDirection)
            => isAscDirection ? documents.OrderBy(selector) : documents.OrderByDescending(selector);

        #region Commands-related members

        /// <summary>
        /// The string keys registered here are the same keys UpdateCommands uses for lookup, so a
        /// command added or renamed here must be changed there too.
        /// </summary>
        private void ConfigureCommands() {
            _delegateCommands = new DelegateCommandCollection();

            // open
            SetCommand(
                "Open",
                new DelegateCommand<IDirtyDocumentInfoAdapter>(
                    HandleOpenCommand,
                    CanHandleOpenCommand));

            // export
            SetCommand(
                "Export",
                new DelegateCommand<IDirtyDocumentInfoAdapter>(
                    HandleExportCommand));

            // SetDocumentsSelected
            SetCommand(
                "SelectDocuments",
                new DelegateCommand(
                    HandleSelectDocuments,
                    CanHandleSelectDocuments),
                false);

            // delete
            SetCommand(
                "Delete",
                new DelegateCommand<IDirtyDocumentInfoAdapter>(
                    HandleDeleteCommand,
                    CanHandleDeleteCommand));

            // delete group
            SetCommand(
                "DeleteGroup",
                new DelegateCommand(
                    HandleDeleteGroupCommand,
                    CanHandleDeleteGroupCommand));

            // check
            SetCommand(
                "Check",
                new DelegateCommand<IDirtyDocumentInfoAdapter>(
                    HandleCheckDocumentCommand,
                    CanHandleCheckDocumentCommand));

            // send
            SetCommand(
                "Send",
                new DelegateCommand<IDirtyDocumentInfoAdapter>(
                    HandleSendDocumentCommand,
                    CanHandleSendDocumentCommand));

            // send group
            SetCommand(
                "SendGroup",
                new DelegateCommand(
                    HandleSendGroupCommand,
                    CanHandleSendGroupCommand));
        }

        /// <summary>
        /// The command is stored in _delegateCommands, so RaiseCanExecuteChanged can be called on
        /// it. It is also stored under the same key in the inherited _commands map.
        /// </summary>
        private void SetCommand(string key, DelegateCommandBase command, bool useWrapp = true) {
            _delegateCommands[key] = command;
            _commands[key] = command;
        }

        /// <summary>
        /// This runs after every change to the list or to the selection, so that buttons bound to
        /// these commands re-evaluate their Can handlers.
        /// </summary>
        private void UpdateCommands() {
            _delegateCommands["Open"].RaiseCanExecuteChanged();
            _delegateCommands["Export"].RaiseCanExecuteChanged();
            _delegateCommands["SelectDocuments"].RaiseCanExecuteChanged();
            _delegateCommands["Delete"].RaiseCanExecuteChanged();
            _delegateCommands["DeleteGroup"].RaiseCanExecuteChanged();
            _delegateCommands["Check"].RaiseCanExecuteChanged();
            _delegateCommands["Send"].RaiseCanExecuteChanged();
            _delegateCommands["SendGroup"].RaiseCanExecuteChanged();
        }

        private bool CanHandleSelectDocuments() {
            return Documents != null;
        }

        /// <summary>
        /// If some documents are unselected and there are more items than fit on one page (for
        /// example 45 items at 20 per page), the user chooses a mode. OK selects only the current
        /// page, and Cancel switches to all-pages mode. With 15 items the current page is selected
        /// directly. If everything is already selected, the selection and all-pages mode are
        /// cleared.
        /// </summary>
        private void HandleSelectDocuments() {
            if (!AllDocumentsIsSelected) {
                if (TotalItemsCount > ItemsPerPage) {
                    SelectionModeDialog.Raise(
                        CommandInfo.GetInfo(
                            "utility:OKCommand",
                            () => {
                                _isAllPagesSelected = false;
                                SetDocumentsSelected(true);
                            }),
                        CommandInfo.GetInfo(
                            "utility:CancelCommand",
                            () => {
                                _isAllPagesSelected = true;
                                SetDocumentsSelected(true);
                            }));
                }
                else {
                    _isAllPagesSelected = false;
                    SetDocumentsSelected(true);
                }
            }
            else {
                _isAllPagesSelected = false;
                SetDocumentsSelected(false);
            }
        }

        /// <summary>
        /// Every adapter on the current page is flipped. AllDocumentsIsSelected and Documents are
        /// then raised so the header checkbox and the rows refresh, and the commands are
        /// re-evaluated.
        /// </summary>
        private void SetDocumentsSelected(bool isSelected) {
            Documents
                .ToList()
                .ForEach(e => e.IsSelected = isSelected);

            RaisePropertyChanged(() => AllDocumentsIsSelected);
            RaisePropertyChanged(() => Documents);

            UpdateCommands();
        }

        /// <summary>
        /// In page mode, only the checked rows of the current page are returned.
        /// </summary>
        private IEnumerable<IReportingInformation> GetSelectedReporting() {
            if (!_isAllPagesSelected) {
                return
                    Documents
                        .Where(d => d.IsSelected)
                        .Select(d => d.AdaptedItem)
                        .ToArray();
            }
            // In all-pages mode, the filter is queried again with no paging, and the rows the user
            // unchecked on the current page are removed. For example, with 45 drafts and 2 rows
            // unchecked, 43 are returned. The query runs on the caller's thread and leaves take
            // and skip cleared in _queryCache.
            var notSelectedReportsOnCurrentPage =
                Documents
                    .Where(d => !d.IsSelected)
                    .Select(d => d.AdaptedItem.Identifier)
                    .ToArray();

            return
                GetReportingInfoToDisplay(false, null, null)
                    .Where(d => !notSelectedReportsOnCurrentPage.Contains(d.Identifier))
                    .ToArray();
        }

        /// <summary>
        /// The command is enabled only when the item supplies a delete activity factory.
        /// </summary>
        private bool CanHandleDeleteCommand(IDirtyDocumentInfoAdapter adapter) {
            return adapter.AdaptedItem.DeleteActivity.IsNotNull();
        }

        /// <summary>
        /// A confirmation dialog is shown first, and nothing is deleted unless OK is pressed.
        /// </summary>
        private void HandleDeleteCommand(IDirtyDocumentInfoAdapter adapter) {
            try {
                ConfirmDeleteDialog.Raise(
                    adapter,
                    CommandInfo.GetInfo<IDirtyDocumentInfoAdapter>(
                        "utility:OKCommand",
                        x => {
                            // The activity receives ShowConfirm so it can ask further questions
                            // while it runs. The empty action is the per-activity completion
                            // callback.
                            var activities =
                                new Dictionary<IActivity, Action> {
                                    {
                                        adapter.AdaptedItem
                                            .DeleteActivity(ShowConfirm),
                                        () => { }
                                    }
                                };

                            // The progress view is opened and the activities are handed over
                            // through the event argument; they are not run here.
                            OpenModal(CommonViewNames.ProgressReportView);

                            _eventAggregator
                                .GetEvent<ActivityRunReportingEvent>()
                                .Publish(
                                    new ActivityRunReportingEventArg(
                                        "Удаление черновика",
                                        "Удаление завершено",
                                        activities) {
                                        AfterProgressViewClosed = () => {
                                            UpdateDocumentsPerPage(
                                                true,
                                                false);

                                            _eventAggregator
                                                .GetEvent<TreesCountersRecalsEvent>()
                                                .Publish(null);
                                        }
                                    });
                        }));
            }
            catch (Exception ex) {
                ErrorDialog.Raise(ex.Message);
            }
        }

        /// <summary>
        /// This is evaluated only against the current page, even in all-pages mode.
        /// </summary>
        private bool CanHandleDeleteGroupCommand() {
            return
                Documents != null
                    && Documents.Any(d => d.IsSelected);
        }

        /// <summary>
        /// Delete activities are collected for every selected report, including the whole filter in
        /// all-pages mode. Nothing happens when the selection is empty. Unlike the single delete,
        /// there is no confirmation dialog of its own and no AfterProgressViewClosed reload.
        /// </summary>
        private void HandleDeleteGroupCommand() {
            IEnumerable<IReportingInformation> reportingInfoCollection = GetSelectedReporting();

            if (reportingInfoCollection.Any()) {
                var activities = new Dictionary<IActivity, Action>();

                foreach (IReportingInformation reporting in reportingInfoCollection) {
                    activities.Add(reporting.DeleteActivity(ShowConfirm), () => { });
                }

                OpenModal(CommonViewNames.ProgressReportView);

                var progressArg =
                    new ActivityRunReportingEventArg(
                        "Удаление черновиков",
                        "Удаление завершено",
                        activities);

                _eventAggregator
                    .GetEvent<ActivityRunReportingEvent>()
                    .Publish(progressArg);
            }
        }

        /// <summary>
        /// Used by DisplayReportingInfo to open the first document automatically. It runs
        /// synchronously on the UI thread, with IsBusy set around the call.
        /// </summary>
        private void HandleShowInfoAbout(IDirtyDocumentInfoAdapter adapter) {
            IsBusy = true;
            adapter.OpenCommand.Execute(null);
            IsBusy = false;
        }

        private bool CanHandleOpenCommand(IDirtyDocumentInfoAdapter adapter) {
            return adapter.OpenCommand != null;
        }

        /// <summary>
        /// Any exception from the adapter's open command is shown in the error dialog instead of
        /// propagating.
        /// </summary>
        private void HandleOpenCommand(IDirtyDocumentInfoAdapter adapter) {
            try {
                adapter.OpenCommand.Execute(null);
            }
            catch (Exception ex) {
                string message = ex.Message;
                ErrorDialog.Raise(message);
            }
        }

        private void HandleExportCommand(IDirtyDocumentInfoAdapter adapter) {
            // The exporter is chosen by the document identifier. When none matches, an error is
            // shown and nothing is exported.
            IDocumentExporter documentExporter = _documentExporterSet.GetExporterFor(adapter.AdaptedItem.Identifier);

            if (documentExporter == null) {
                ErrorDialog.Raise("Не найден экспортер для документа");
                return;
            }

            OperationStatus opStatus = documentExporter.Export(adapter.AdaptedItem.Identifier);

            // A null status ends the export silently, with no dialog. Otherwise success shows the
            // info dialog and failure shows the status's error description.
            if (opStatus == null) {
                return;
            }

            if (opStatus.IsSuccess) {
                InfoDialog.Raise(Resources.Infrastructure.Text.ExportSuccess);
            }
            else {
                ErrorDialog.Raise(opStatus.ErrorDescription);
            }
        }

        /// <summary>
        /// The command is enabled only when the item supplies a check activity factory.
        /// </summary>
        private bool CanHandleCheckDocumentCommand(IDirtyDocumentInfoAdapter adapter) {
            return adapter.AdaptedItem.CheckActivity != null;
        }

        private void HandleCheckDocumentCommand(IDirtyDocumentInfoAdapter adapter) {
            try {
                // The factory receives a callback that, given a view name, opens a new host in
                // AdditionalDialogRequest on the UI thread and navigates its region to that view.
                IDocumentCheckActivity checkAction =
                    adapter.AdaptedItem.CheckActivity(
                        viewName => {
                            _dispatcherService.ExecuteInUIThread(
                                () => {
                                    var host = _hostFactory.CreateHost();
                                    AdditionalDialogRequest.Raise(host);
                                    _regionManager.RequestNavigate(host.RegionName, viewName);
                                });
                        });

                // The check activity is told to show its results.
                checkAction.SetShowCheckResultsTo(true);

                // Activities that can display results in place get an action that puts the results
                // view into the list's check panel region.
                if (checkAction is IDocumentCheckDisplayEmbeddedActivity) {
                    (checkAction as IDocumentCheckDisplayEmbeddedActivity).SetShowInPanelAction(
                        view => {
                            // The region is cleared first, so that only the latest check result is
                            // shown.
                            _regionManager.ClearRegionSafely("inf:DirtyDocumentsListCheckRegion");
                            _regionManager.AddToRegion(
                                "inf:DirtyDocumentsListCheckRegion",
                                view);
                        });
                }

                // Activities that ask for confirmation are given ShowConfirm as their prompt.
                if (checkAction is IWithConfirm) {
                    (checkAction as IWithConfirm).SetShowConfirmAction(ShowConfirm);
                }

                var activities = new Dictionary<IActivity, Action> {
                    { checkAction, () => { } }
                };

                // As with delete, the progress view is opened and the single check activity is
                // handed over through ActivityRunReportingEvent.
                OpenModal(CommonViewNames.ProgressReportView);

                var progressArg = new ActivityRunReportingEventArg(
                    "Проверка черновика",
                    "Проверка завершена!",
                    activities);

                _eventAggregator
                    .GetEvent<ActivityRunReportingEvent>()
                    .Publish(progressArg);
            }
            catch (Exception ex) {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private bool CanHandleSendDocumentCommand(IDirtyDocumentInfoAdapter adapter) {
            return adapter.AdaptedItem.SendActivity != null;
        }

        private void HandleSendDocumentCommand(IDirtyDocumentInfoAdapter adapter) {
            // The work runs on a background task because ShowConfirm blocks its caller until a
            // dialog raised on the UI thread is answered. Running it here keeps the UI thread free
            // to show that dialog.
            Task.Factory.StartNew(
                () => {
                    try {
                        var activities = new Dictionary<IActivity, Action>();

                        IDocumentSendActivity sendAction = adapter.AdaptedItem.SendActivity(ShowConfirm);

                        // A null activity from the factory starts nothing. Instead, the document's
                        // company is passed to the certificate re-release check.
                        if (sendAction.IsNotNull()) {
                            activities.Add(sendAction, () => { });

                            OpenModal(CommonViewNames.ProgressReportView);

                            var progressArg = new ActivityRunReportingEventArg(
                                "Отправка черновиков",
                                "Отправка завершена!",
                                activities);

                            _eventAggregator
                                .GetEvent<ActivityRunReportingEvent>()
                                .Publish(progressArg);
                        }
                        else {
                            _checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(new List<string>() { adapter.CompanyName });
                        }
                    }
                    catch (Exception ex) {
                        // The exception is raised on the background task, so the error dialog is
                        // marshalled to the UI thread.
                        _dispatcherService.ExecuteInUIThread(
                            () => { ErrorDialog.Raise(ex.Message); });
                    }
                },
                TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Raises ConfirmDialog on the UI thread and then blocks the calling thread on an
        /// AutoResetEvent until one of the three buttons sets it. OK sets answer to true first,
        /// while Cancel and Close leave it false. There is no timeout.
        /// </summary>
        private bool ShowConfirm(string text) {
            bool answer = false;

            var waiter = new AutoResetEvent(false);
            _dispatcherService.ExecuteInUIThread(
                () => {
                    ConfirmDialog.Raise(
                        text,
                        CommandInfo.GetInfo(
                            "utility:OKCommand",
                            () => {
                                answer = true;
                                waiter.Set();
                            }),
                        CommandInfo.GetInfo(
                            "utility:CancelCommand",
                            () => { waiter.Set(); }),
                        CommandInfo.GetInfo(
                            "utility:CloseCommand",
                            () => { waiter.Set(); }));
                });
            waiter.WaitOne();

            return answer;
        }

        /// <summary>
        /// The command is enabled when any document on the current page offers a send activity,
        /// whether or not anything is selected.
        /// </summary>
        private bool CanHandleSendGroupCommand() {
            return
                Documents != null
                        && Documents.Any(d => d.AdaptedItem.SendActivity.IsNotNull());
        }

        private void HandleSendGroupCommand() {
            // Everything runs on a background task, because sending may call ShowConfirm and
            // GetSelectedReporting may query the repository.
            Task.Factory.StartNew(() => {
                IEnumerable<IReportingInformation> selectedReportingInfos = GetSelectedReporting();

                // For each selected report, a send activity is created. A report whose factory
                // returns null or throws has its company added to notSended instead.
                Action sendAction = () => {
                    if (selectedReportingInfos.Any()) {
                        var activities = new Dictionary<IActivity, Action>();
                        var notSended = new List<string>();
                        foreach (IReportingInformation reporting in selectedReportingInfos) {
                            try {
                                IDocumentSendActivity sendActivity = reporting.SendActivity(ShowConfirm);

                                if (sendActivity.IsNotNull()) {
                                    activities.Add(sendActivity, () => { });
                                }
                                else {
                                    notSended.Add(reporting.CompanyName);
                                }
                            }
                            catch (Exception) {
                                notSended.Add(reporting.CompanyName);
                            }
                        }

                        // The list of companies not sent is passed to the certificate check even
                        // when it is empty.
                        _checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(notSended);

                        // The progress dialog opens only when at least one activity was created.
                        if (activities.Count() > 0) {

                            OpenModal(CommonViewNames.ProgressReportView);

                            var progressArg = new ActivityRunReportingEventArg(
                                "Отправка черновиков",
                                "Отправка завершена!",
                                activities);

                            _eventAggregator
                                .GetEvent<ActivityRunReportingEvent>()
                                .Publish(progressArg);
                        }
                    }
                };

                // A report with no SendActivity factory at all cannot be sent. If any are selected
                // (for example 2 of 5), an error dialog is shown on the UI thread, and sending
                // continues only after it is closed.
                if (selectedReportingInfos.Any(r => r.SendActivity == null)) {
                    _dispatcherService.ExecuteInUIThread(
                        () => {
                            ErrorDialog.Raise(
                            "Среди выбранных документов присутствуют формы ФСРАР, Роструд или РПН. " +
                            "Отправка форм данных ведомств невозможна.",
                            CommandInfo.GetInfo(
                                "utility:CloseCommand",
                                () => {
                                    // The captured variable is reassigned, so sendAction, which
                                    // closes over it, sees only the sendable reports (3 of the 5).
                                    // It then runs on a new task because this callback runs on the
                                    // UI thread.
                                    selectedReportingInfos =
                                        selectedReportingInfos.Where(r => r.SendActivity != null)
                                            .ToArray();

                                    Task.Factory.StartNew(sendAction, TaskCreationOptions.LongRunning);
                                })
                            );
                        });
                }
                else {
                    // When every report has a factory, sending runs directly on the current
                    // background task.
                    sendAction();
                }
            }, TaskCreationOptions.LongRunning);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Both events lead to RequestDocuments. A document change reuses the last stored query,
        /// and a filter change supplies a new one.
        /// </summary>
        private void SubscribeEvents() {
            _eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(HandleDocumentChangedEvent);
            _eventAggregator.GetEvent<DirtyDocumentsListFilterChangedEvent>().Subscribe(OnFilterChanged);
        }

        private void RequestDocuments(ReportingInformationQueryParam query) {
            // The header shows the company title only when the filter names exactly one company.
            // Skip(1).Any() detects a second company without counting the whole sequence.
            Header =
                query.ForCompanies != null &&
                query.ForCompanies.Any() &&
                !query.ForCompanies.Skip(1).Any()
                    ? query.ForCompanies.First().TitleWithComment
                    : null;

            // The query is stored for later reloads, paging and all-pages selection, and the first
            // page is loaded with a recount.
            _queryCache = query;
            UpdateDocumentsPerPage(true, false);
        }

        #endregion

        private void HandleDocumentChangedEvent(DocumentChangedEventArg arg) {
            RequestDocuments(_queryCache);
        }

        private void OnFilterChanged(ReportingInformationQueryParam arg) {
            RequestDocuments(arg);
        }

        private void UpdateDocumentsPerPage(bool recalcItemsCount, bool isSelectAllDocument) {
            // Starting a load records whether the page should arrive fully selected. IsBusy stays
            // true until DisplayReportingInfo clears it on the UI thread.
            _isAllPagesSelected = isSelectAllDocument;
            IsBusy = true;
            // The query is wrapped by the errors handler service before it is started. Take and
            // skip are derived from the current page, for example page 2 at 20 per page gives a
            // take of 20 and a skip of 20.
            Func<IEnumerable<IReportingInformation>> function = _errorsHandlerService.CreateFunction(
                this,
                "UpdateExchangesPerPage",
                "StartTask",
                () => GetReportingInfoToDisplay(
                    recalcItemsCount,
                    ItemsPerPage,
                    (CurrentPageNumber - 1) * ItemsPerPage));

            _taskFactory
                .StartNew(function)
                .ContinueWith(
                    t => {
                        // A cancelled load leaves the list as it was.
                        if (t.IsCanceled) {
                            return;
                        }

                        DisplayReportingInfo(t.Result, isSelectAllDocument);
                    });
        }

        private void DisplayReportingInfo(IEnumerable<IReportingInformation> reportingInfoCollection,
            bool isSelectAllDocument) {
            // Adapters are built on the worker thread. Each adapter gets OpenModal and a callback
            // that refreshes the select-all state and the commands when its own selection changes.
            var docs = reportingInfoCollection
                .Select(r => new DirtyDocumentInfoAdapter(
                    r,
                    OpenModal,
                    () => {
                        RaisePropertyChanged(() => AllDocumentsIsSelected);
                        UpdateCommands();
                    }))
                .Cast<IDirtyDocumentInfoAdapter>()
                .ToList();

            // Assigning Documents and raising dialogs must happen on the UI thread. Any column
            // sort other than creation date is replaced by creation-date order here.
            _dispatcherService.ExecuteInUIThread(() => {
                Documents = SortBy(docs, x => x.Created, _isCreatedSortAsc);

                if (isSelectAllDocument) {
                    SetDocumentsSelected(true);
                }

                // When the query targets a specific identifier, the first matching document is
                // opened immediately.
                if (!string.IsNullOrEmpty(_queryCache.Identifier) && docs.Any()) {
                    HandleShowInfoAbout(docs.First());
                }

                RaisePropertyChanged(() => AllDocumentsIsSelected);
                IsBusy = false;
            });
        }

        private IEnumerable<IReportingInformation> GetReportingInfoToDisplay(bool recalcItemsCount, int? takeCount,
            int? skipCount) {
            IEnumerable<IReportingInformation> reportResults;
            // The lock serializes access to the shared _queryCache and the repository between page
            // loads and GetSelectedReporting calls from other threads.
            lock (_queryLock)
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredOne)) {
                IReportingInformationRepository repository = _dalFacade.Repositories.ReportingInfoRepository;

                // Whatever the filter says, the query is forced to drafts only, newest first,
                // before the query updaters run. The updaters may return a different query object,
                // and that object becomes the cache.
                _queryCache.Statuses = new[] { StatementStatus.Dirty }.ToList();
                _queryCache.OrderByCreationDate = OrderBy.Desc;
                _queryCache = _reportingQueryUpdaters.Update(_queryCache);

                // Without a company filter, the query covers every company available to the
                // current user.
                if (_queryCache.ForCompanies == null) {
                    _queryCache.ForCompanies = _appState.CompaniesAvailableForCurrentUser.ToList();
                }

                // Counting clears take and skip so the total covers the whole filter, not one
                // page. QueryCount's result is narrowed to int.
                if (recalcItemsCount) {
                    _queryCache.TakeCount = default(int?);
                    _queryCache.SkipCount = default(int?);
                    TotalItemsCount = (int)repository.QueryCount(_queryCache);
                }

                _queryCache.TakeCount = takeCount;
                _queryCache.SkipCount = skipCount;
                // Results are materialized while the unit-of-work scope is still open. The
                // reporting info updaters then run on each item outside the lock.
                reportResults = repository.Query(_queryCache).ToList();
            }

            foreach (IReportingInformation reportResult in reportResults) {
                _reportingInfoUpdaters.Update(reportResult);
            }

            return reportResults;
        }

        /// <summary>
        /// Opens a progress or other view in a new host dialog, on the UI thread. The method is
        /// also given to each adapter so that documents can open their own views.
        /// </summary>
        private void OpenModal(string viewName) {
            _dispatcherService.ExecuteInUIThread(() => {
                BaseCanCloseContent host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, viewName);
            });
        }

        #region Field section

        private IReportingInfoUpdatersSet _reportingInfoUpdaters;
        private IReportingQueryUpdatersSet _reportingQueryUpdaters;
        private IInfrastructureActivitiesSet _activitiesSet;

        private readonly IApplicationState _appState;

        private TaskFactory<IEnumerable<IReportingInformation>> _taskFactory;

        private IInfrastructureUoWService _uowService;
        private IInfrastructureDalFacade _dalFacade;
        /// <summary>
        /// After the first assignment through Documents, this holds an ObservableCollection. It is
        /// null until the first page has been displayed.
        /// </summary>
        protected IEnumerable<IDirtyDocumentInfoAdapter> _documents;
        protected IReportingFilter _currentFilter;

        protected IEventAggregator _eventAggregator;

        private IRegionManager _regionManager;

        private IHostContentFactory _hostFactory;

        private readonly IDispatcherService _dispatcherService;
        private readonly IDocumentExporterSet _documentExporterSet;

        private bool _isBusy;

        private bool _isCompanySortAsc;

        private bool _isModuleSortAsc;

        private bool _isDescriptionSortAsc;

        private bool _isCreatedSortAsc;

        private IErrorsHandlerService _errorsHandlerService;
        /// <summary>
        /// Holds the last query. GetReportingInfoToDisplay changes its statuses, ordering, take and
        /// skip, and may replace it, always under _queryLock.
        /// </summary>
        private ReportingInformationQueryParam _queryCache;
        private readonly object _queryLock = new object();

        private int _currentPageNumber;
        private int _totalItemsCount;
        private int _itemsPerPage;
        /// <summary>
        /// When true, group operations act on every document matching the filter except those
        /// unchecked on the current page, not just the checked rows.
        /// </summary>
        private bool _isAllPagesSelected;
        private ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;

        private string _header;
        private DelegateCommandCollection _delegateCommands;

        #endregion
    }
}
