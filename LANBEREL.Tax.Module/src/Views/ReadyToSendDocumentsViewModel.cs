/*
 * Shows a paged list of tax documents that are ready to send, and runs check, remove, edit, export
 * and signer-certificate actions on them. Nothing loads until a filter-changed event arrives
 * carrying a query. OnfilterChanged stores the connection and that query, then
 * UpdateDocumentsPerPage counts and fetches one page on a background task inside a unit-of-work
 * scope and swaps in the new adapters on the UI thread. Check and remove actions reload each
 * selected document with the includes they need and publish the work as activities to a progress
 * host opened through DialogRequest. After that work finishes, the list and the navigation tree
 * are refreshed from the cached filter and connection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Tax.Module.Views
{
	/// <summary>
	/// Shared state: _connection, _lastDocumentsQuery and _documents are set by filter events and
	/// read by every command, so commands that dereference _connection assume a filter event has
	/// already arrived.
	/// </summary>
	internal sealed class ReadyToSendDocumentsViewModel : WithCommandsViewModel, IReadyToSendDocumentsViewModel
	{
		/// <summary>
		/// Set to null while a page is loading, so Documents yields nothing until the background
		/// query replaces it on the UI thread.
		/// </summary>
		private IEnumerable<IReadyToSendDocumentAdapter> _documents;

		private ITaxUoWService _uowService;
		private ITaxDalFacade _dalFacade;
		private bool _isBusy;
		private IFormSchemasFacade _formsFacade;
		private IConnection _connection;
		private ITaxModuleEnvironment _environment;
		private IRegionManager _regionManager;
		private IHostContentFactory _hostFactory;
		private IEventAggregator _eventAggregator;
		private IDocumentRepository _docRepository;
		private CheckDocumentState _checkState;
		private IDocumentInfoFactory _documentInfoFactory;
		private bool _stateSelection;
		private ITaxTalmetraService _flcservice;
		private ICameralCheckService _cameralService;
		private IDocumentSaveService _saveService;
		private ITaxPrintFacade _printFacade;
		private bool _isChecked;
		/// <summary>
		/// Delegate that runs UI-bound work; by default it goes through the UI thread dispatcher,
		/// and the second constructor can replace it.
		/// </summary>
		private readonly Action<Action> _runInUI;
		private readonly ICryptoService _cryptoService;
		/// <summary>
		/// Last filter argument received; UpdateAction replays it to re-query and recount after a
		/// document changes.
		/// </summary>
		private ReadyToSendDocumentsFilterChangedArg _cacheDirtyFilter;
		private ILoggerFacade _logger;
		private IErrorsHandlerService _errorsHandlerService;
		private IErrorsHandlerService _notCriticalErrorsHandlerService;
		private ITaxActivitiesSet _taxActivities;

		/// <summary>
		/// Page numbers are used as 1-based: SkipCount is (CurrentPageNumber - 1) * ItemsPerPage.
		/// </summary>
		private int _currentPageNumber;
		private int _totalItemsCount;
		private int _itemsPerPage;

		/// <summary>
		/// Holds a value only after a filter event with a QueryFilter; until then
		/// UpdateDocumentsPerPage does nothing.
		/// </summary>
		private TaxDocumentQueryParam? _lastDocumentsQuery;
		private NavigationPathInfo _navigationPathInfo;

		/// <summary>
		/// Fixed tail of the breadcrumb, built from the enum descriptions joined with slashes;
		/// OnfilterChanged prefixes it with the company title.
		/// </summary>
		private readonly string RelativeNavigationPath = String.Format("{0}/{1}/{2}",
			EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.ReadyToSend),
			EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.OutTreeNode),
			EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.Documents));

		/// <summary>
		/// Unity uses this constructor because of the attribute; it stores the services, subscribes
		/// to events and builds the commands before the dialog requests and paging defaults are
		/// set.
		/// </summary>
		[InjectionConstructor]
		public ReadyToSendDocumentsViewModel(
			ITaxUoWService uowService,
			ITaxDalFacade dalfacade,
			IFormSchemasFacade formsFacade,
			IEventAggregator eventAggregator,
			ITaxModuleEnvironment environment,
			IRegionManager regionManager,
			IHostContentFactory hostFactory,
			ITiffPrintService taxPrintService,
			ITaxTalmetraService talmetraService,
			ICameralCheckService cameralService,
			IDocumentSaveService documentSaveService,
			ITaxPrintFacade printFacade,
			ILoggerFacade logger,
			IDocumentInfoFactory documentInfoFactory,
			IErrorsHandlerService errorsHandlerService,
			ITaxActivitiesSet taxActivities,
			IErrorsHandlerService notCriticalErrorsHandlerService,
			ICryptoService cryptoService
			)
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
			// The document repository is taken once from the DAL facade here, but the query and
			// reload paths read it again from the facade.
			_docRepository = dalfacade.Repositories.DocumentRepository;
			_logger = logger;
			_errorsHandlerService = errorsHandlerService;
			_taxActivities = taxActivities;
			_notCriticalErrorsHandlerService = notCriticalErrorsHandlerService;
			_cryptoService = cryptoService;
			DialogRequest = new CanCloseUserDialogRequestt();
			_flcservice = talmetraService;
			_cameralService = cameralService;
			_saveService = documentSaveService;

			// Subscriptions start immediately, so filter events published after construction reach
			// this instance.
			SubscribeEvents();
			ConfigureCommands();

			InfoDialog = new UserDialogRequest();
			ErrorDialog = new UserDialogRequest();
			ConfirmDialog = new UserDialogRequest();
			_stateSelection = false;
			// Default page size of five documents.
			_itemsPerPage = 5;

			_runInUI = a => UIThreadDispatcher.Instance.Invoke(a);

			RaisePropertyChanged(() => StateSelection);
		}

		/// <summary>
		/// Chains to the injection constructor, then overwrites the dispatcher-based delegate with
		/// the supplied runInUI; assigning a readonly field here is allowed because it is still
		/// inside a constructor.
		/// </summary>
		public ReadyToSendDocumentsViewModel(
			ITaxUoWService uowService,
			ITaxDalFacade dalfacade,
			IFormSchemasFacade formsFacade,
			IEventAggregator eventAggregator,
			ITaxModuleEnvironment environment,
			IRegionManager regionManager,
			IHostContentFactory hostFactory,
			ITiffPrintService taxPrintService,
			ITaxTalmetraService talmetraService,
			ICameralCheckService cameralService,
			IDocumentSaveService documentSaveService,
			ITaxPrintFacade printFacade,
			ILoggerFacade logger,
			IDocumentInfoFactory documentInfoFactory,
			IErrorsHandlerService errorsHandlerService,
			ITaxActivitiesSet taxActivities,
			IErrorsHandlerService notCriticalErrorsHandlerService,
			Action<Action> runInUI,
			ICryptoService cryptoService
			)
			: this(uowService, dalfacade, formsFacade, eventAggregator, environment,
			regionManager, hostFactory, taxPrintService, talmetraService, cameralService, documentSaveService,
			printFacade, logger, documentInfoFactory, errorsHandlerService, taxActivities,
			notCriticalErrorsHandlerService, cryptoService)
		{
			_runInUI = runInUI;
		}

		public UserDialogRequest ConfirmDialog { get; private set; }

		public UserDialogRequest InfoDialog { get; private set; }

		public UserDialogRequest ErrorDialog { get; private set; }

		/// <summary>
		/// Состояния документа после проверки (только для PresentationView)
		/// </summary>
		public CheckDocumentState CheckState
		{
			get { return _checkState; }
			set
			{
				_checkState = value;
				RaisePropertyChanged(() => CheckState);
			}
		}

		/// <summary>
		/// The getter always recomputes from Documents, so a value passed to the setter only lasts
		/// until the next read; with no documents, All returns true and the result is true.
		/// </summary>
		public bool StateSelection
		{
			get
			{
				if (Documents.All(e => e.IsChecked))
					_stateSelection = true;
				else
					_stateSelection = false;

				return _stateSelection;
			}
			set
			{
				_stateSelection = value;
				RaisePropertyChanged(() => StateSelection);
			}
		}

		/// <summary>
		/// A change here also raises StateSelection so that bindings re-read the derived value.
		/// </summary>
		public bool IsChecked
		{
			get
			{
				return _isChecked;
			}

			set
			{
				if (_isChecked == value)
					return;

				_isChecked = value;
				RaisePropertyChanged(() => IsChecked);
				RaisePropertyChanged(() => StateSelection);
			}
		}

		#region Pagin


		/// <summary>
		/// Setting the page reloads it without recounting, so TotalItemsCount keeps its last value.
		/// </summary>
		public int CurrentPageNumber
		{
			get { return _currentPageNumber; }
			set
			{
				_currentPageNumber = value;
				UpdateDocumentsPerPage(false);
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

		#endregion

		private void SubscribeEvents()
		{
			// A filter change sets the connection and query; a ready-to-send change only reloads
			// the current query with a recount.
			_eventAggregator.GetEvent<ReadyToSendDocumentsFilterChangedEvent>().Subscribe(OnfilterChanged);
			_eventAggregator.GetEvent<ReadyToSendChangedEvent>().Subscribe(ReadyToSendChangedEventHandler);
		}

		private void ReadyToSendChangedEventHandler(ReadyToSendChangedEvent arg)
		{
			UpdateDocumentsPerPage(true);
		}

		private void ConfigureCommands()
		{
			// The can-execute delegate returns false, so this command is never enabled.
			_commands["ImportCommand"] = new DelegateCommand(ImportHandler, () => false);
			_commands["CheckUncheckCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(CheckUncheckHandler));

			// Single-document remove and check need a connection whose company is not archived.
			_commands["RemoveDocument"] = new DelegateCommand<IReadyToSendDocumentAdapter>(RemoveHandler,
				(x) => _connection != null && !_connection.Company.IsArchive);
			_commands["EditDocumentCommand"] = new DelegateCommand<IReadyToSendDocumentAdapter>(EditHandler);
			_commands["ExportDocumentCommand"] = new DelegateCommand<IReadyToSendDocumentAdapter>(ExportHandler);
			_commands["ShowSignerCert"] = new DelegateCommand<IReadyToSendDocumentAdapter>(ShowSignerCertHandler);
			_commands["CheckDocumentCommand"] = new DelegateCommand<IReadyToSendDocumentAdapter>(HandleViewWithCheck,
				(x) => _connection != null && !_connection.Company.IsArchive);

			// Bulk remove and check also require at least one checked document on the current
			// page.
			_commands["RemoveCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(HandleRemoveCommand, () => _connection != null && !_connection.Company.IsArchive &&
				Documents.Any(d => d.IsChecked)));

			_commands["TalmetraCheckCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(HandleTalmetraCheckCommand, () => _connection != null && !_connection.Company.IsArchive && Documents.Any(d => d.IsChecked)));
		}

		/// <summary>
		/// Reloads the current page from _lastDocumentsQuery; passing true first recounts all
		/// matching documents so the pager total stays correct after filter or content changes.
		/// </summary>
		private void UpdateDocumentsPerPage(bool recalcItemsCount)
		{
			if (!_lastDocumentsQuery.HasValue)
				return;

			// Clearing first makes the view show an empty list and the busy flag while the query
			// runs.
			_documents = null;

			RaisePropertyChanged(() => Documents);
			IsBusy = true;

			// The query runs on a task wrapped by the errors handler service; its result is the
			// mapped page.
			Task.Factory.StartNew(_errorsHandlerService.CreateFunction(this, "UpdateDocumentsPerPage", "Start Task", () =>
			{

				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.required))
				{
					IDocumentRepository docRepo = _dalFacade.Repositories.DocumentRepository;

					// The query parameter is a struct, so this copy can be altered for counting
					// and paging without changing the stored query.
					TaxDocumentQueryParam queryParams = _lastDocumentsQuery.Value;

					if (recalcItemsCount)
					{
						// Paging is removed before counting so the total covers every matching
						// document, not just one page.
						queryParams.TakeCount = null;
						queryParams.SkipCount = null;

						TotalItemsCount = (int)docRepo.QueryCount(queryParams);
					}

					// Example: page 3 with 5 items per page gives TakeCount 5 and SkipCount 10,
					// newest documents first.
					queryParams.OrderByCreationDate = OrderBy.Desc;
					queryParams.TakeCount = ItemsPerPage;
					queryParams.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;

					return docRepo.Query(queryParams).Select(e => Map(e)).ToList();
				}
			}

			)).ContinueWith(t =>
			{
				_runInUI(() =>
				{
					_documents = new ObservableCollection<IReadyToSendDocumentAdapter>(t.Result);
					RaisePropertyChanged(() => Documents);
					// TotalItemsCount was set on the background thread, so the notification is
					// raised again here.
					RaisePropertyChanged(() => TotalItemsCount);
					IsBusy = false;
					RaisePropertyChanged(() => StateSelection);
				}

			);
			});
		}

		/// <summary>
		/// Only the first signature is examined; its certificate is looked up by thumbprint in the
		/// crypto service's certificate locator and shown with the system certificate dialog.
		/// </summary>
		private void ShowSignerCertHandler(IReadyToSendDocumentAdapter adapter)
		{
			ISignature signatures = LoadDocument(adapter).Signatures.FirstOrDefault();
			if (signatures != null)
			{
				var sign = _cryptoService.CertLocator.FindCert(signatures.CertificateThumbprint);
				if (sign != null)
				{
					X509Certificate2UI.DisplayCertificate(sign);
				}
				else
				{
					InfoDialog.Raise("Сертификат не найден в хранилище");
				}
			}
			else
			{
				InfoDialog.Raise("Отсутствуют подписи");
			}
		}

		/// <summary>
		/// Wraps a document with the display name computed by the document info factory.
		/// </summary>
		private IReadyToSendDocumentAdapter Map(IDocument doc)
		{
			string name = _documentInfoFactory.GetName(doc);

			return new ReadyToSendDocumentAdapter(doc, name);
		}

		/// <summary>
		/// arg.Connection is dereferenced right away, so a filter event must carry a connection;
		/// the connection and breadcrumb update even when no query is supplied.
		/// </summary>
		private void OnfilterChanged(ReadyToSendDocumentsFilterChangedArg arg)
		{
			_cacheDirtyFilter = arg;

			_connection = arg.Connection;

			NavigationPathInfo = new NavigationPathInfo(String.Format("{0}/{1}",
				_connection.Company.TitleWithComment, RelativeNavigationPath));


			// Without a query filter, the previous query and page stay as they are.
			if (arg.QueryFilter.HasValue)
			{
				_lastDocumentsQuery = arg.QueryFilter;
				UpdateDocumentsPerPage(true);
			}

			RaisePropertyChanged(() => Caption);
		}

		/// <summary>
		/// Opens a progress host, then runs a check of one document reloaded with its send data,
		/// showing the check results.
		/// </summary>
		private void HandleViewWithCheck(IReadyToSendDocumentAdapter adapter)
		{
			BaseCanCloseContent host = _hostFactory.CreateHost();
			DialogRequest.Raise(host);

			_regionManager.RequestNavigate(host.RegionName,
				CommonViewNames.ProgressReportView);

			var activities = new Dictionary<IActivity, Action>();

			using (_uowService.GetScope())
			{
				var includes = _dalFacade.Includes.DocumentIncludes.IncludeSendData;

				var doc = _dalFacade.Repositories.DocumentRepository.Reload(adapter.Document, includes);

				IDocumentCheckActivity checkActivity =
						_taxActivities.GetDocumentCheckActivity(doc);

				checkActivity.SetShowCheckResultsTo(true);

				// For activities that can show their result inline, the region is cleared before
				// each add so it holds only the latest check view.
				if (checkActivity is IDocumentCheckDisplayEmbeddedActivity)
				{
					((checkActivity as IDocumentCheckDisplayEmbeddedActivity)).SetShowInPanelAction(
						view =>
						{
							_regionManager.ClearRegionSafely("tax:ReadyToSendCheckRegion");
							_regionManager.AddToRegion("tax:ReadyToSendCheckRegion", view);
						});
				}

				// No extra action runs when the check completes.
				activities.Add(checkActivity, () => { });
			}

			var arg = new ActivityRunReportingEventArg("Проверка документов", "Проверка документов завершена!", activities)
				{
					AfterProgressViewClosed = () =>
					{
						using (_uowService.GetScope())
						{
							adapter.Document = _dalFacade.Repositories.DocumentRepository.Reload(adapter.Document);
						}

						RaisePropertyChanged(() => Documents);
					}
				};

			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(arg);
		}

		/// <summary>
		/// Writes the document content to a user-chosen file and each attachment into the same
		/// folder under its original name; File.Create overwrites existing files.
		/// </summary>
		private void ExportHandler(IReadyToSendDocumentAdapter adapter)
		{
			String filename;
			var fileDlg = new SaveFileDialog
			{
				Title = Text.ExportSaveDialogTitle
			};
			var document = LoadDocument(adapter);
			Stream cont = document.Content;

			try
			{
				// An empty content stream reports an error instead of opening the save dialog.
				if (cont.Length > 0)
				{
					fileDlg.FileName = document.OriginalName;
					bool? res = fileDlg.ShowDialog();
					if (res ?? false)
					{
						filename = fileDlg.FileName;
						SaveStreamToFile(filename, cont);
						foreach (IAttachment a in document.Attachments)
						{
							SaveStreamToFile(Path.Combine(Path.GetDirectoryName(filename), a.OriginalName), a.Content);
						}

						InfoDialog.Raise(Text.ExportSuccess);
					}
				}
				else
				{
					ErrorDialog.Raise(Text.NoFileContent);
				}

			}
			catch (Exception ex)
			{
				ErrorDialog.Raise(String.Format("{0} : {1}", Text.ExportAbort, ex.Message));
			}
		}

		private void ImportHandler()
		{

		}

		/// <summary>
		/// One-shot handler: it unsubscribes on its first call, and only a false value triggers the
		/// list recount and tree update.
		/// </summary>
		private void RefreshOnFinished(bool isWork)
		{
			if (!isWork)
			{
				UpdateDocumentsPerPage(true);
				UpdateTree();
			}
			_eventAggregator.GetEvent<ProgressReportWorkEvent>().Unsubscribe(RefreshOnFinished);
		}

		/// <summary>
		/// The checked adapters are copied before the confirmation, so later selection changes do
		/// not affect which documents are removed.
		/// </summary>
		private void HandleRemoveCommand()
		{
			var listDocAdapter = Documents.Where(d => d.IsChecked).ToList();

			try
			{
				ConfirmDialog.Raise(listDocAdapter, CommandInfo.GetInfo<List<IReadyToSendDocumentAdapter>>("utility:OKCommand",
					x =>
					{
						var activities = new Dictionary<IActivity, Action>();

						using (_uowService.GetScope())
						{
							foreach (var item in listDocAdapter)
							{
								// Each document is reloaded with its route, which the remove
								// activity is given together with the current connection.
								item.Document = _dalFacade.Repositories.DocumentRepository.Reload(item.Document,
																_dalFacade.Includes.DocumentIncludes.IncludeRoute);

								var removeActivity = _taxActivities.GetRemoveDocumentsActivity(item.Document, _connection, false);
								// Every removal's completion action runs UpdateAction, so a batch
								// of N documents triggers N refreshes.
								activities.Add(removeActivity, () => UpdateAction());
							}
						}

						RunRemoveActivities(activities);
					}));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Runs a check for every checked document in one progress run, then saves all of them and
		/// swaps the saved instances back into the matching adapters.
		/// </summary>
		private void HandleTalmetraCheckCommand()
		{
			BaseCanCloseContent host = _hostFactory.CreateHost();

			DialogRequest.Raise(host);

			_regionManager.RequestNavigate(host.RegionName,
				CommonViewNames.ProgressReportView);

			// This query is lazy; it is enumerated inside the scope below against the checked
			// state at that time.
			var documents = Documents.Where(d => d.IsChecked);

			var activities = new Dictionary<IActivity, Action>();

			var docs = new List<IDocument>();

			using (_uowService.GetScope())
			{
				var includes = _dalFacade.Includes.DocumentIncludes.IncludeSendData;
				var repo = _dalFacade.Repositories.DocumentRepository;
				foreach (var d in documents.Select(d => d.Document))
				{
					var doc = repo.Reload(d, includes);
					docs.Add(doc);

					var checkActivity = _taxActivities.GetDocumentCheckActivity(doc);

					activities.Add(checkActivity, () => { });
				}
			}

			var arg = new ActivityRunReportingEventArg("Проверка документов", "Проверка документов завершена", activities)
			{
				AfterProgressViewClosed = () =>
				{
					// All reloaded documents are saved in a single scope that is committed once.
					using (var scope = _uowService.GetScope())
					{
						foreach (var doc in docs)
						{
							_dalFacade.Repositories.DocumentRepository.Save(doc);
						}

						scope.Commit();
					}

					// Adapters are matched by Identifier; adapters with no checked match keep
					// their current document.
					foreach (var adapter in _documents)
					{
						IDocument doc = docs.FirstOrDefault(e => e.Identifier == adapter.Document.Identifier);
						if (doc.IsNotNull())
							adapter.Document = doc;
					}

					RaisePropertyChanged(() => Documents);
				}
			};

			_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(arg);
		}


		/// <summary>
		/// Toggles all rows at once: if any row is checked, all are unchecked, otherwise all are
		/// checked. Example: with 2 of 5 checked, the result is 0 checked.
		/// </summary>
		private void CheckUncheckHandler()
		{

			if (Documents.IsNull())
				return;

			// The assigned value is replaced by the getter's recomputation once the rows change
			// below.
			StateSelection = !StateSelection;

			if (Documents.Any(e => e.IsChecked))
			{
				Documents.ToList().ForEach(e => e.IsChecked = false);

				RaisePropertyChanged(() => StateSelection);

				return;
			}

			Documents.ToList().ForEach(e => e.IsChecked = true);

			RaisePropertyChanged(() => StateSelection);
		}

		/// <summary>
		/// Single-document form of HandleRemoveCommand: confirm, reload with route, then run one
		/// remove activity.
		/// </summary>
		private void RemoveHandler(IReadyToSendDocumentAdapter adapter)
		{
			ConfirmDialog.Raise(adapter, CommandInfo.GetInfo<IReadyToSendDocumentAdapter>("utility:OKCommand",
					x =>
					{
						var activities = new Dictionary<IActivity, Action>();

						using (_uowService.GetScope())
						{
							adapter.Document = _dalFacade.Repositories.DocumentRepository.Reload(adapter.Document,
															_dalFacade.Includes.DocumentIncludes.IncludeRoute);

							var removeActivity = _taxActivities.GetRemoveDocumentsActivity(adapter.Document, _connection, false);
							activities.Add(removeActivity, () => UpdateAction());
						}

						RunRemoveActivities(activities);
					}));
		}

		/// <summary>
		/// Opens the progress host, publishes the removal activities, and then subscribes
		/// RefreshOnFinished to the work event so the list refreshes after the run.
		/// </summary>
		private void RunRemoveActivities(IDictionary<IActivity, Action> activities)
		{
			BaseCanCloseContent host = _hostFactory.CreateHost();

			DialogRequest.Raise(host);

			_regionManager.RequestNavigate(host.RegionName,
				CommonViewNames.ProgressReportView);

			_eventAggregator.GetEvent<ActivityRunReportingEvent>()
				.Publish(new ActivityRunReportingEventArg("Удаление сообщений", "Удаление завершено", activities));

			_eventAggregator.GetEvent<ProgressReportWorkEvent>().Subscribe(RefreshOnFinished);
		}

		/// <summary>
		/// Reloads the document with tax, route and signature data, then lets the document info
		/// open its own view in a new dialog host; closing it runs UpdateAction.
		/// </summary>
		private void EditHandler(IReadyToSendDocumentAdapter adapter)
		{
			IDocumentInfo docInfo = ReloadDocInfo(adapter, false);

			Action<String> navigateAction =
			viewName =>
			{
				BaseCanCloseContent host = _hostFactory.CreateHost();

				DialogRequest.Raise(host);

				_regionManager.RequestNavigate(host.RegionName, viewName);
			};

			docInfo.Open(navigateAction, false, () => UpdateAction());
		}

		/// <summary>
		/// Publishes a status change with a null payload, updates the tree, and replays the cached
		/// filter, which reloads the page with a recount; it assumes a filter event has arrived
		/// earlier.
		/// </summary>
		private void UpdateAction()
		{
			_eventAggregator.GetEvent<ChangeDocumentStatusEvent>().Publish(null);
			UpdateTree();
			OnfilterChanged(_cacheDirtyFilter);
		}

		/// <summary>
		/// The reload happens inside a scope; the info object is built from the reloaded document
		/// after the scope ends, with or without check results depending on the flag.
		/// </summary>
		private IDocumentInfo ReloadDocInfo(IReadyToSendDocumentAdapter adapter, bool showCheckResult)
		{
			IDocument doc;

			IDocumentInfo docInfo;

			using (_uowService.GetScope())
			{
				var includes = _dalFacade.Includes.DocumentIncludes;

				var includeTax = includes.IncludeTax;
				var includeRoute = includes.IncludeRoute;
				var includeSignatures = includes.IncludeSignatures;

				doc = _dalFacade.Repositories.DocumentRepository.Reload(adapter.Document,
					includeTax.With(includeRoute).With(includeSignatures));
			}

			if (showCheckResult)
			{
				docInfo = _documentInfoFactory.GetInfoWithCheck(doc);
			}
			else
			{
				docInfo = _documentInfoFactory.GetInfoAbout(doc);
			}

			return docInfo;
		}

		/// <summary>
		/// Asks the navigation tree to update the Documents node of the current connection; it
		/// needs _connection to be set.
		/// </summary>
		private void UpdateTree()
		{
			TaxTreeNodeSelectionArg arg = new TaxTreeNodeSelectionArg(NavigationTreeSelectionMode.Update,
				NavigationTreeNodes.Documents, _connection.Identifier);

			_eventAggregator.GetEvent<TaxTreeNodeSelectionEvent>().Publish(arg);
		}

		/// <summary>
		/// Rewinds the stream and copies it into a new file whose buffer size is the stream length;
		/// a zero-length stream creates no file.
		/// </summary>
		public void SaveStreamToFile(String filename, Stream stream)
		{
			if (stream.Length != 0)
			{
				stream.Position = 0;

				using (var fs = File.Create(filename, (int)stream.Length))
				{
					stream.StreamCopyTo(fs);
					fs.Close();
					// The source stream is closed here, so callers cannot read it again after
					// saving.
					stream.Close();
				}
			}
		}

		#region INavigationAware

		/// <summary>
		/// The view model stays alive in its region after navigating away.
		/// </summary>
		public bool KeepAlive
		{
			get { return true; }
		}

		/// <summary>
		/// Navigation is always confirmed, and this instance is reused for every navigation
		/// request.
		/// </summary>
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

		#endregion

		#region IReadyToSendDocumentsViewModel

		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		/// <summary>
		/// Each enumeration re-sorts the current page by creation date, newest first, and yields
		/// nothing while _documents is null.
		/// </summary>
		public IEnumerable<IReadyToSendDocumentAdapter> Documents
		{
			get
			{
				if (_documents.IsNotNull())
				{
					foreach (var item in _documents.OrderByDescending(m => m.Document.CreationDate))
					{
						yield return item;
					}
				}
			}
		}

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
		/// Empty until a connection is known, and empty when the company title is null.
		/// </summary>
		public String Caption
		{
			get
			{
				return _connection.IsNotNull() ? _connection.Company.TitleWithComment ?? "" : "";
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
		#endregion

		#region Helpers

		/// <summary>
		/// Reloads the adapter's document with its send data inside a short scope; the signature
		/// and export paths read from this copy.
		/// </summary>
		private IDocument LoadDocument(IReadyToSendDocumentAdapter adapter)
		{
			IDocument doc;

			using (_uowService.GetScope())
			{
				IDocumentRepository repo = _dalFacade.Repositories.DocumentRepository;
				IInclude<IDocument> includes = _dalFacade.Includes.DocumentIncludes.IncludeSendData;

				doc = repo.Reload(adapter.Document, includes);
			}

			return doc;
		}

		#endregion
	}
}
