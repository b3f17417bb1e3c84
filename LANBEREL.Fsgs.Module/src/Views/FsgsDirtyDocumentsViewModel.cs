/*
 * Shows a paged list of unsent documents for the connections chosen by a filter event, and runs
 * send, remove, check, view, edit and export actions on them. A filter event stores the
 * connections and query. UpdateDocumentsPerPage then loads one page on a background task through
 * GetDirties and Map, and fills Documents on the UI thread. Long actions build a dictionary of
 * activities, open a dialog host navigated to the progress view and publish the activities through
 * ActivityRunReportingEvent; their after-close callbacks refresh counters and reapply the cached
 * filter, or replace single rows. Selection covers either the checked rows of the current page or,
 * through _isAllPagesSelected, every page of the query.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Includes;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.Extensions.Prism;

namespace LANBEREL.Fsgs.Module.Views
{
	public sealed class FsgsDirtyDocumentsViewModel : WithCommandsViewModel, IFsgsDirtyDocumentsViewModel
	{
		private bool _isBusy;
		private List<IConnection> _connections;
		/// <summary>
		/// Last filter argument received; it is reapplied after send and remove runs to reload the
		/// list with the same connections and query.
		/// </summary>
		private FsgsDirtyFilterChangedArg _cacheDirtyFilter;
		private int _currentPageNumber;
		private int _totalItemsCount;
		private int _itemsPerPage;
		/// <summary>
		/// Null until a filter event carries a query; page loads do nothing while it is null.
		/// </summary>
		private FsgsDocumentQueryParam? _lastDocumentsQuery;
		/// <summary>
		/// True when the user chose to select the documents of every page; GetSelectedDirties then
		/// queries all matching documents instead of reading the checked rows.
		/// </summary>
		private bool _isAllPagesSelected;
		// Number of the latest page load; results of older loads are discarded.
		private int _loadVersion;
		private NavigationPathInfo _navigationPathInfo;
		private readonly IMetaFormRepository _metaFormRepository;
		private readonly IHostContentFactory _hostFactory;
		private readonly IRegionManager _regionManager;
		private readonly IFsgsUoWService _uowService;
		private readonly IFsgsDalFacade _dalFacade;
		private readonly IEventAggregator _eventAggregator;
		private readonly IErrorsHandlerService _errorsHandlerService;
		private readonly IFsgsActivitiesSet _fsgsActivities;
		private readonly IDocumentSummaryService _infoService;
		private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
		private readonly IDispatcherService _dispatcherService;
		private readonly IFsgsDocumentExporter _docExporter;

		/// <summary>
		/// Raised by CheckUncheckHandler to ask whether the selection covers the current page or
		/// all pages.
		/// </summary>
		public UserDialogRequest SelectionModeDialog { get; } = new UserDialogRequest();
		public ObservableCollection<IDirtyAdapter> Documents { get; } = new ObservableCollection<IDirtyAdapter>();

		public FsgsDirtyDocumentsViewModel(
			IFsgsUoWService uowService,
			IFsgsDalFacade dalfacade,
			IEventAggregator eventAggregator,
			IHostContentFactory hostFactory,
			IRegionManager regionManager,
			IErrorsHandlerService errorsHandlerService,
			IFsgsActivitiesSet fsgsActivities,
			IDocumentSummaryService infoService,
			IMetaFormRepository metaFormRepository,
			ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
			IDispatcherService dispatcherService,
			IFsgsDocumentExporter docExporter)
		{
			_uowService = uowService;
			_dalFacade = dalfacade;
			_eventAggregator = eventAggregator;
			_hostFactory = hostFactory;
			_regionManager = regionManager;
			_errorsHandlerService = errorsHandlerService;
			_fsgsActivities = fsgsActivities;
			_infoService = infoService;
			_metaFormRepository = metaFormRepository;
			_checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
			_dispatcherService = dispatcherService;
			_docExporter = docExporter;

			DialogRequest = new CanCloseUserDialogRequestt();
			ErrorDialog = new UserDialogRequest();
			ConfirmDialog = new UserDialogRequest();
			InfoDialog = new UserDialogRequest();

			ConfigureCommands();
			SubscribeEvents();
		}

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<FsgsDirtyDocumentsFilterChangedEvent>().Subscribe(OnfilterChanged);
			_eventAggregator.GetEvent<DocumentChangedEvent>().Subscribe(OnDocumentChanged);
		}

		private void OnDocumentChanged(DocumentChangedEventArg arg)
		{
			// Reloads the current page and recounts the total; any all-pages selection is dropped.
			UpdateDocumentsPerPage(true, false);
		}

		/// <summary>
		/// KeepAlive and IsNavigationTarget returning true keep one instance in the region and
		/// reuse it for every navigation, so loaded state survives.
		/// </summary>
		public bool KeepAlive => true;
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

		public CanCloseUserDialogRequestt DialogRequest { get; private set; }
		public UserDialogRequest ErrorDialog { get; private set; }
		public UserDialogRequest InfoDialog { get; private set; }
		public UserDialogRequest ConfirmDialog { get; private set; }

		/// <summary>
		/// False on an empty page, because Any fails before All is evaluated.
		/// </summary>
		public bool IsAllDocsCurrentPageSelected => Documents.Any() && Documents.All(e => e.IsChecked);

		public IEnumerable PageDocuments { get; set; }

		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		/// <summary>
		/// With no connections or a null title this gives an empty string; otherwise it gives the
		/// first connection's company title with comment.
		/// </summary>
		public string Caption => _connections.IsNotNull() && _connections.Any() ? _connections.First().Company.TitleWithComment ?? "" : "";

		public int CurrentPageNumber
		{
			get { return _currentPageNumber; }
			set
			{
				// Setting the same page number does not reload. The all-pages flag is passed on,
				// so the rows of the new page come back checked once loaded.
				if (_currentPageNumber != value)
				{
					_currentPageNumber = value;
					UpdateDocumentsPerPage(false, _isAllPagesSelected);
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
			// Actions that change documents are disabled while no filter has set connections or
			// while any selected company is archived; the bulk commands below also need at least
			// one checked row.
			_commands["RemoveDocument"] = new DelegateCommand<IDirtyAdapter>(
				RemoveHandler, x => _connections != null && !_connections.Any(c => c.Company.IsArchive));

			_commands["EditDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(
				EditHandler);
			_commands["ViewHandlerCommand"] = new DelegateCommand<IDirtyAdapter>(
				ViewHandler);
			_commands["SendDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(d => SendDocument(d.Dirty), x => _connections != null && !_connections.Any(c => c.Company.IsArchive));

			_commands["CheckDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(
				HandleViewWithCheck, x => _connections != null && !_connections.Any(c => c.Company.IsArchive));
			_commands["SendCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(SendAllCheckedDocuments, () =>
				{
					return _connections != null && !_connections.Any(c => c.Company.IsArchive) && Documents.Any(d => d.IsChecked);
				}));
			_commands["RemoveCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(HandleRemoveCommand, () =>
				{
					return _connections != null && !_connections.Any(c => c.Company.IsArchive) && Documents.Any(d => d.IsChecked);
				}));
			_commands["TalmetraCheckCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(HandleTalmetraCheckCommand, () =>
				{
					return _connections != null && !_connections.Any(c => c.Company.IsArchive) && Documents.Any(d => d.IsChecked);
				}));

			_commands["ExportDocumentCommand"] = new DelegateCommand<IDirtyAdapter>(
				ExportHandler);
		}

		private void ExportHandler(IDirtyAdapter adapter)
		{
			var export = _docExporter.Export(adapter.Dirty.Identifier);
			// A null export result means nothing is reported; otherwise either the error
			// description or the success text is shown.
			if (export == null)
				return;

			if (!export.IsSuccess)
				ErrorDialog.Raise(export.ErrorDescription);
			else
				InfoDialog.Raise(Text.ExportSuccess);
		}

		private void CheckUncheckHandler()
		{
			// A fully checked page is unchecked, and the all-pages flag is cleared.
			if (IsAllDocsCurrentPageSelected)
			{
				_isAllPagesSelected = false;
				SetDocumentsSelected(false);
				return;
			}
			// When there are more documents than fit on one page, a choice is offered. For
			// example, 120 documents at 50 per page raise the dialog, while 30 documents at 50 per
			// page just check the current page.
			if (TotalItemsCount > ItemsPerPage)
			{
				// OK checks only this page's rows; Cancel also marks every page as selected.
				var uncheckCmd = CommandInfo.GetInfo("utility:OKCommand", () =>
				{
					_isAllPagesSelected = false;
					SetDocumentsSelected(true);
				});
				var checkCmd = CommandInfo.GetInfo("utility:CancelCommand", () =>
				{
					_isAllPagesSelected = true;
					SetDocumentsSelected(true);
				});
				SelectionModeDialog.Raise(new[] { uncheckCmd, checkCmd });
			}
			else
			{
				_isAllPagesSelected = false;
				SetDocumentsSelected(true);
			}
		}

		private void SetDocumentsSelected(bool isSelected)
		{
			Documents.ToList().ForEach(e => e.IsChecked = isSelected);
			// The derived selection property and Documents are raised again so that bindings on
			// the header checkbox and the rows refresh.
			RaisePropertyChanged(() => IsAllDocsCurrentPageSelected);
			RaisePropertyChanged(() => Documents);
		}

		private IEnumerable<IDocument> GetSelectedDirties()
		{
			if (!_isAllPagesSelected)
			{
				return Documents.Where(d => d.IsChecked).Select(d => d.Dirty).ToArray();
			}
			// Rows unchecked on the current page are removed from the full set. For example, all
			// 120 documents selected with 2 unchecked here yields 118. GetDirties(false, null,
			// null) turns paging off and leaves TotalItemsCount unchanged.
			var notSelectedReportsOnCurrentPage = Documents.Where(d => !d.IsChecked).Select(d => d.Dirty.Identifier).ToArray();
			return GetDirties(false, null, null).Where(d => !notSelectedReportsOnCurrentPage.Contains(d.Identifier)).ToArray();
		}

		private void RemoveHandler(IDirtyAdapter adapter)
		{
			ConfirmDialog.Raise(adapter, CommandInfo.GetInfo<IDirtyAdapter>("utility:OKCommand", x =>
			{
				var doc = adapter.Dirty;
				var activities = new Dictionary<IActivity, Action>();
				// First throws InvalidOperationException when no loaded connection matches the
				// document's related connection.
				var activity = _fsgsActivities.GetRemoveActivity(doc, _connections.First(c => c.Identifier == doc.RelatedConnectionIdentifier));
				// The completion action is empty; the list is refreshed after the progress view
				// closes instead.
				activities.Add(activity, () => { });
				RunRemoveActivities(activities);
			}));
		}

		private void RunRemoveActivities(Dictionary<IActivity, Action> activities)
		{
			// The dialog host is raised and navigated to the progress view before publishing, so
			// the reporting view can show the run.
			var host = _hostFactory.CreateHost();
			DialogRequest.Raise(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
				new ActivityRunReportingEventArg($"Удаление сообщений", "Удаление завершено", activities)
				{
					AfterProgressViewClosed = () =>
					{
						// After the dialog closes, a status change with no payload is published,
						// tree counters are recalculated for the first connection's company, and
						// the cached filter reloads the list.
						_eventAggregator.GetEvent<ChangeDocumentStatusEvent>().Publish(null);
						_eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connections.First().Company);
						OnfilterChanged(_cacheDirtyFilter);
					}
				});
		}

		private void OpenDocument(IDirtyAdapter arg, bool isView)
		{
			var activity = _fsgsActivities.GetViewActivity(arg.Dirty);
			// The first call sets how the opened document view is shown, in a new dialog host; the
			// second passes whether it opens for viewing or for editing.
			activity.SetOpenModalAction(viewName =>
			{
				var host = _hostFactory.CreateHost();
				DialogRequest.Raise(host);
				_regionManager.RequestNavigate(host.RegionName, viewName);
			});
			activity.SetOpenModalAction(isView);
			// Runs with a ProgressReportBackground rather than through the progress dialog that
			// the bulk actions use.
			activity.Run(new ProgressReportBackground());
		}

		private void ViewHandler(IDirtyAdapter arg)
		{
			OpenDocument(arg, true);
		}

		private void EditHandler(IDirtyAdapter arg)
		{
			OpenDocument(arg, false);
		}

		private void SendDocument(IDocument document)
		{
			HandleSendCheckDocument(new List<IDocument> { document });
		}

		private void SendAllCheckedDocuments()
		{
			HandleSendCheckDocument(GetSelectedDirties());
		}

		private void HandleSendCheckDocument(IEnumerable<IDocument> documents)
		{
			// The progress host opens before the activities are built; when no document yields an
			// activity, nothing is published to it.
			var host = _hostFactory.CreateHost();
			DialogRequest.Raise(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
			var activities = CreateExpressSendActivities(documents);
			if (activities.Count() > 0)
			{
				var eventArg = new ActivityRunReportingEventArg($"Отправка документов", "Отправка документов прошла успешно", activities)
				{
					AfterProgressViewClosed = () =>
					{
						// After the dialog closes, counters are recalculated for the first
						// connection's company and the cached filter reloads the list.
						_eventAggregator.GetEvent<RecalcTreeCounters>().Publish(_connections.First().Company);
						OnfilterChanged(_cacheDirtyFilter);
					}
				};
				_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArg);
			}
		}

		private Dictionary<IActivity, Action> CreateExpressSendActivities(IEnumerable<IDocument> documents)
		{
			var activities = new Dictionary<IActivity, Action>();
			var companiesWithoutRelatedCert = new List<string>();

			foreach (var doc in documents)
			{
				// Each document is reloaded with its signatures, attachments and connection before
				// its activity is created, so the send works on current data.
				var document = ReloadDoc(doc);

				var connect = _connections.First(c => c.Identifier == document.RelatedConnectionIdentifier);

				// Documents whose company CEO certificate cannot sign get no activity; their
				// company titles are collected and passed on once, after the loop.
				if (_checkNeedRereleaseCertificate.CanSign(connect.Company.CeoCertificate))
				{
					// The switch reads the passed document's type; types other than Letter, Report
					// and AccountantReport add nothing.
					switch (doc.Type)
					{
						case DocumentType.Letter:
							activities.Add(_fsgsActivities.GetExpressLetterSendActivity(document, GetLetterTheme(document), connect), () => { });
							break;
						case DocumentType.Report:
							activities.Add(_fsgsActivities.GetExpressStatisticalSendActivity(document, connect), () => { });
							break;
						case DocumentType.AccountantReport:
							activities.Add(_fsgsActivities.GetExpressAccountantReportSendActivity(document, connect), () => { });
							break;
					}
				}
				else
				{
					companiesWithoutRelatedCert.Add(connect.Company.TitleWithComment);
				}
			}

			_checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(companiesWithoutRelatedCert);
			return activities;
		}

		private IDocument ReloadDoc(IDocument document)
		{
			// The read-only scope bounds the reload, and each attachment is reloaded with the same
			// includes.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Readonly))
			{
				var includes = _dalFacade.Includes.DocumentIncludesSet;
				var include = includes.LoadSignatures.With(includes.LoadAttachments).With(includes.LoadConnection);
				document = _dalFacade.Repositories.DocumentRepository.Reload(document, include);

				foreach (var item in document.Attachments)
				{
					_dalFacade.Repositories.DocumentRepository.Reload(item, include);
				}
			}

			return document;
		}

		private string GetLetterTheme(IDocument document)
		{
			using (_uowService.GetReadonlyScope())
			{
				document = _dalFacade.Repositories.DocumentRepository.Reload(document);

				// The theme is the content's first line, read as Windows-1251. The stream is
				// rewound before and after reading so that later readers start at the beginning.
				// ReadLine returns null when the content is empty.
				document.Content.Position = 0;
				using (var reader = new StreamReader(document.Content, Encodings.Windows1251))
				{
					var line = reader.ReadLine();
					document.Content.Position = 0;

					return line;
				}
			}
		}

		private void HandleViewWithCheck(IDirtyAdapter adapter)
		{
			var activity = _fsgsActivities.GetCheckActivity(adapter.Dirty);
			activity.SetShowCheckResultsTo(true);
			// When the activity can show its results embedded, they replace whatever the check
			// panel region held, so only the latest result is visible.
			if (activity is IDocumentCheckDisplayEmbeddedActivity)
			{
				(activity as IDocumentCheckDisplayEmbeddedActivity).SetShowInPanelAction(view =>
				{
					_regionManager.ClearRegionSafely("fsgs:DirtyListCheckRegion");
					_regionManager.AddToRegion("fsgs:DirtyListCheckRegion", view);
				});
			}
			var activities = new Dictionary<IActivity, Action>
			{
				{ activity , () =>
					{
						// Runs when the activity completes and sets CheckState from its verdict.
						UpdateDocsCheckState(activity, adapter.Dirty);
					}
				}
			};
			var eventArg = new ActivityRunReportingEventArg($"Проверка документов", "Проверка документов завершена!", activities)
			{
				AfterProgressViewClosed = () =>
				{
					// Once the progress view closes, the checked document is saved and committed.
					// Its row is then swapped for a freshly mapped adapter that keeps the row's
					// checked state. The loop keeps the last matching index, and nothing changes
					// if the row is no longer on the page.
					using (var scope = _uowService.GetScope())
					{
						_dalFacade.Repositories.DocumentRepository.Save(adapter.Dirty);
						scope.Commit();
					}
					var index = -1;
					for (int i = 0; i < Documents.Count(); i++)
					{
						if (Documents[i].Dirty.Identifier == adapter.Dirty.Identifier)
						{
							index = i;
						}
					}
					if (index < 0)
						return;
					_dispatcherService.ExecuteInUIThread(() =>
					{
						Documents[index] = Map(adapter.Dirty);
						Documents[index].IsChecked = adapter.IsChecked;
					});
					RaisePropertyChanged(() => Documents);
				}
			};
			var host = _hostFactory.CreateHost();
			DialogRequest.Raise(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArg);
		}

		private void HandleRemoveCommand()
		{
			// The selection is resolved before the confirmation, so the set that gets removed is
			// the one passed to the dialog.
			var docs = GetSelectedDirties();

			// Exceptions that surface while the confirmation is raised are shown as an error
			// message.
			try
			{
				ConfirmDialog.Raise(docs, CommandInfo.GetInfo("utility:OKCommand", () =>
				{
					var activities = new Dictionary<IActivity, Action>();
					foreach (var doc in docs)
					{
						var activity = _fsgsActivities.GetRemoveActivity(doc, _connections.First(c => c.Identifier == doc.RelatedConnectionIdentifier));
						activities.Add(activity, () => { });
					}
					RunRemoveActivities(activities);
				}));
			}
			catch (Exception e)
			{
				ErrorDialog.Raise(e.Message);
			}
		}

		private void HandleTalmetraCheckCommand()
		{
			var host = _hostFactory.CreateHost();
			DialogRequest.Raise(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
			var docsForCheck = GetSelectedDirties();
			var activities = new Dictionary<IActivity, Action>();
			// Each selected document gets its own check activity, whose completion action records
			// the verdict on that document.
			foreach (var document in docsForCheck)
			{
				var activity = _fsgsActivities.GetCheckActivity(document);
				activities.Add(activity, () =>
				{
					UpdateDocsCheckState(activity, document);
				});
			}
			var eventArg = new ActivityRunReportingEventArg($"Проверка документов", "Проверка документов завершена!", activities)
			{
				AfterProgressViewClosed = () =>
				{
					// After the progress view closes, all checked documents are saved in one
					// committed scope. Each one still on the page is then re-mapped and left
					// checked. Because index is declared per iteration, each UI-thread callback
					// uses its own value.
					SaveDocuments(docsForCheck);
					foreach (var doc in docsForCheck)
					{
						var index = -1;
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
							Documents[index].IsChecked = true;
						});
					}
					RaisePropertyChanged(() => Documents);
				}
			};
			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArg);
		}

		private void SaveDocuments(IEnumerable<IDocument> docsForCheck)
		{
			using (var scope = _uowService.GetScope())
			{
				foreach (var doc in docsForCheck)
				{
					_dalFacade.Repositories.DocumentRepository.Save(doc);
				}
				scope.Commit();
			}
		}

		private void UpdateDocsCheckState(IDocumentCheckActivity activity, IDocument document)
		{
			const bool expextedResult = true;
			// The nullable verdict maps to CheckState, and only true becomes Validate.
			switch (activity.IsDocumentValid)
			{
				// A null validity means the check could not reach a verdict; it is recorded as Error,
				// as a failed check is.
				case null:
					document.CheckState = CheckDocumentState.Error;
					break;
				case false:
					document.CheckState = CheckDocumentState.Error;
					break;
				case expextedResult:
					document.CheckState = CheckDocumentState.Validate;
					break;
			}
		}

		private void OnfilterChanged(FsgsDirtyFilterChangedArg arg)
		{
			// The argument is cached for later refreshes, and the connections and navigation path
			// are replaced on every event.
			_cacheDirtyFilter = arg;
			_connections = arg.Connections;
			NavigationPathInfo = new NavigationPathInfo(arg.NavigationPath);

			// A filter without a query keeps the current list and only updates the connections,
			// path and caption.
			if (arg.DocumentsQuery.HasValue)
			{
				_lastDocumentsQuery = arg.DocumentsQuery;
				UpdateDocumentsPerPage(true, false);
			}
			RaisePropertyChanged(() => Caption);
		}

		private void UpdateDocumentsPerPage(bool recalcItemsCount, bool isSelectAllDocument)
		{
			if (!_lastDocumentsQuery.HasValue)
			{
				return;
			}
			// Set before loading so that GetSelectedDirties and later paging see the requested
			// mode.
			_isAllPagesSelected = isSelectAllDocument;

			// Each call takes a new version number. The continuation compares it with the latest,
			// so a slower earlier load cannot add its rows after a newer load has cleared the
			// list.
			var loadVersion = System.Threading.Interlocked.Increment(ref _loadVersion);
			_dispatcherService.ExecuteInUIThread(() =>
			{
				Documents.Clear();
			});
			RaisePropertyChanged(() => Documents);
			IsBusy = true;

			// The page offset comes from the 1-based page number: page 3 at 50 per page skips 100
			// and takes 50. Querying and mapping run off the UI thread, wrapped by the errors
			// handler service.
			Task.Factory
				.StartNew(_errorsHandlerService.CreateFunction(this, "UpdateDocumentsPerPage", "Start Task", () =>
					GetDirties(recalcItemsCount, ItemsPerPage, (CurrentPageNumber - 1) * ItemsPerPage)
						.Select<IDocument, IDirtyAdapter>(e => Map(e)).Cast<IDirtyAdapter>().ToList()))
				.ContinueWith(t =>
					{
						// An outdated load returns early and leaves IsBusy to the newer load.
						if (loadVersion != System.Threading.Volatile.Read(ref _loadVersion))
							return;
						_dispatcherService.ExecuteInUIThread(() =>
						{
							// The version is checked again on the UI thread, because a newer load
							// may start between the first check and this callback running.
							if (loadVersion == System.Threading.Volatile.Read(ref _loadVersion))
								Documents.AddRange(new List<IDirtyAdapter>(t.Result));
						});
						RaisePropertyChanged(() => Documents);
						RaisePropertyChanged(() => TotalItemsCount);
						RaisePropertyChanged(() => IsAllDocsCurrentPageSelected);
						// With all pages selected, the fresh rows are checked once they are
						// loaded.
						if (isSelectAllDocument)
						{
							SetDocumentsSelected(true);
						}
						IsBusy = false;
					}
				);
		}

		private IEnumerable<IDocument> GetDirties(bool recalcItemsCount, int? takeCount, int? skipCount)
		{
			// The query runs under a ReadUncommitted scope.
			using (_uowService.GetScope(IsolationLevel.ReadUncommitted))
			{
				var documentRepository = _dalFacade.Repositories.DocumentRepository;
				// The query type is a struct, so param is a local copy, and the paging and
				// ordering set here never change _lastDocumentsQuery.
				var param = _lastDocumentsQuery.Value;
				// When recounting, paging is cleared first so the count covers every matching
				// document, and TotalItemsCount is set from the calling thread.
				if (recalcItemsCount)
				{
					param.TakeCount = null;
					param.SkipCount = null;
					TotalItemsCount = (int)documentRepository.QueryCount(param);
				}
				// Results come newest first; a null take and skip return all matches.
				param.OrderByCreationDate = OrderBy.Desc;
				param.TakeCount = takeCount;
				param.SkipCount = skipCount;
				// ToArray materializes the results inside the scope, before it is disposed.
				return documentRepository.Query(param, _dalFacade.Includes.DocumentIncludesSet.LoadConnection).ToArray();
			}
		}
		private IDirtyAdapter Map(IDocument doc)
		{
			// The version is written ddMMyyyy, as the templates hold it; one that does not parse leaves the date
			// at DateTime.MinValue. The metadata lookup still runs with that date.
			DateTime.TryParseExact(doc.Version, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime docTime);
			// The adapter is marked as form-engine based when a meta form exists for the
			// document's description and the parsed version date.
			var isFromFormEngine = _metaFormRepository.GetMetaFormByNameAndVersion(doc.Description, docTime).IsNotNull();
			return new DirtyAdapter(doc, isFromFormEngine);
		}
	}
}
