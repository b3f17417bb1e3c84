/*
 * Presents a paged list of documents for the connection chosen in a filter event, and lets the
 * user check, edit, send or remove them. Filter events from the event aggregator set the
 * connection and the query. UpdateDocumentsPerPage then loads one page on a background task inside
 * a new unit-of-work scope and swaps it into the list. Sending and removing build dictionaries of
 * activities, open a progress view inside a host dialog and publish the activities for execution;
 * when that view closes, the list and tree counters are refreshed. The cached filter argument and
 * the last query are the shared state that every reload reuses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Edo.DAL.Specifications;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module.Enums;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.UnitOfWork;
using System.Threading.Tasks;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Edo.Module.Views
{
	public sealed class EdoDirtyDocumentsViewModel : WithCommandsViewModel, IEdoDirtyDocumentsViewModel
	{
		/// <summary>
		/// Built once per instance from the descriptions of the two navigation tree nodes joined
		/// with a slash; OnfilterChanged prefixes it with the company title to form the displayed
		/// path.
		/// </summary>
		readonly string RelativeNavigationPath = string.Format("{0}/{1}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.AllNodes), EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.DirtyNode));

		List<IDirtyAdapter> _documents;
		bool _isBusy;
		int _currentPageNumber;
		int _totalItemsCount;
		int _itemsPerPage;
		/// <summary>
		/// Nullable, so reloads are skipped until a filter event has supplied a query; because it
		/// is a struct, each reload works on a copy of it.
		/// </summary>
		EdoDocumentQueryParam? _lastDocumentsQuery;
		IConnection _connection;
		IEdoUoWService _uowService;
		IEdoDalFacade _dalFacade;
		IEventAggregator _eventAggregator;
		/// <summary>
		/// The last filter argument received, which removal callbacks replay to reload the list for
		/// the same connection.
		/// </summary>
		EdoDirtyFilterChangedArg _cacheDirtyFilter;
		IExecutionRightsWrapper _executionWrapper;
		IExecutionRightsSet _executionRightsSet;
		IHostContentFactory _hostFactory;
		IRegionManager _regionManager;
		IEdoSettingsService _settings;
		ISpecificationsSets _specificationsSets;
		IErrorsHandlerService _errorsHandlerService;
		IEdoActivitiesSet _edoActivities;
		/// <summary>
		/// Shared toggle for the check-all command; it flips on each invocation regardless of how
		/// individual items are checked.
		/// </summary>
		bool _stateSelection;
		public EdoDirtyDocumentsViewModel(IEdoUoWService uowService, IEdoDalFacade dalfacade
			, IEventAggregator eventAggregator, IHostContentFactory hostFactory, IRegionManager regionManager, IEdoSettingsService settings
			, IErrorsHandlerService errorsHandlerService, IEdoActivitiesSet edoActivities, IExecutionRightsWrapper executionWrapper, IExecutionRightsSet executionRightsSet)
		{
			_uowService = uowService;
			_dalFacade = dalfacade;
			_eventAggregator = eventAggregator;
			_hostFactory = hostFactory;
			_regionManager = regionManager;
			_settings = settings;
			// Specifications are read from the facade here, so dalfacade is dereferenced in the
			// constructor.
			_specificationsSets = dalfacade.Specifications;
			_errorsHandlerService = errorsHandlerService;
			_executionWrapper = executionWrapper;
			_edoActivities = edoActivities;
			_executionRightsSet = executionRightsSet;

			DialogRequest = new CanCloseUserDialogRequestt();
			ConfirmDialog = new UserDialogRequest();
			ErrorDialog = new UserDialogRequest();

			_documents = new List<IDirtyAdapter>();

			// Commands and subscriptions are set up last, after every dependency and dialog
			// request they use is assigned.
			ConfigureCommands();
			SubscribeEvents();
		}

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<EdoDirtyDocumentsFilterChangedEvent>().Subscribe(OnfilterChanged);
			_eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(HandleDocumentChanged);
		}

		/// <summary>
		/// Any document change reloads the current page and recounts the total, ignoring the event
		/// argument.
		/// </summary>
		private void HandleDocumentChanged(DocumentChangedEventArg arg)
		{
			UpdateDocumentsPerPage(true);
		}

		/// <summary>
		/// Запрос о том стоит-ли выполнить действия
		/// </summary>
		public UserDialogRequest ConfirmDialog
		{
			get;
			private set;
		}

		public bool StateSelection
		{
			get { return _stateSelection; }
			set
			{
				_stateSelection = value;
				RaisePropertyChanged(() => StateSelection);
			}
		}

		/// <summary>
		/// Returning true keeps this view model alive in its region; with the navigation members
		/// below, every navigation is accepted and this same instance is reused as the target.
		/// </summary>
		public bool KeepAlive
		{
			get { return true; }
		}

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			continuationCallback(true);
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		public CanCloseUserDialogRequestt DialogRequest
		{
			get;
			private set;
		}

		public UserDialogRequest ErrorDialog
		{
			get;
			private set;
		}

		/// <summary>
		/// Yields the loaded page newest first on every enumeration; while a load is running
		/// _documents is null, so bindings see an empty sequence.
		/// </summary>
		public IEnumerable<IDirtyAdapter> Documents
		{
			get
			{
				if (_documents.IsNotNull())
				{
					foreach (var dirt in _documents.OrderByDescending(m => m.Dirty.CreationDate))
						yield return dirt;
				}
			}
		}

		public IEnumerable PageDocuments
		{
			get; set;
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			private set { _isBusy = value; RaisePropertyChanged(() => IsBusy); }
		}

		public string Caption
		{
			get
			{
				// Before the first filter event there is no connection, so the caption is empty.
				if (_connection.IsNotNull())
				{
					return _connection.Company.TitleWithComment ?? "";
				}

				return "";
			}
		}

		public int CurrentPageNumber
		{
			get { return _currentPageNumber; }
			set
			{
				// Changing the page reloads without recounting, since the filter and therefore the
				// total are unchanged; setting the same number does nothing.
				if (_currentPageNumber != value)
				{
					_currentPageNumber = value;
					UpdateDocumentsPerPage(false);
				}
			}
		}

		public int TotalItemsCount
		{
			get { return _totalItemsCount; }
			set
			{
				_totalItemsCount = value;
				RaisePropertyChanged(() => TotalItemsCount);
			}
		}

		public int ItemsPerPage
		{
			get { return _itemsPerPage; }
			set
			{
				_itemsPerPage = value;
				RaisePropertyChanged(() => ItemsPerPage);
			}
		}

		private NavigationPathInfo _navigationPathInfo;
		public NavigationPathInfo NavigationPathInfo
		{
			get { return _navigationPathInfo; }
			private set
			{
				_navigationPathInfo = value;
				RaisePropertyChanged(() => NavigationPathInfo);
			}
		}

		private void ConfigureCommands()
		{
			_commands["CheckUncheckCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CheckUncheckHandler));

			// Remove and send commands are enabled only with a connection whose company is not
			// archived; the bulk commands also need at least one checked document.
			_commands["RemoveDocument"] = new DelegateCommand<IDirtyAdapter>(RemoveHandler, x => _connection != null && !_connection.Company.IsArchive);

			_commands["EditDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(EditHandler);

			_commands["SendDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(d => SendDocument(d.Dirty), x => _connection != null && !_connection.Company.IsArchive);

			_commands["SendCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SendAllCheckedDocuments, () => _connection != null && !_connection.Company.IsArchive && Documents.Any(d => d.IsChecked)));

			_commands["RemoveCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleRemoveCommand, () => _connection != null && !_connection.Company.IsArchive && Documents.Any(d => d.IsChecked)));
		}
	

		/// <summary>
		/// переключает состояние блока на противоположное.
		/// </summary>
		private void CheckUncheckHandler()
		{
			// Checks or unchecks only the documents of the currently loaded page, then notifies so
			// the view re-reads Documents.
			StateSelection = !StateSelection;

			foreach(IDirtyAdapter doc in Documents)
			{
				doc.IsChecked = StateSelection;
			}

			RaisePropertyChanged(() => Documents);
		}

		private void RemoveHandler(IDirtyAdapter adapter)
		{
			// On confirmation, a single removal activity is created for this document, with
			// UpdateAction attached as its action.
			ConfirmDialog.Raise(adapter, CommandInfo.GetInfo<IDirtyAdapter>("utility:OKCommand", x =>
			{
				var activities = new Dictionary<IActivity, Action>();
				var activity = _edoActivities.GetRemoveDocumentsActivity(adapter.Dirty, _connection);
				activities.Add(activity, () => UpdateAction());
				RunRemoveActivities(activities);
			}));
		}

		private void RunRemoveActivities(Dictionary<IActivity, Action> activities)
		{
			// The host is created and raised as a dialog, and the progress view is navigated into
			// its region, before the activities are published.
			var hostContent = _hostFactory.CreateHost();
			DialogRequest.Raise(hostContent);
			_regionManager.RequestNavigate(hostContent.RegionName, CommonViewNames.ProgressReportView);
			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Удаление сообщений", "Удаление завершено", activities)
			{
				AfterProgressViewClosed = () =>
				{
					// After the progress view closes, tree counters are recalculated and the list
					// is reloaded by replaying the cached filter.
					_eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection);
					OnfilterChanged(_cacheDirtyFilter);
				}
			});
		}

		private void UpdateAction()
		{
			// Publishes a status change with no argument, then reloads through the cached filter
			// as a filter event would.
			_eventAggregator.GetEvent<ChangeDocumentStatusEvent>().Publish(null);
			OnfilterChanged(_cacheDirtyFilter);
		}

		private void EditHandler(IDirtyAdapter arg)
		{
			// Navigation to the send-message view is requested first; then the document is
			// published for editing, and a company change with null is published.
			_regionManager.RequestNavigate("edo:ContentPanelRegion", Constants.ViewNames.SendMessageView);
			_eventAggregator.GetEvent<ViewMessageEvent>().Publish(new ViewMessageEvent() { ViewMode = LANBEREL.FormInfrastructure.ViewMode.Edit, Document = arg.Dirty });
			_eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
		}

		private void SendDocument(IDocument document)
		{
			HandleSendCheckDocument(new List<IDocument> { document });
		}

		private void SendAllCheckedDocuments()
		{
			// The selection is a deferred query, so the checked documents are read when the send
			// body enumerates it, not at click time.
			HandleSendCheckDocument(Documents
				.Where(d => d.IsChecked)
				.Select(d => d.Dirty));

		}

		private void HandleSendCheckDocument(IEnumerable<IDocument> documents)
		{

			// The checker raises ErrorDialog with its message; it is attached through IfRight, and
			// the whole body is handed to the execution wrapper and started.
			var connectionChecker = _executionRightsSet.ConnectionModeIsFull(_connection, message => ErrorDialog.Raise(message));

			_executionWrapper.Execute(() =>
									  {
										  var hostContent = _hostFactory.CreateHost();
										  DialogRequest.Raise(hostContent);
										  _regionManager.RequestNavigate(hostContent.RegionName, CommonViewNames.ProgressReportView);

										  var activities = new Dictionary<IActivity, Action>();
										  // One group-exchange activity per document, each with an
										  // empty follow-up action; with no documents, only the
										  // mail activity is published.
										  foreach (var document in documents)
										  {
											  var activity = _edoActivities.GetCreateGroupEchangeActivity(document);
											  activities.Add(activity, () => { });
										  }

										  // The mail activity is added last, exchanging in both
										  // directions on the user's initiative.
										  var activityMail = _edoActivities.GetMailActivityBy(_connection, MailExchangeMode.Both, MailExchangeInitiator.User);
										  activities.Add(activityMail, () => { });

										  var eventArg = new ActivityRunReportingEventArg("Отправка документов", "Отправка документов прошла успешно", activities)
										  {
											  AfterProgressViewClosed = () =>
											  {
												  // When the progress view closes, the page is
												  // reloaded with a recount and tree counters are
												  // recalculated.
												  UpdateDocumentsPerPage(true);
												  _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connection);
											  }
										  };
										  _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArg);
									  })
								.IfRight(connectionChecker)
								.Start();
		}

		private void HandleRemoveCommand()
		{
			// Checked items are copied to a list now, so later checkbox changes do not alter what
			// the confirmation removes.
			var listDocAdapter = Documents.Where(d => d.IsChecked).ToList();
			try
			{
				ConfirmDialog.Raise(listDocAdapter, CommandInfo.GetInfo<List<IDirtyAdapter>>("utility:OKCommand", x =>
				{
					var activities = new Dictionary<IActivity, Action>();
					foreach (var docAdapter in listDocAdapter)
					{
						// Every activity carries UpdateAction as its action, in addition to the
						// reload after the progress view closes.
						var activity = _edoActivities.GetRemoveDocumentsActivity(docAdapter.Dirty, _connection);         
						activities.Add(activity, () => UpdateAction());
					}
					RunRemoveActivities(activities);
				}));
			}
			catch (Exception)
			{
			}
		}

		private void OnfilterChanged(EdoDirtyFilterChangedArg arg)
		{
            // The argument is cached first so that later reloads and removals reuse the same
            // connection and query.
            _cacheDirtyFilter = arg;
			_connection = arg.Connection;
			NavigationPathInfo = new NavigationPathInfo(string.Format("{0}/{1}", _connection.Company.TitleWithComment, RelativeNavigationPath));
			// A filter without a query only changes the connection and path; the previous query
			// and page stay in place.
			if (arg.QueryFilter.HasValue)
			{
				_lastDocumentsQuery = arg.QueryFilter;
				UpdateDocumentsPerPage(true);
			}
			RaisePropertyChanged(() => Caption);
		}

		/// <param name="recalcItemsCount">
		/// Необходимость перерасчета количества элементов.
		/// true - рассчитывать количество элементов принудительно, так как параметр фильтрации изменился.
		/// false - виден статус полей, которые уже относятся к данному типу отображения.
		/// </param>
		private void UpdateDocumentsPerPage(bool recalcItemsCount)
		{
			// Nothing is loaded until a filter event has supplied a query.
			if (!_lastDocumentsQuery.HasValue)
				return;

			// Clearing the list and setting IsBusy before the task starts lets the view show an
			// empty, busy state during the load.
			_documents = null;
			RaisePropertyChanged(() => Documents);
			IsBusy = true;
			Task.Factory.StartNew(_errorsHandlerService.CreateFunction(this, "UpdateDocumentsPerPage", "Start Task", () => new List<IDirtyAdapter>(), () =>
			{
				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
				{
					var dirtDocRepository = _dalFacade.Repositories.DocumentRepository;
					// Value returns a copy of the struct, so the paging changes below never alter
					// the stored query.
					var query = _lastDocumentsQuery.Value;
					// For a recount the paging limits are cleared, so QueryCount covers every
					// matching document, not just one page.
					if (recalcItemsCount)
					{
						query.TakeCount = null;
						query.SkipCount = null;
						TotalItemsCount = (int) dirtDocRepository.QueryCount(query);
					}
					query.OrderByCreationDate = LANBEREL.Repository.Enums.OrderBy.Desc;
					query.TakeCount = ItemsPerPage;
					// Pages are numbered from 1: page 3 with 20 items per page skips 40 and takes
					// 20.
					query.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;
					return dirtDocRepository.Query(query).Select(e => Map(e)).ToList();
				}
			})).ContinueWith(t =>
			{
				// A failed load yields an empty list from the error handler, so IsBusy is still
				// reset. This continuation runs on a task thread, not the UI thread.
				_documents = new List<IDirtyAdapter>(t.Result);
				RaisePropertyChanged(() => Documents);
				RaisePropertyChanged(() => TotalItemsCount);
				IsBusy = false;
			});
		}

		private IDirtyAdapter Map(IDocument doc)
		{
			// The adapter wraps the document together with its type's friendly name and creation
			// date.
			var viewType = doc.Type.FriendlyName();
			var creationDate = doc.CreationDate;
			return new DirtyAdapter(doc, viewType, creationDate);
		}
	}
}
