/*
 * Shows one page of the documents matched by the latest filter event and runs view, edit, check,
 * send, remove and export actions on them. A filter event sets the connection and query;
 * UpdateDocumentsPerPage then counts and loads a page on a background task, maps each document to
 * an adapter and fills Documents on the UI thread. Changing the page reloads the list through the
 * same path. Bulk commands act on the checked rows, or on the whole query minus unchecked rows
 * when all-pages mode is on. They reload the documents, build activities, open a progress host and
 * publish them, and refresh the list when the work ends or the progress view closes.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Tax.FormInfrastructure;
using LANBEREL.Tax.Module.Enums;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Infrastructure.Interface.Entities;
using System.Windows;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Repository.DAL.Entities;
using System.Collections;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.Module.Views
{
	/// <summary>
	/// Commands are stored by name in the inherited _commands table; the navigation members keep
	/// one live instance that is reused for every navigation.
	/// </summary>
	internal sealed class TaxDirtyDocumentsViewModel : WithCommandsViewModel, ITaxDirtyDocumentsViewModel
	{
		#region Properties
		/// <summary>
		/// Raised only by ShowConfirmAction, when a check activity asks a yes/no question.
		/// </summary>
		public UserDialogRequest ConfirmYesNoDialog { get; } = new UserDialogRequest();

		/// <summary>
		/// Raised by CheckUncheckHandler when the query holds more than one page: OK checks only
		/// the current page, Cancel switches to all-pages mode.
		/// </summary>
		public UserDialogRequest SelectionModeDialog { get; } = new UserDialogRequest();

		int _currentPageNumber;
		/// <summary>
		/// Page numbers start at 1, since the skip count is (page - 1) * ItemsPerPage. A different
		/// value reloads the page without recounting and keeps the current all-pages mode. The same
		/// value does nothing, and no change notification is raised here.
		/// </summary>
		public int CurrentPageNumber
		{
			get { return _currentPageNumber; }
			set
			{
				if (_currentPageNumber != value)
				{
					_currentPageNumber = value;
					UpdateDocumentsPerPage(false, _isAllPagesSelected);
				}
			}
		}

		int _totalItemsCount;
		/// <summary>
		/// Filled from the unpaged count in GetDirties, which may run on a background thread.
		/// CheckUncheckHandler compares it with ItemsPerPage.
		/// </summary>
		public int TotalItemsCount
		{
			get { return _totalItemsCount; }
			set
			{
				_totalItemsCount = value;
				RaisePropertyChanged(() => TotalItemsCount);
			}
		}

		/// <summary>
		/// Holds only the rows of the current page. It is cleared and filled through the dispatcher
		/// service.
		/// </summary>
		public ObservableCollection<IDirtyAdapter> Documents { get; } = new ObservableCollection<IDirtyAdapter>();

		int _itemsPerPage;
		/// <summary>
		/// Used both as the take count and in the skip computation; setting it does not reload the
		/// list.
		/// </summary>
		public int ItemsPerPage
		{
			get { return _itemsPerPage; }
			set
			{
				_itemsPerPage = value;
				RaisePropertyChanged(() => ItemsPerPage);
			}
		}
		#endregion

		bool _isBusy;

		/// <summary>
		/// When true, GetSelectedDirties runs the full query and drops the current page's unchecked
		/// rows, instead of using only the checked rows.
		/// </summary>
		bool _isAllPagesSelected;

		/// <summary>
		/// Number of the latest page load. Results of older loads are discarded.
		/// </summary>
		int _loadVersion;

		readonly ITaxUoWService _uowService;
		readonly ITaxDalFacade _dalFacade;
		readonly IFormSchemasFacade _formsFacade;
	
		readonly ITaxModuleEnvironment _environment;
		readonly IRegionManager _regionManager;
		readonly IHostContentFactory _hostFactory;
		readonly IEventAggregator _eventAggregator;
		readonly IDocumentRepository _docRepository;
		readonly IDocumentInfoFactory _documentInfoFactory;
		readonly ITaxTalmetraService _flcservice;
		readonly ICameralCheckService _cameralService;
		readonly IDocumentSaveService _saveService;
		readonly ITaxPrintFacade _printFacade;
		readonly ILoggerFacade _logger;
		readonly IErrorsHandlerService _errorsHandlerService;
		readonly ITaxActivitiesSet _taxActivities;
		readonly IDispatcherService _dispatcherService;
		readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
		readonly ITaxDocumentExporter _documentExporter;

		CheckDocumentState _checkState;
		/// <summary>
		/// Null until a filter event carries a query. Because it is a nullable value type,
		/// GetDirties changes paging and ordering on a copy, and the stored query keeps its own
		/// values.
		/// </summary>
		TaxDocumentQueryParam? _lastDocumentsQuery;
		/// <summary>
		/// Set by OnfilterChanged. Every command that changes data is disabled while it is null or
		/// its company is archived.
		/// </summary>
		IConnection _connection;

		/// <summary>
		/// The last filter argument. UpdateAction replays it after a single-document send.
		/// </summary>
		TaxDirtyFilterChangedArg _cacheDirtyFilter;
		NavigationPathInfo _navigationPathInfo;

		/// <summary>
		/// Built from the descriptions of two tree nodes. OnfilterChanged puts the company title in
		/// front of it.
		/// </summary>
		readonly string RelativeNavigationPath = string.Format("{0}/{1}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.DeclarationsRoot),
					EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.DirtyDocuments));

		/// <summary>
		/// Stores the services, creates the dialog requests, subscribes to the filter event and
		/// registers the commands. The list is still empty, so the header flag raised last reads
		/// false.
		/// </summary>
		public TaxDirtyDocumentsViewModel(
			ITaxUoWService uowService,
			ITaxDalFacade dalfacade,
			IFormSchemasFacade formsFacade,
			IEventAggregator eventAggregator,
			ITaxModuleEnvironment environment,
			IRegionManager regionManager,
			IHostContentFactory hostFactory,
			PrintDocuments.ITiffPrintService taxPrintService,
			ITaxTalmetraService talmetraService,
			ICameralCheckService cameralService,
			IDocumentSaveService documentSaveService,
			ITaxPrintFacade printFacade,
			ILoggerFacade logger,
			IDocumentInfoFactory documentInfoFactory,
			IErrorsHandlerService errorsHandlerService,
			ITaxActivitiesSet taxActivities,
			IDispatcherService dispatcherService,
			ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
			ITaxDocumentExporter documentExporter)
		{
			_hostFactory = hostFactory;
			_uowService = uowService;
			_dalFacade = dalfacade;
			_formsFacade = formsFacade;
			_environment = environment;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_printFacade = printFacade;
			_documentInfoFactory = documentInfoFactory;
			_docRepository = dalfacade.Repositories.DocumentRepository;
			_logger = logger;
			_errorsHandlerService = errorsHandlerService;
			_taxActivities = taxActivities;
			_dispatcherService = dispatcherService;
			_checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
			DialogRequest = new CanCloseUserDialogRequestt();

			_flcservice = talmetraService;
			_cameralService = cameralService;
			_saveService = documentSaveService;
			_documentExporter = documentExporter;
			InfoDialog = new UserDialogRequest();
			ErrorDialog = new UserDialogRequest();
			ConfirmDialog = new UserDialogRequest();
			ConfirmSendDialog = new UserDialogRequest();
			SubscribeEvents();
			ConfigureCommands();

			RaisePropertyChanged(() => IsAllDocsCurrentPageSelected);
		}

		void SubscribeEvents()
		{
			// This subscription is the only place that sets the connection and the query.
			_eventAggregator.GetEvent<TaxDirtyDocumentsFilterChangedEvent>().Subscribe(OnfilterChanged);
		}

		void ConfigureCommands()
		{
			// Row commands receive the clicked adapter as their parameter.
			_commands["ViewHandlerCommand"] = new DelegateCommand<IDirtyAdapter>(ViewHandler);

			_commands["CheckUncheckCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CheckUncheckHandler));

			_commands["RemoveDocument"] = new DelegateCommand<IDirtyAdapter>(RemoveHandler, x => _connection != null && !_connection.Company.IsArchive);

			_commands["EditDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(EditHandler);

			_commands["SendDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(SendHandler, x => _connection != null && !_connection.Company.IsArchive);

			_commands["ExportDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(ExportHandler);

			_commands["CheckDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(HandleViewWithCheck, x => _connection != null && !_connection.Company.IsArchive);

			// These three act on checked rows, but CanExecute looks only at the current page. In
			// all-pages mode at least one visible row must therefore stay checked.
			_commands["SendCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSendCheckDocument, () => _connection != null && !_connection.Company.IsArchive && Documents.Any(d => d.IsChecked)));

			_commands["RemoveCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleRemoveCommand, () => _connection != null && !_connection.Company.IsArchive && Documents.Any(d => d.IsChecked)));

			_commands["TalmetraCheckCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleTalmetraCheckCommand, () => _connection != null && !_connection.Company.IsArchive && Documents.Any(d => d.IsChecked)));
		}

		#region Documents
		/// <summary>
		/// Each call takes a new load number, clears the list and sets IsBusy, then queries on a
		/// background task. The continuation adds results only if no newer load has started.
		/// recalcItemsCount also reruns the unpaged count. isSelectAllDocument is stored as the
		/// all-pages mode and, once loading ends, checks every loaded row.
		/// </summary>
		void UpdateDocumentsPerPage(bool recalcItemsCount, bool isSelectAllDocument)
		{
			if (!_lastDocumentsQuery.HasValue)
			{
				return;
			}
			_isAllPagesSelected = isSelectAllDocument;

			// If loads 5 and 6 start quickly one after the other, load 5 finishes while the
			// counter already reads 6, so its rows are dropped.
			var loadVersion = Interlocked.Increment(ref _loadVersion);
			// Clearing first keeps rows from the previous page out of view while the query runs.
			_dispatcherService.ExecuteInUIThread(() => { Documents.Clear(); });
			RaisePropertyChanged(() => Documents);
			IsBusy = true;

			Task.Factory.StartNew(
					_errorsHandlerService.CreateFunction(
						this,
						"UpdateDocumentsPerPage",
						"Start Task",
						() =>
						{
							// With 20 per page on page 3, this takes 20 and skips 40.
							return GetDirties(recalcItemsCount, ItemsPerPage, (CurrentPageNumber - 1) * ItemsPerPage).Select(e => Map(e)).ToList();
						}
					)
				)
				.ContinueWith
				(
					t =>
					{
						// t.Result rethrows if the query task faulted, so the list stays empty and
						// the code below does not run; whether IsBusy is cleared then depends on
						// how the error handler wraps the function. A load overtaken by a newer one
						// adds nothing.
						if (loadVersion != Volatile.Read(ref _loadVersion)) return;
						_dispatcherService.ExecuteInUIThread(() =>
						{
							// Checked again here because a newer load may start between scheduling
							// this callback and running it.
							if (loadVersion == Volatile.Read(ref _loadVersion)) Documents.AddRange(new List<IDirtyAdapter>(t.Result));
						});
						RaisePropertyChanged(() => Documents);
						RaisePropertyChanged(() => TotalItemsCount);
						RaisePropertyChanged(() => IsAllDocsCurrentPageSelected);

						// Rows of a new page arrive as fresh adapters, so all-pages mode is shown
						// again by checking each of them.
						if (isSelectAllDocument)
						{
							SetDocumentsSelected(true);
						}

						IsBusy = false;
					}
				);
		}

		/// <summary>
		/// Queries inside a read-uncommitted scope. When asked, it first counts with paging
		/// cleared, then orders by creation date, newest first, and applies the given paging.
		/// GetSelectedDirties passes null for both, as the count branch does.
		/// </summary>
		IEnumerable<IDocument> GetDirties(bool recalcItemsCount, int? takeCount, int? skipCount)
		{
			using (_uowService.GetScope(IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.Current))
			{
				var repo = _dalFacade.Repositories.DocumentRepository;
				var query = _lastDocumentsQuery.Value;
				if (recalcItemsCount)
				{
					query.TakeCount = null;
					query.SkipCount = null;
					TotalItemsCount = (int)repo.QueryCount(query);
				}
				query.OrderByCreationDate = OrderBy.Desc;
				query.TakeCount = takeCount;
				query.SkipCount = skipCount;
				var includeDataToGetReports = _dalFacade.Includes.DocumentIncludes.IncludeRoute
					.With(_dalFacade.Includes.DocumentIncludes.IncludeTax.With(_dalFacade.Includes.DocumentIncludes.IncludeRoute));
				// The array is built inside the scope, so the documents are read before the scope
				// is disposed.
				var docs = repo.Query(query, includeDataToGetReports).ToArray();

				return docs;
			}
		}

		/// <summary>
		/// The row title is the tax name when a tax is loaded, otherwise the factory's name,
		/// followed by ": " and the theme when there is one. A tax "A" with theme "B" gives "A: B".
		/// The row can be checked only when a form schema exists for the document's Knd and Version
		/// and has a form resource.
		/// </summary>
		IDirtyAdapter Map(IDocument doc)
		{
			string docName = doc.Tax.IsNotNull() ? doc.Tax.Name : _documentInfoFactory.GetName(doc);

			if (!doc.Theme.IsNullEmpty())
				docName += string.Format(": {0}", doc.Theme);
			var schema = _formsFacade.GetFormInfo(doc.Knd, doc.Version);

			bool canCheck = schema.IsNotNull() && schema.FormResource.IsNotNull();

			return new DirtyAdapter(doc, docName, canCheck);
		}
		#endregion

		/// <summary>
		/// Expects arg.Connection to be set, since its company title is read at once. The page is
		/// reloaded, recounted and taken out of all-pages mode only when the argument carries a
		/// query. Otherwise the previous query and rows stay. The caption is refreshed either way.
		/// </summary>
		void OnfilterChanged(TaxDirtyFilterChangedArg arg)
		{
			_cacheDirtyFilter = arg;
			_connection = arg.Connection;
			NavigationPathInfo = new NavigationPathInfo(string.Format("{0}/{1}", _connection.Company.TitleWithComment, RelativeNavigationPath));

			if (arg.QueryFilter.HasValue)
			{
				_lastDocumentsQuery = arg.QueryFilter;
				UpdateDocumentsPerPage(true, false);
			}
			RaisePropertyChanged(() => Caption);
		}

		#region Commands

		#region Open Document

		/// <summary>
		/// Runs the check of a single row with results shown. First throws if the adapter is no
		/// longer in Documents. The document is reloaded with send data. When its content is empty,
		/// an error is shown and no activity runs.
		/// </summary>
		void HandleViewWithCheck(IDirtyAdapter adapter)
		{
			var adapterToCheck = Documents.First(d => d == adapter).Dirty;
			var commandsToRun = new Dictionary<IActivity, Action>();
			List<IDocument> docs = new List<IDocument>();

			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
			{
				var includeDataToGetReports = _dalFacade.Includes.DocumentIncludes.IncludeSendData;
				var doc = _dalFacade.Repositories.DocumentRepository.Reload(adapterToCheck, includeDataToGetReports);
				if (doc.Content.Length == 0)
				{
					ErrorDialog.Raise("У документа отсутствует содержимое");
					return;
				}
				docs.Add(doc);
				// The activity shows its results. If it supports them, it also gets the blocking
				// yes/no confirmation and the panel that shows embedded results.
				var checkActivity = _taxActivities.GetDocumentCheckActivity(doc);
				checkActivity.SetShowCheckResultsTo(true);
				var confirm = checkActivity as IWithConfirm;
				if (confirm.IsNotNull())
				{
					confirm.SetShowConfirmAction(ShowConfirmAction);
				}
				var embedded = checkActivity as IDocumentCheckDisplayEmbeddedActivity;
				if (embedded.IsNotNull())
				{
					embedded.SetShowInPanelAction(ShowInPanelAction);
				}

				// Each activity is a key with a no-op action, so the same activity instance cannot
				// be added twice.
				commandsToRun.Add(checkActivity, () => { });
				var eventArg = new ActivityRunReportingEventArg("Проверка документов", "Проверка документов завершена!", commandsToRun);
				// Runs once the user closes the progress view. It re-reads each checked document
				// in a committed scope, then rebuilds its row.
				eventArg.AfterProgressViewClosed = () =>
				{
					using (var scope2 = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
					{
						foreach (var doc2 in docs)
						{
							_dalFacade.Repositories.DocumentRepository.Refresh(doc2);
						}
						scope2.Commit();
					}

					foreach (var checkedDoc in docs)
					{
						int index = -1;
						// A document no longer in the list replaces no row. When ids match more
						// than once, the last match wins.
						for (int i = 0; i < Documents.Count(); i++)
						{
							if (Documents[i].Dirty.Identifier == checkedDoc.Identifier)
							{
								index = i;
							}
						}
						if (index < 0)
							continue;

						// index is declared inside the loop, so each queued callback keeps its own
						// row position.
						_dispatcherService.ExecuteInUIThread(() =>
						{
							Documents[index] = Map(checkedDoc);
							// The new row takes the check mark of the clicked adapter.
							Documents[index].IsChecked = adapter.IsChecked;
						});
					}
					RaisePropertyChanged(() => Documents);
				};
				// The host dialog is raised and the progress view is navigated into its region
				// before the activity event is published.
				var host = _hostFactory.CreateHost();
				DialogRequest.Raise(host);
				_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
				_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArg);
			}
		}

		/// <summary>
		/// Exports by identifier. A null result shows nothing; otherwise success shows an info
		/// dialog and failure shows the result's error text.
		/// </summary>
		void ExportHandler(IDirtyAdapter adapter)
		{
			var result = _documentExporter.Export(adapter.Dirty.Identifier);
			if (result.IsNotNull())
			{
				if (result.IsSuccess)
				{
					InfoDialog.Raise(Resources.Tax.Text.ExportSuccess);
				}
				else
				{
					ErrorDialog.Raise(result.ErrorDescription);
				}
			}
		}

		/// <summary>
		/// Reloads the document with tax, route and signatures, then builds its info without check
		/// results. The info calls openAction with a view name, which opens a new host dialog on
		/// that view. isView is true for viewing and false for editing.
		/// </summary>
		void OpenDocument(IDirtyAdapter adapter, bool isView)
		{
			var info = ReloadDocInfo(adapter, false);
			Action<string> openAction = viewName =>
			{
				var host = _hostFactory.CreateHost();
				DialogRequest.Raise(host);
				_regionManager.RequestNavigate(host.RegionName, viewName);
			};
			info.Open(openAction, isView, null);
		}

		#endregion

		#region HandleSendCheckedDocument

		/// <summary>
		/// Works on a long-running task because building send activities reloads every selected
		/// document and may wait on dialogs. When no activity results, nothing is shown. Otherwise
		/// the host opens on the UI thread and the event is published from this task.
		/// </summary>
		void HandleSendCheckDocument()
		{
			Task.Factory.StartNew(
				() =>
				{
					var commandsToRun = GetActivityToPerform(GetSelectedDirties());

					if (commandsToRun.Count() > 0)
					{
						_dispatcherService.ExecuteInUIThread(() =>
						{
							var host = _hostFactory.CreateHost();
							DialogRequest.Raise(host);
							_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

						});
						_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Отправка документов", "Отправка документов прошла успешно", commandsToRun));
						// Subscribed after publishing. RefreshOnFinished removes itself on the
						// first notification.
						_eventAggregator.GetEvent<ProgressReportWorkEvent>().Subscribe(RefreshOnFinished);
					}
				},
				TaskCreationOptions.LongRunning
			);
		}

		/// <summary>
		/// When work has stopped, it reloads the page with a recount, leaves all-pages mode and
		/// updates the tree. Any notification, true or false, publishes a status change and
		/// unsubscribes this handler.
		/// </summary>
		void RefreshOnFinished(bool isWork)
		{
			if (!isWork)
			{
				UpdateDocumentsPerPage(true, false);
				UpdateTree();
			}
			_eventAggregator.GetEvent<ChangeDocumentStatusEvent>().Publish(null);
			_eventAggregator.GetEvent<ProgressReportWorkEvent>().Unsubscribe(RefreshOnFinished);
		}

		#endregion

		/// <summary>
		/// The selection is taken before the confirmation dialog, so rows checked while it is open
		/// are not included. On OK, each document is reloaded with its route and gets its own
		/// remove activity.
		/// </summary>
		void HandleRemoveCommand()
		{
			var docs = GetSelectedDirties();
			ConfirmDialog.Raise(CommandInfo.GetInfo("utility:OKCommand",
				() =>
				{
					var commandsToRun = new Dictionary<IActivity, Action>();
					using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
					{
						foreach (var d in docs)
						{
							var doc = _dalFacade.Repositories.DocumentRepository.Reload(d, _dalFacade.Includes.DocumentIncludes.IncludeRoute);
							var removeActivity = _taxActivities.GetRemoveDocumentsActivity(doc, _connection, true);

							commandsToRun.Add(removeActivity, () => { });
						}
					}

					RunRemoveActivities(commandsToRun);
				}));
		}

		/// <summary>
		/// The progress host opens first, on the calling thread. The selected documents are then
		/// reloaded with send data and each gets a check activity without confirmation or panel
		/// callbacks.
		/// </summary>
		void HandleTalmetraCheckCommand()
		{
			var host = _hostFactory.CreateHost();
			DialogRequest.Raise(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

			var selectedDocs = GetSelectedDirties();
			var commandsToRun = new Dictionary<IActivity, Action>();
			List<IDocument> docs = new List<IDocument>();

			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
			{
				var includeDataToGetReports = _dalFacade.Includes.DocumentIncludes.IncludeSendData;
				var repo = _dalFacade.Repositories.DocumentRepository;
				foreach (var selectedDoc in selectedDocs)
				{
					var doc = repo.Reload(selectedDoc, includeDataToGetReports);
					docs.Add(doc);
					var docCheckActivity = _taxActivities.GetDocumentCheckActivity(doc);
					commandsToRun.Add(docCheckActivity, () => { });
				}
			}

			var eventArg = new ActivityRunReportingEventArg("Проверка документов", "Проверка документов завершена!", commandsToRun);
			eventArg.AfterProgressViewClosed = () =>
			{
				// Unlike the single-row check, which refreshes, this path saves each document in
				// one committed scope.
				using (var scope2 = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
				{
					foreach (var doc2 in docs)
					{
						_dalFacade.Repositories.DocumentRepository.Save(doc2);
					}
					scope2.Commit();
				}

				foreach (var doc in docs)
				{
					int index = -1;
					for (int i = 0; i < Documents.Count(); i++)
					{
						if (Documents[i].Dirty.Identifier == doc.Identifier)
						{
							index = i;
						}
					}
					if (index < 0)
						continue;

					_dispatcherService.ExecuteInUIThread(() =>
					{
						Documents[index] = Map(doc);
						// Rebuilt rows are always checked here, while the single-row check copies
						// the clicked row's mark.
						Documents[index].IsChecked = true;
					});
				}
				RaisePropertyChanged(() => Documents);
			};
			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArg);
		}

		/// <summary>
		/// When the page is not fully checked and the total exceeds one page, the user chooses the
		/// mode. For example, 45 documents with 20 per page show the dialog, while 15 check the
		/// page at once. A fully checked page is unchecked and all-pages mode is left.
		/// </summary>
		void CheckUncheckHandler()
		{
			if (!IsAllDocsCurrentPageSelected)
			{
				if (TotalItemsCount > ItemsPerPage)
					SelectionModeDialog.Raise(CommandInfo.GetInfo("utility:OKCommand",
						() =>
						{
							_isAllPagesSelected = false;
							SetDocumentsSelected(true);
						}), CommandInfo.GetInfo("utility:CancelCommand",
						() =>
						{
							_isAllPagesSelected = true;
							SetDocumentsSelected(true);
						}));
				else
				{
					_isAllPagesSelected = false;
					SetDocumentsSelected(true);
				}
			}
			else
			{
				_isAllPagesSelected = false;
				SetDocumentsSelected(false);
			}
		}

		/// <summary>
		/// The snapshot copy is walked. The header flag and Documents are raised again so bindings
		/// and command states re-read them.
		/// </summary>
		void SetDocumentsSelected(bool isSelected)
		{
			Documents.ToList().ForEach(e => e.IsChecked = isSelected);
			RaisePropertyChanged(() => IsAllDocsCurrentPageSelected);
			RaisePropertyChanged(() => Documents);
		}

		/// <summary>
		/// In all-pages mode, a query of 45 documents with 2 unchecked rows on the shown page
		/// returns 43. Those 43 are fresh query results, not the row instances.
		/// </summary>
		IEnumerable<IDocument> GetSelectedDirties()
		{
			if (!_isAllPagesSelected)
			{
				return Documents.Where(d => d.IsChecked).Select(d => d.Dirty).ToArray();
			}
			else
			{
				var notSelectedDirtyOnCurrentPage = Documents.Where(d => !d.IsChecked).Select(d => d.Dirty.Identifier).ToArray();
				return GetDirties(false, null, null).Where(d => !notSelectedDirtyOnCurrentPage.Contains(d.Identifier)).ToArray();
			}
		}

		/// <summary>
		/// On OK the document is reloaded with its route. Its row, if still listed, is rebuilt on
		/// the UI thread, and one remove activity is run.
		/// </summary>
		void RemoveHandler(IDirtyAdapter adapter)
		{
			ConfirmDialog.Raise(adapter, CommandInfo.GetInfo("utility:OKCommand", (IDirtyAdapter x) =>
			{
				var commandsToRun = new Dictionary<IActivity, Action>();
				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
				{
					var index = -1;
					// Reloaded with its route so the remove activity has it; the row, if still in
					// the list, is remapped from this instance.
					var doc = _dalFacade.Repositories.DocumentRepository.Reload(adapter.Dirty, _dalFacade.Includes.DocumentIncludes.IncludeRoute);
					for (int i = 0; i < Documents.Count(); i++)
					{
						if (Documents[i].Dirty.Identifier == adapter.Dirty.Identifier)
						{
							index = i;
						}
					}
					if (index >= 0)
						_dispatcherService.ExecuteInUIThread(() =>
						{
							Documents[index] = Map(doc);
						});
					var removeActivity = _taxActivities.GetRemoveDocumentsActivity(doc, _connection, true);

					commandsToRun.Add(removeActivity, () => { });
				}

				RunRemoveActivities(commandsToRun);

			}));
		}

		/// <summary>
		/// Opens the progress host and publishes the activities. When the work ends,
		/// RefreshOnFinished reloads the page and the tree.
		/// </summary>
		void RunRemoveActivities(IDictionary<IActivity, Action> activities)
		{
			var host = _hostFactory.CreateHost();
			DialogRequest.Raise(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Удаление сообщений", "Удаление завершено", activities));
			_eventAggregator.GetEvent<ProgressReportWorkEvent>().Subscribe(RefreshOnFinished);
		}

		void ViewHandler(IDirtyAdapter adapter)
		{
			OpenDocument(adapter, true);
		}

		void EditHandler(IDirtyAdapter adapter)
		{
			OpenDocument(adapter, false);
		}

		/// <summary>
		/// Same flow as the bulk send but for one row. It does not subscribe RefreshOnFinished;
		/// when the progress view closes, UpdateAction refreshes instead.
		/// </summary>
		void SendHandler(IDirtyAdapter adapter)
		{
			Task.Factory.StartNew(
				() =>
				{
					var commandsToRun = GetActivityToPerform(new List<IDocument>() { adapter.Dirty });

					if (commandsToRun.Count() > 0)
					{
						_dispatcherService.ExecuteInUIThread(() =>
						{
							var host = _hostFactory.CreateHost();
							DialogRequest.Raise(host);
							_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

						});
						_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Отправка документов", "Отправка документов прошла успешно", commandsToRun) { AfterProgressViewClosed = UpdateAction });
					}
				},
				TaskCreationOptions.LongRunning
			);

		}

		/// <summary>
		/// Reloads each document with send data and looks up its signer for the current connection.
		/// Only documents whose signer certificate can sign get an express-send activity, with a
		/// null action. Each other document adds the connection's company title, so the list can
		/// repeat it. The list is passed on even when empty.
		/// </summary>
		Dictionary<IActivity, Action> GetActivityToPerform(IEnumerable<IDocument> documents)
		{
			Dictionary<IActivity, Action> retVal = new Dictionary<IActivity, Action>();
			List<string> companiesForRereleaseCert = new List<string>();
			foreach (var doc in documents)
			{
				var loadedDoc = LoadDocument(doc);
				var signInfo = _documentInfoFactory.GetSignerFor(loadedDoc, _connection);
				if (signInfo.IsNotNull() && _checkNeedRereleaseCertificate.CanSign(signInfo.Certificate))
				{
					var activity = _taxActivities.GetExpressSendActivity(_connection, new List<IDocumentWithSign>() { new DocumentWithSign(loadedDoc, signInfo) },
					(text) =>
					{
						bool answer = false;
						var waiter = new AutoResetEvent(false);
						ThreadExtensions.Invoke(UIThreadDispatcher.Instance, () =>
						{
							ConfirmSendDialog.Raise(text,
								CommandInfo.GetInfo
								(
									"utility:OKCommand",
									() =>
									{
										answer = true;
										waiter.Set();
									}
								),
								CommandInfo.GetInfo
								(
									"utility:CancelCommand",
									() =>
									{
										waiter.Set();
									}
								),
								CommandInfo.GetInfo
								(
									"utility:CloseCommand",
									() =>
									{
										waiter.Set();
									}
								));
						}, DispatcherPriority.Normal);
						waiter.WaitOne();
						return answer;
					}

					);
					retVal.Add(activity, null);
				}
				else
				{
					companiesForRereleaseCert.Add(_connection.Company.TitleWithComment);
				}
			}
			
			_checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(companiesForRereleaseCert);
			return retVal;
		}

		/// <summary>
		/// Publishes a status change, updates the tree and replays the cached filter. That reloads
		/// with a recount only when the cached argument carries a query.
		/// </summary>
		void UpdateAction()
		{
			_eventAggregator.GetEvent<ChangeDocumentStatusEvent>().Publish(null);
			UpdateTree();
			OnfilterChanged(_cacheDirtyFilter);
		}

		/// <summary>
		/// Reloads the document with tax, route and signatures, then asks the factory for info with
		/// or without check results.
		/// </summary>
		IDocumentInfo ReloadDocInfo(IDirtyAdapter adapter, bool showCheckResult)
		{
			IDocument doc;
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
			{
				var includeRoute = _dalFacade.Includes.DocumentIncludes.IncludeRoute;
				var includeTax = _dalFacade.Includes.DocumentIncludes.IncludeTax;
				var includeSignatures = _dalFacade.Includes.DocumentIncludes.IncludeSignatures;
				doc = _dalFacade.Repositories.DocumentRepository.Reload(adapter.Dirty, includeTax.With(includeRoute).With(includeSignatures));
			}

			IDocumentInfo info;
			if (showCheckResult)
			{
				info = _documentInfoFactory.GetInfoWithCheck(doc);
			}
			else
			{
				info = _documentInfoFactory.GetInfoAbout(doc);
			}

			return info;
		}

		/// <summary>
		/// Asks the navigation tree to update the dirty-documents node of the current connection,
		/// so _connection must be set.
		/// </summary>
		void UpdateTree()
		{
			var changeMessage = new TaxTreeNodeSelectionArg(NavigationTreeSelectionMode.Update, NavigationTreeNodes.DirtyDocuments, _connection.Identifier);

			_eventAggregator.GetEvent<TaxTreeNodeSelectionEvent>().Publish(changeMessage);
		}

		#endregion

		#region IDialogRequestingViewModel

		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		#endregion

		/// <summary>
		/// The region keeps this instance when it is deactivated. Navigation away is never refused,
		/// and every request targets this same instance.
		/// </summary>
		public bool KeepAlive { get { return true; } }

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

		#region UI flags

		/// <summary>
		/// Also set from the load continuation, off the UI thread.
		/// </summary>
		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		public UserDialogRequest ConfirmDialog { get; private set; }

		public UserDialogRequest InfoDialog { get; private set; }

		public UserDialogRequest ErrorDialog { get; private set; }

		public UserDialogRequest ConfirmSendDialog { get; private set; }

		public string Caption
		{
			// Empty when there is no connection or the company title is null.
			get { return _connection.IsNotNull() ? _connection.Company.TitleWithComment ?? "" : ""; }
		}

		public NavigationPathInfo NavigationPathInfo
		{
			get { return _navigationPathInfo; }
			private set
			{
				_navigationPathInfo = value;
				RaisePropertyChanged(() => NavigationPathInfo);
			}
		}

		/// <summary>
		/// False for an empty page. Being computed, it must be raised again after every change to
		/// rows or check marks.
		/// </summary>
		public bool IsAllDocsCurrentPageSelected
		{
			get
			{
				if (Documents.Any())
					return Documents.All(e => e.IsChecked);
				return false;
			}
		}

		public CheckDocumentState CheckState
		{
			get { return _checkState; }
			set
			{
				_checkState = value;
				RaisePropertyChanged(() => CheckState);
			}
		}

		#endregion

		/// <summary>
		/// Reloads with the send data that signer lookup and sending read.
		/// </summary>
		IDocument LoadDocument(IDocument docToLoad)
		{
			IDocument retVal;
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Current))
			{
				var repo = _dalFacade.Repositories.DocumentRepository;
				var includeDataToGetReports = _dalFacade.Includes.DocumentIncludes.IncludeSendData;
				retVal = repo.Reload(docToLoad, includeDataToGetReports);
			}

			return retVal;
		}

		#region confirm action WaitHandle

		/// <summary>
		/// Blocks the calling thread until the user answers a dialog shown through the dispatcher
		/// service. Cancel and Close both return false.
		/// </summary>
		bool ShowConfirmAction(string text)
		{
			bool answer = false;
			var waiter = new AutoResetEvent(false);
			_dispatcherService.ExecuteInUIThread(() =>
			{
				ConfirmYesNoDialog.Raise(text,
					CommandInfo.GetInfo
					(
						"utility:OKCommand",
						() =>
						{
							answer = true;
							waiter.Set();
						}
					),
					CommandInfo.GetInfo
					(
						"utility:CancelCommand",
						() =>
						{
							waiter.Set();
						}
					),
					CommandInfo.GetInfo
					(
						"utility:CloseCommand",
						() =>
						{
							waiter.Set();
						}
					));
			});
			waiter.WaitOne();
			return answer;
		}

		/// <summary>
		/// Clears the region before adding, so only the latest result view stays in it.
		/// </summary>
		void ShowInPanelAction(object view)
		{
			_regionManager.ClearRegionSafely("tax:DirtyCheckRegion");
			_regionManager.AddToRegion("tax:DirtyCheckRegion", view);
		}
		#endregion
	}
}
