/*
 * Backs the screen that lists imported documents and lets the user check, send, view, edit or
 * remove them. ReportsToImport holds one adapter per document; it grows when
 * DocumentImportSuccessEvent or GroupImportSuccessEvent arrives, and shrinks on removal, after a
 * correct send, or when DocumentChangedEvent names a removed document. Each long operation creates
 * a new dialog host, navigates it to the progress view, and publishes ActivityRunReportingEvent
 * with a dictionary mapping each activity to an action. Callbacks that need a user answer raise a
 * dialog through UIThreadDispatcher and block their calling thread on an AutoResetEvent until a
 * dialog command sets it. _selectedCompanies remembers company choices only until the next file
 * import is started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Intreface;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Resources;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// ViewModel для добавленных документов в папке для импорта
	/// </summary>
	public class ImportReportViewModel : WithCommandsViewModel, IImportReportViewModel
	{
        #region Fields

        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;
		/// <summary>
		/// Receives the action delivered by GoBackEvent in GoBackHandle.
		/// </summary>
		private Action _goBack;
        /// <summary>
        /// The setter replaces this whole sequence and raises PropertyChanged.
        /// DocumentChangedHandler is the exception: it writes the field directly and then raises
        /// the notification itself.
        /// </summary>
        private IEnumerable<ImportReportViewUtility.IDocImportInfoAdapter> _reportsToImport;
        /// <summary>
        /// Maps a list of offered companies to the company the user picked with "use for similar".
        /// The choose-company callback looks values up here by matching identifiers, not by key
        /// reference. HandleOpenDialog clears it at the start of each import.
        /// </summary>
        private IDictionary<IEnumerable<ICompany>, ICompany> _selectedCompanies;
        /// <summary>
        /// Taken from the navigation context in OnNavigatedTo.
        /// </summary>
        private IRegionNavigationJournal _navigationJournal;
        private IErrorsHandlerService _errorsHandlerService;

        protected IInfrastructureActivitiesSet _activitiesSet;
        protected readonly IApplicationState _appState;

        private int _itemsPerPage;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the empty list, the dictionary and every dialog request before ConfigureCommands
        /// and SubscribeEvents run. Command predicates and event handlers read these objects, so
        /// they must exist first.
        /// </summary>
        public ImportReportViewModel(IHostContentFactory HostContentFactory, IRegionManager regionManager, IEventAggregator eventAggregator, IErrorsHandlerService errorsHandlerService,
            IInfrastructureActivitiesSet activitiesSet, IApplicationState appState)
        {
            _hostFactory = HostContentFactory;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _errorsHandlerService = errorsHandlerService;
            _activitiesSet = activitiesSet;
            _appState = appState;
            _reportsToImport = new List<ImportReportViewUtility.IDocImportInfoAdapter>();
            _selectedCompanies = new Dictionary<IEnumerable<ICompany>, ICompany>();

            // DialogRequest opens top-level modal hosts. DialogRequestForInner opens hosts raised
            // from inside an import that is already running, such as result, company-choice and
            // group-view dialogs.
            DialogRequest = new CanCloseUserDialogRequestt();
            DialogRequestForInner = new CanCloseUserDialogRequestt();

            RemoveDocumentUserRequest = new UserDialogRequest();
            RemoveDocumentsUserRequest = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            // Fills the _commands dictionary inherited from the base class. The view binds to
            // commands by their StringKeyCommandKeys entry.
            ConfigureCommands();

            // Subscribes the four handlers that add to, refresh and trim ReportsToImport.
            SubscribeEvents();
        }

        #endregion

        #region IRegionMemberLifetime

        /// <summary>
        /// Returning false makes Prism remove this view from its region when it is deactivated,
        /// instead of keeping it alive.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        #region  IConfirmNavigationRequest

        /// <summary>
        /// Never vetoes navigation away; pending selections are not checked.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext,
                                             Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance for any navigation request to this view
        /// while it is in the region.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Each arrival starts with an empty list and clears the checks panel region, so rows and
        /// check results from an earlier visit are not shown.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _navigationJournal = navigationContext.NavigationService.Journal;
            ReportsToImport = new List<ImportReportViewUtility.IDocImportInfoAdapter>();
            _regionManager.ClearRegionSafely(RegionsNames.IMPORT_CHECKS_REGION);
        }

        #endregion

        #region Private Members

        #region ImportReportViewModel Realization

        public UserDialogRequest RemoveDocumentUserRequest { get; private set; }

        public UserDialogRequest RemoveDocumentsUserRequest { get; private set; }

        /// <summary>
        /// Label for the toggle command. It reads "uncheck all" if at least one row is checked,
        /// otherwise "check all", which matches what HandleChangeCheck does.
        /// </summary>
        public string CheckText
        {
            get { return ReportsToImport.Any(r => r.IsChecked) ? LANBEREL.Resources.Common.Text.UncheckAll : LANBEREL.Resources.Common.Text.CheckAll; }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public CanCloseUserDialogRequestt DialogRequestForInner { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest ConfirmDialog { get; private set; }

        /// <summary>
        /// Per-item changes raise no notification for the sequence as a whole, so handlers assign a
        /// new list here to refresh bindings.
        /// </summary>
        public IEnumerable<ImportReportViewUtility.IDocImportInfoAdapter> ReportsToImport
        {
            get
            {
                return _reportsToImport;
            }
            set
            {
                _reportsToImport = value;
                RaisePropertyChanged(() => ReportsToImport);
            }
        }

        public UserDialogRequest InfoDialog { get; private set; }

        public int ItemsPerPage
        {
            get { return _itemsPerPage; }
            set { _itemsPerPage = value; RaisePropertyChanged(() => ItemsPerPage); }
        }

        #endregion
        #region Dispatcher

        /// <summary>
        /// Each command except GoBack is wrapped in AutoCanExecuteCommandWrapper. The bulk
        /// CheckDocuments command runs checks on all checked rows without showing results; the
        /// per-row CheckDocument command shows results.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands[StringKeyCommandKeys.OpenDialog] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleOpenDialog));
            _commands[StringKeyCommandKeys.DoImportPfr] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
            {
                // The host is raised before the event is published, so that a subscriber can place
                // its view in the region named in the event.
                BaseCanCloseContent _newContent = _hostFactory.CreateHost();
                DialogRequest.Raise(_newContent);
                _eventAggregator.GetEvent<RunImportPfrEvent>().Publish(new RunImportPfrEvent { RegionName = _newContent.RegionName });
            }));
            _commands[StringKeyCommandKeys.GoBack] = new DelegateCommand(HandleGoBack);
            _commands[StringKeyCommandKeys.CheckDocuments] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => HandleCheckDocuments(ReportsToImport.Where(r => r.IsChecked).ToList(), false),CanHandleCheckDocuments));
            _commands[StringKeyCommandKeys.ChangeCheck] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleChangeCheck, CanHandleChangeCheck));
            _commands[StringKeyCommandKeys.SendDocuments] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSendDocuments,CanHandleSendDocuments));
            _commands[StringKeyCommandKeys.RemoveDocument] = new AutoCanExecuteCommandWrapper(new DelegateCommand<ImportReportViewUtility.IDocImportInfoAdapter>(HandleRemoveDocument, CanHandleRemoveDocument));
            _commands[StringKeyCommandKeys.EditDocumentCommand] = new AutoCanExecuteCommandWrapper(new DelegateCommand<ImportReportViewUtility.IDocImportInfoAdapter>(HandleEditDocument, CanHandleViewDocument));
            _commands[StringKeyCommandKeys.ViewDocumentCommand] = new AutoCanExecuteCommandWrapper(new DelegateCommand<ImportReportViewUtility.IDocImportInfoAdapter>(HandlerViewDocument, CanHandleViewDocument));
            _commands[StringKeyCommandKeys.CheckDocument] = new AutoCanExecuteCommandWrapper(new DelegateCommand<ImportReportViewUtility.IDocImportInfoAdapter>(x => HandleCheckDocuments(new List<ImportReportViewUtility.IDocImportInfoAdapter> { x }, true), CanHandleCheckDocument));
            _commands[StringKeyCommandKeys.RemoveCheckedDocuments] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleRemoveCheckedDocuments, CanHandleRemoveCheckedDocuments));
        }

        /// <summary>
        /// Starts an import of files the user picks. The method configures the common import
        /// activity with every callback the activity may invoke, shows the progress view in a new
        /// host, and hands the activity off through ActivityRunReportingEvent. Nothing happens if
        /// the file dialog is not confirmed with OK.
        /// </summary>
        private void HandleOpenDialog()
        {
            OpenFileDialog _dialog = new OpenFileDialog();
            _dialog.Multiselect = true;
            // Clearing here, before the dialog result is known, limits remembered company choices
            // to one import run.
            _selectedCompanies.Clear();
            if (_dialog.ShowDialog() == DialogResult.OK)
            {
                var _newContent = _hostFactory.CreateHost();
                DialogRequest.Raise(_newContent);
                _eventAggregator.GetEvent<UpdateDocumentImporterEvent>().Publish(null);

                var _activitiesToRun = new Dictionary<IActivity, Action>();
                var _activity = _activitiesSet.GetCommonImportActivity(_dialog.FileNames);
                // The import itself needs no follow-up after it finishes, so its action is a
                // no-op. New rows arrive through the complete action instead.
                _activitiesToRun.Add(_activity,() => { return; });

                // Called with a group-import view. It opens an inner host on the UI thread and
                // adds the view to that host's region. The call does not wait for the user.
                _activity.SetGroupImportViewAction((view) =>
                    {
                        UIThreadDispatcher.Instance.Invoke(() =>
                            {
                                var _newInnerContent = _hostFactory.CreateHost();
                                DialogRequestForInner.Raise(_newInnerContent);
                                _regionManager.AddToRegion(_newInnerContent.RegionName, view);
                            }, DispatcherPriority.Normal);
                    }
                );
                // Shows ImportResultsView with the success and error lists, then blocks until the
                // view calls ActionAfterAnswer. That answer, set inside the closure, is the value
                // returned to the activity.
                _activity.SetContinueUserConfirm((successDocs, errorDocs) =>
                {
                    AutoResetEvent _waiter = new AutoResetEvent(false);
                    var _answer = ImportAnswer.Continue;
                    UIThreadDispatcher.Instance.Invoke(() =>
                    {
                        var _newInnerContent = _hostFactory.CreateHost();
                        DialogRequestForInner.Raise(_newInnerContent);
                        _regionManager.RequestNavigate(_newInnerContent.RegionName, ViewNames.ImportResultsView);
                        _eventAggregator.GetEvent<ImportDocumentsEvent>().Publish(new ImportDocumentsEvent
                        {
                            SuccessImportInfo = successDocs,
                            ErrorImportInfo = errorDocs,
                            ActionAfterAnswer =
                                (x) =>
                                {
                                    _answer = x;
                                    _waiter.Set();
                                }
                        });
                    }, DispatcherPriority.Normal);
                    // Waits with no timeout; the activity stays blocked until ActionAfterAnswer
                    // runs.
                    _waiter.WaitOne();
                    return _answer;
                });
                // Each finished document is republished as DocumentImportSuccessEvent. This same
                // view model subscribes to that event and turns it into a checked row.
                _activity.SetCompleteAction((doc, isValid) => _eventAggregator.GetEvent<DocumentImportSuccessEvent>().Publish(new DocumentImportSuccessEvent { ImportedDocInfo = doc, IsDocumentValid = isValid }));
                // Returns true only when the user presses OK. Cancel and Close both release the
                // waiter and leave the answer false.
                _activity.SetShowConfirm((text) =>
                {
                    bool _answer = false;
                    AutoResetEvent _waiter = new AutoResetEvent(false);
                    UIThreadDispatcher.Instance.Invoke(() =>
                    {
                        ConfirmDialog.Raise(text
                            , CommandInfo.GetInfo(CommandWithName.OK, () =>
                                {
                                    _answer = true;
                                    _waiter.Set();
                                }),
                                CommandInfo.GetInfo(CommandWithName.Cancel, () => _waiter.Set()),
                                CommandInfo.GetInfo(CommandWithName.Close, () => _waiter.Set()));

                    }, DispatcherPriority.Normal);
                    _waiter.WaitOne();
                    return _answer;
                });
                // Shows an informational message without waiting for the user.
                _activity.SetShowActualVersionAction(
                        (tex) => UIThreadDispatcher.Instance.Invoke(() =>
                        {
                            InfoDialog.Raise(tex);

                        }, DispatcherPriority.Normal));

                // Asks which company a document belongs to. A remembered choice is reused when it
                // matches the offered companies: the counts must be equal and every remembered
                // identifier must appear among the offered ones. For example, remembered {A,B}→X
                // matches offered {B,A} and returns X. Offered {A,B,C} differs in count, so the
                // user is asked.
                _activity.SetChooseCompanyFunc((companies) => 
                    {
                        
                        foreach (var pair in _selectedCompanies)
                        {
                            if (pair.Key.Count() == companies.Count())
                            {
                                if (pair.Key.All(c => companies.Any(p => p.Identifier == c.Identifier)))
                                {
                                    return pair.Value;
                                }
                            }
                        }

                        ICompany _selectedCompany = null;
                        AutoResetEvent _waiter = new AutoResetEvent(false);
                        UIThreadDispatcher.Instance.Invoke(() =>
                        {
                            var _newInnerContent = _hostFactory.CreateHost();
                            DialogRequestForInner.Raise(_newInnerContent);
                            _regionManager.RequestNavigate(_newInnerContent.RegionName, ViewNames.ImportChooseCompanyView);
                            // Single throws unless the region holds exactly one active view right
                            // after RequestNavigate returns.
                            var _chooseCompanyView = _regionManager.Regions[_newInnerContent.RegionName].ActiveViews.Single().As<IView<IImportChooseCompanyViewModel>>();

                            // The first callback receives the chosen company and the "use for
                            // similar" flag. The second callback releases the waiter without a
                            // choice, so the function returns null.
                            _chooseCompanyView.ViewModel.Initialize(companies, (company, useForSimilar) =>
                                {
                                    if (useForSimilar)
                                    {
                                        // The key is this exact companies sequence. Later lookups
                                        // compare its identifiers with the companies offered then.
                                        _selectedCompanies.Add(companies, company);
                                    }
                                    _selectedCompany = company;
                                    _waiter.Set();
                                }, () => _waiter.Set());
                        }, DispatcherPriority.Normal);

                        _waiter.WaitOne();

                        return _selectedCompany;
                    });

                // The progress view is shown in the outer host before the activity is published
                // with its title and success text.
                _regionManager.RequestNavigate(_newContent.RegionName, CommonViewNames.ProgressReportView);
                _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Импорт документов", "Импорт документов прошел успешно", _activitiesToRun));
            }
        }

		/// <summary>
		/// Asks for navigation to the reporting screen's import part for the currently selected
		/// company. WithoutRefresh is false, so a refresh is requested.
		/// </summary>
		private void HandleGoBack()
		{
		    _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(new NavigateToReportingRequestedArgs()
                {
                    State = ReportingPartsNames.Import,
                    Company = _appState.CurrentSelectedCompany,
                    WithoutRefresh = false
                });
		}

        /// <summary>
        /// Disabled when no row is given or when the row disallows removal, for example after
        /// DocumentChangedHandler marks it as sent.
        /// </summary>
        private bool CanHandleRemoveDocument(ImportReportViewUtility.IDocImportInfoAdapter arg)
        {
            return arg != null && arg.CanRemove;
        }

		private void HandleRemoveDocument(ImportReportViewUtility.IDocImportInfoAdapter adapter)
		{
		    // Removal happens only from the OK command of the confirmation.
		    RemoveDocumentUserRequest.Raise(LANBEREL.Resources.Common.Text.VerifyDelete, CommandInfo.GetInfo(CommandWithName.OK, () => RemoveImportedDocument(adapter)));
		}

        /// <summary>
        /// Runs the remove activity, if the row has one, synchronously with a background progress
        /// report. Counters are then recalculated and the row is dropped from the list. The row is
        /// dropped even when there is no remove activity.
        /// </summary>
        private void RemoveImportedDocument(ImportReportViewUtility.IDocImportInfoAdapter adapter)
        {
            adapter.RemoveActivity.IfNotNullExecute(x =>
            {
                x.Run(new ProgressReportBackground());
            });

            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            ReportsToImport = ReportsToImport.Except(adapter,false).ToList();
        }

		private bool CanHandleViewDocument(ImportReportViewUtility.IDocImportInfoAdapter arg)
		{
		    return true;
		}

		/// <summary>
		/// Shared by view and edit; isView picks the mode. Rows without a ViewActivity are ignored.
		/// The document counts as invalid only when validity is known and false. An unchecked
		/// document (null) opens without check results.
		/// </summary>
		private void OpenDocument(ImportReportViewUtility.IDocImportInfoAdapter adapter, bool isView)
		{
		    var _viewActivity = adapter.With(a => a.ViewActivity);
            if (_viewActivity.IsNotNull())
            {
                bool _isDocumentNotValid = adapter.IsDocumentValid.HasValue && (!adapter.IsDocumentValid.Value);
                // Gives the activity a way to open its own view in a new modal host. Unlike the
                // check activity's callback, this one is not marshalled through
                // UIThreadDispatcher.
                _viewActivity.SetOpenModalAction(
                    _viewName =>
                    {
                        var _newContent = _hostFactory.CreateHost();
                        DialogRequest.Raise(_newContent);
                        _regionManager.RequestNavigate(_newContent.RegionName, _viewName);
                    });
                _viewActivity.SetOpenModalAction(isView);
                _viewActivity.SetShowCheckResultsTo(_isDocumentNotValid);
                // Runs synchronously. An error is therefore known right after this call, and its
                // exception message is shown.
                _viewActivity.Run(new ProgressReportBackground());
                if (_viewActivity.HasError)
                {
                    ErrorDialog.Raise(_viewActivity.ViewException.Message);
                }
            }
		}

        private void HandlerViewDocument(ImportReportViewUtility.IDocImportInfoAdapter adapter)
        {
            OpenDocument(adapter, true);
        }

        private void HandleEditDocument(ImportReportViewUtility.IDocImportInfoAdapter adapter)
        {
            OpenDocument(adapter, false);
        }
        
        /// <summary>
        /// Each time command availability is evaluated, this also raises PropertyChanged for
        /// CheckText. That keeps the label in step with checkbox changes that do not pass through
        /// ReportsToImport's setter. The command is disabled for a null or empty list.
        /// </summary>
        private bool CanHandleChangeCheck()
        {
            RaisePropertyChanged(() => CheckText);
            return ReportsToImport.IsNotNull() && ReportsToImport.Count()>0;
        }

        /// <summary>
        /// Toggles all rows to a single state. If any row is checked, all rows become unchecked;
        /// otherwise all become checked. For example, with 3 rows and 1 checked, all 3 end
        /// unchecked. The list is reassigned so that bindings refresh.
        /// </summary>
        private void HandleChangeCheck()
        {
            bool checkState = ReportsToImport.Any(r => r.IsChecked);
            ReportsToImport = ReportsToImport.Select(r =>
            {
                r.IsChecked = !checkState;
                return r;
            }).ToList();
        }

        /// <summary>
        /// Enabled as long as at least one checked row can be removed, even if other checked rows
        /// cannot.
        /// </summary>
        private bool CanHandleRemoveCheckedDocuments()
        {
            return ReportsToImport.Any(r => r.IsChecked && r.CanRemove);
        }

        private void HandleRemoveCheckedDocuments()
        {
            // Deferred queries over the list instance current at this moment. They are evaluated
            // again when OK is pressed. RemoveImportedDocument assigns a new list, but that does
            // not disturb the enumeration of this older one.
            var selected = ReportsToImport.Where(r => r.IsChecked);
            var reportCanNotRemove = selected.Where(r => !r.CanRemove);
            // If every checked row can be removed, the plain delete prompt is used. Otherwise a
            // message says some rows will be skipped, and only the removable ones are removed.
            if (reportCanNotRemove.Count() == 0)
            {
                RemoveDocumentsUserRequest.Raise(LANBEREL.Resources.Common.Text.VerifyDelete,
                    CommandInfo.GetInfo(CommandWithName.OK, () =>
                    {
                        foreach (var adapter in selected)
                        {
                            RemoveImportedDocument(adapter);
                        }
                        // RemoveImportedDocument already publishes this event for each row; it is
                        // published once more after the loop.
                        _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                    }));
            }
            else
            {
                RemoveDocumentsUserRequest.Raise(LANBEREL.Resources.Infrastructure.Text.ImportDeleteFilteredMsg,
                    CommandInfo.GetInfo(CommandWithName.OK, () =>
                    {
                        foreach (var adapter in selected.Except(reportCanNotRemove))
                        {
                            RemoveImportedDocument(adapter);
                        }
                        _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                    }));
            }
        }

        /// <summary>
        /// Enabled when at least one row is checked.
        /// </summary>
        private bool CanHandleCheckDocuments()
        {
            return ReportsToImport.Count(r => r.IsChecked) > 0;
        }

        /// <summary>
        /// Pairs each row's configured check activity with an action that copies the activity's
        /// validity result back to the row, but only when that result has a value. Rows without a
        /// check activity are skipped. The progress host is opened even if no activity was
        /// collected.
        /// </summary>
        private void HandleCheckDocuments(List<ImportReportViewUtility.IDocImportInfoAdapter> adapters, bool isShowCheckResults)
        {
            var _activitiesToRun = new Dictionary<IActivity, Action>();

            foreach (var docAdapter in adapters)
            {
                var checkActivity = GetCheckActivity(docAdapter, isShowCheckResults);
                if (checkActivity != null)
                {
                    _activitiesToRun.Add(checkActivity, () =>
                    {
                        if (checkActivity.IsDocumentValid.HasValue)
                        {
                            docAdapter.IsDocumentValid = checkActivity.IsDocumentValid.Value;
                        }
                    });
                }
            }
            BaseCanCloseContent newContent = _hostFactory.CreateHost();
            DialogRequest.Raise(newContent);
            _regionManager.RequestNavigate(newContent.RegionName, CommonViewNames.ProgressReportView);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Проверка документов", "Проверка документов завершена."
                        , _activitiesToRun));
        }

        private bool CanHandleCheckDocument(ImportReportViewUtility.IDocImportInfoAdapter arg)
        {
            return true;
        }

        /// <summary>
        /// Wires the row's check activity to this view model's dialogs and panels, and returns it.
        /// Returns null when the row has no check activity. The two extra interfaces are optional;
        /// each adds its callback only when the activity implements it.
        /// </summary>
        private IDocumentCheckActivity GetCheckActivity(ImportReportViewUtility.IDocImportInfoAdapter adapter, bool isShowResults)
        {
            var checkActivity = adapter.CheckActivity;
            if (checkActivity.IsNotNull())
            {
                checkActivity.SetShowCheckResultsTo(isShowResults);
                checkActivity.SetShowModalAction(
                    viewName => UIThreadDispatcher.Instance.Invoke(() =>
                    {
                        var _newContent = _hostFactory.CreateHost();
                        DialogRequest.Raise(_newContent);
                        _regionManager.RequestNavigate(_newContent.RegionName, viewName);
                    }, DispatcherPriority.Normal)
                );
                // This message callback calls InfoDialog directly, without going through
                // UIThreadDispatcher.
                checkActivity.SetUserDialogRequest(message => InfoDialog.Raise(message));

                // Same blocking pattern as the import's confirm: true only on OK; Cancel or Close
                // leave it false.
                if (checkActivity is IWithConfirm)
                {
                    ((IWithConfirm)checkActivity).SetShowConfirmAction((text) =>
                    {
                        bool _answer = false;
                        AutoResetEvent _waiter = new AutoResetEvent(false);
                        UIThreadDispatcher.Instance.Invoke(() =>
                        {
                            ConfirmDialog.Raise(text
                                , CommandInfo.GetInfo(CommandWithName.OK, () =>
                                    {
                                        _answer = true;
                                        _waiter.Set();
                                    }),
                                    CommandInfo.GetInfo(CommandWithName.Cancel, () => _waiter.Set()),
                                    CommandInfo.GetInfo(CommandWithName.Close, () => _waiter.Set()));

                        }, DispatcherPriority.Normal);
                        _waiter.WaitOne();
                        return _answer;
                    });
                }

                // Embedded results replace whatever the checks panel shows, so only the latest
                // message stays visible.
                if (checkActivity is IDocumentCheckDisplayEmbeddedActivity)
                {
                    (checkActivity as IDocumentCheckDisplayEmbeddedActivity).SetShowInPanelAction(
                            msg =>
                            {
                                _regionManager.ClearRegionSafely(RegionsNames.IMPORT_CHECKS_REGION);
                                _regionManager.AddToRegion(RegionsNames.IMPORT_CHECKS_REGION, msg);
                            });
                }
            }
            return checkActivity;
        }

        /// <summary>
        /// Enabled when at least one checked row can be sent.
        /// </summary>
        private bool CanHandleSendDocuments()
        {
            return ReportsToImport.Any(r => r.IsChecked && r.CanSend);
        }

        /// <summary>
        /// Asks for confirmation only when some, but not all, of the checked rows cannot be sent.
        /// For example, with 5 checked and 2 unsendable, the user confirms and 3 are sent.
        /// Otherwise all checked rows go straight to Send.
        /// </summary>
        private void HandleSendDocuments()
        {
            var selectedReports = ReportsToImport.Where(r => r.IsChecked);
            var reportCanNotSend = selectedReports.Where(r => !r.CanSend);
            // Both queries are deferred, so each Count() enumerates ReportsToImport again.
            if (reportCanNotSend.Count() > 0 && selectedReports.Count() != reportCanNotSend.Count())
            {
                ConfirmDialog.Raise(LANBEREL.Resources.Infrastructure.Text.ImportSendFilteredMsg,
                    CommandInfo.GetInfo(CommandWithName.OK, () => Send(selectedReports.Except(reportCanNotSend))));
            }
            else
            {
                Send(selectedReports);
            }
        }

        /// <summary>
        /// Collects the send activity of each given row, skipping rows that have none. Follow-up
        /// work waits until the progress view is closed.
        /// </summary>
        private void Send(IEnumerable<ImportReportViewUtility.IDocImportInfoAdapter> selectedReports)
        {
            var _activitiesToRun = new Dictionary<IActivity, Action>();
            foreach (var adapter in selectedReports)
            {
                var docActivity = adapter.SendActivity;
                if (docActivity.IsNotNull())
                {
                    _activitiesToRun.Add(docActivity, () => { return; });
                }
            }
            BaseCanCloseContent newContent = _hostFactory.CreateHost();
            DialogRequest.Raise(newContent);
            _regionManager.RequestNavigate(newContent.RegionName, CommonViewNames.ProgressReportView);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Отправка документов", "Документы успешно отправлены"
                    , _activitiesToRun)
            { 
                AfterProgressViewClosed = () => 
                    {
                        // Rows that reported a correct send are collected before each row is
                        // refreshed. Only those rows are then removed from the list; the others
                        // stay for another try.
                        var _reportsPerfectlySended = selectedReports.Where(e => e.SendActivity.IsDocumentSendCorrect).ToList();
                        foreach (var report in selectedReports)
                        {
                            report.RefreshAdapter();
                        }

                        ReportsToImport = ReportsToImport.Except(_reportsPerfectlySended).ToList();
                        RaisePropertyChanged(() => ReportsToImport);
                    }
            }
            );
        }
        #endregion
        #region Events

        /// <summary>
        /// These handlers run for every matching event published through the shared aggregator,
        /// including events this view model publishes itself.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<DocumentImportSuccessEvent>().Subscribe(HandleDocumentImportSuccessEvent);
            _eventAggregator.GetEvent<GoBackEvent>().Subscribe(GoBackHandle);
            _eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(DocumentChangedHandler);
            
            _eventAggregator.GetEvent<GroupImportSuccessEvent>().Subscribe(HandleGroupImportSuccessEvent);
        }

        private void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<DocumentImportSuccessEvent>().Unsubscribe(HandleDocumentImportSuccessEvent);
            _eventAggregator.GetEvent<GoBackEvent>().Unsubscribe(GoBackHandle);
            _eventAggregator.GetEvent<DocumentChangedEvent>().Unsubscribe(DocumentChangedHandler);
            _eventAggregator.GetEvent<GroupImportSuccessEvent>().Unsubscribe(HandleGroupImportSuccessEvent);
        }

        private void GoBackHandle(GoBackEventArgs arg)
        {
            _goBack = arg.GoBack;
        }

        /// <summary>
        /// Turns a single imported document into a row that is checked by default, keeping the
        /// validity reported by the import. The combined sequence is assigned through the setter.
        /// </summary>
        private void HandleDocumentImportSuccessEvent(DocumentImportSuccessEvent arg)
        {
            var adapter = new ImportReportViewUtility.DocImportInfoAdapter(arg.ImportedDocInfo);
            adapter.IsDocumentValid = arg.IsDocumentValid;
            adapter.IsChecked = true;
            ReportsToImport = ReportsToImport.Union(adapter);
        }

        /// <summary>
        /// Updates rows in response to document edits and removals elsewhere. Rows are matched by
        /// parsing the event's identifier strings into Guids; new Guid throws if a string is not in
        /// Guid format. A change with an unknown identifier leaves the list untouched, but
        /// PropertyChanged is still raised once at the end.
        /// </summary>
        private void DocumentChangedHandler(DocumentChangedEventArg arg)
        {
            if (arg.IsNotNull())
            {
                if (arg.DocumentInfo.IsNotNull())
                {
                    var docIdentifier = new Guid(arg.DocumentInfo.DocumentIdentifier);
                    var report = _reportsToImport.FirstOrDefault(r => r.DocumentIdentifier == docIdentifier);
                    if (report.IsNotNull())
                    {
                        report.RefreshAdapter();
                        // A document marked as sent can no longer be sent or removed. If the flag
                        // is false, both actions are enabled again; if it is absent, they are left
                        // as they were.
                        if (arg.IsSended.HasValue)
                        {
                            report.CanSend = !arg.IsSended.Value;
                            report.CanRemove = !arg.IsSended.Value;
                        }
                    }
                }
                if (arg.RemovedDocumentIdentifier.IsNotNull())
                {
                    var docIdentifier = new Guid(arg.RemovedDocumentIdentifier);
                    var report = _reportsToImport.FirstOrDefault(a => a.DocumentIdentifier == docIdentifier);
                    if (report.IsNotNull())
                    {
                        _reportsToImport = _reportsToImport.Except(report, false);
                    }
                }
                RaisePropertyChanged(() => ReportsToImport);
            }
        }

        /// <summary>
        /// Builds a group-import row from the event's fields and activities, including the callback
        /// for updating its group activities. Like single imports, the row starts checked and is
        /// added through the setter.
        /// </summary>
        private void HandleGroupImportSuccessEvent(GroupImportSuccessEventArgs e)
        {
            var adapter = new ImportReportViewUtility.GroupImportInfoAdapter(e.DocumentIdentifier,
                                                                            e.DocumentName,
                                                                            e.Module,
                                                                            e.CompanyName,
                                                                            e.RemoveActivity,
                                                                            e.CheckActivity,
                                                                            e.ViewActivity,
                                                                            e.SendActivity,
                                                                            e.UpdateGroupImportActivities);
            adapter.IsChecked = true;
            adapter.IsDocumentValid = e.IsDocumentValid;
            ReportsToImport = ReportsToImport.Union(adapter);
        }

        #endregion

        #endregion
    }
}
