/*
 * Drives a screen that loads a company's tax filings for a chosen year and optional route, then
 * passes a chosen set of them to a risk-analysis report view. Each assignment to SelectedYear or
 * SelectedRoute calls LoadDocuments. It queries the connection and documents on a background task,
 * then fills three caches on the UI dispatcher: a flat list for manual picking, one picked filing
 * per form code and status for auto mode, and warnings for expected form codes that no picked
 * filing covers. IsAutoMode chooses which cache is shown. Continue builds the report context from
 * what is shown, while Import runs file-import activities and reloads afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using FinancialAnalysis.LogicLayer.Shared;
using System.Windows.Forms;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Repository.Constants;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// Because KeepAlive is false, the region drops this instance after navigating away; the error
	/// callback in OmContinue therefore finds the newly created parameters view model through the
	/// region.
	/// </summary>
	public class TaxRiskAnalysisParametresViewModel : WithCommandsViewModel, INavigationAware, IRegionMemberLifetime
	{
		#region Injections

		private readonly IEventAggregator _eventAggregator;
		private readonly IRegionManager _regionManager;
		private readonly ITaxDalFacade _dalFacade;
		private readonly ITaxUoWService _uowService;
		private readonly IHostContentFactory _hostFactory;
		private readonly ITaxAnalyzeImporter _importer;
		private readonly IDocumentInfoFactory _docInfoFactory;
		private readonly IFormSchemasFacade _formsFacade;
		private readonly IDocInfrastructureStatusService _docStatusService;

		#endregion

		public TaxRiskAnalysisParametresViewModel(
			IEventAggregator eventAggregator,
			IRegionManager regionManager,
			ITaxUoWService uowService,
			ITaxDalFacade dalFacade,
			IFormSchemasFacade formsFacade,
			IDocInfrastructureStatusService docStatusService,
			IHostContentFactory hostFactory,
			ITaxAnalyzeImporter importer,
			CompanyTreeViewContext treeContext,
			IDocumentInfoFactory docInfoFactory)
		{
			_eventAggregator = eventAggregator;
			_regionManager = regionManager;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_formsFacade = formsFacade;
			_docStatusService = docStatusService;
			_hostFactory = hostFactory;
			_importer = importer;
			// Captured once; every connection query in LoadDocuments filters by this company's
			// Identifier.
			_company = treeContext.Company;
			_docInfoFactory = docInfoFactory;

			// The field is set directly because the IsAutoMode setter calls
			// _continueCommand.RaiseCanExecuteChanged, and that command does not exist until
			// ConfigureCommands runs.
			_isAutoMode = true;

			ErrorDialog = new UserDialogRequest();
			InfoDialog = new UserDialogRequest();
			DialogRequest = new CanCloseUserDialogRequestt();

			// Must run before SelectedYear is assigned: that setter calls LoadDocuments, which
			// sets IsBusy, and the IsBusy setter uses _continueCommand.
			ConfigureCommands();
			// Assigning the year here already starts the first background load, for the current
			// calendar year.
			SelectedYear = DateTime.Now.Year;
		}

		#region Active properties

		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		public UserDialogRequest ErrorDialog { get; private set; }

		public UserDialogRequest InfoDialog { get; private set; }

		private bool _isAutoMode;

		public bool IsAutoMode
		{
			get { return _isAutoMode; }
			set
			{
				if (_isAutoMode == value)
					return;
				_isAutoMode = value;
				RaisePropertyChanged(() => IsAutoMode);

				// Switching modes only swaps in the caches from the last completed load, with no
				// new query. In manual mode the first cached document is preselected, so Continue
				// can be enabled at once.
				if (IsAutoMode)
				{
					Documents = null;
					SelectedDocuments = null;
					AutoDocuments = _cachedAutoDocuments;
					Warnings = _cachedWarnings;
				}
				else
				{
					AutoDocuments = null;
					Warnings = null;
					Documents = _cachedDocuments;
					if (_cachedDocuments != null && _cachedDocuments.Any())
						SelectedDocuments = new[] { _cachedDocuments.First() };
					else
						SelectedDocuments = null;
				}

				_continueCommand.RaiseCanExecuteChanged();
			}
		}

		private IEnumerable<Warning> _warnings;
		public IEnumerable<Warning> Warnings
		{
			get { return _warnings; }
			private set
			{
				// The stored value is an ObservableCollection built from the given sequence. Null
				// is also passed in here when leaving auto mode or when a load found no
				// connection.
				_warnings = value.With(x => new ObservableCollection<Warning>(x));
				RaisePropertyChanged(() => Warnings);
			}
		}

		private bool _conectionNoExist;

		public bool ConectionNoExist
		{
			get { return _conectionNoExist; }
			set
			{
				// Within this class it is only set, to true, from the LoadDocuments background
				// task when the company has no connection, and it is never reset.
				_conectionNoExist = value;
				RaisePropertyChanged(() => ConectionNoExist);
			}
		}

		private bool _isBusy;

		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
				// Continue stays disabled while a load is running.
				_continueCommand.RaiseCanExecuteChanged();
			}
		}

		private readonly ICompany _company;

		private int _selectedYear;
		public int SelectedYear
		{
			get { return _selectedYear; }
			set
			{
				_selectedYear = value;
				RaisePropertyChanged(() => SelectedYear);
				// Every assignment reloads, even when the value is unchanged.
				LoadDocuments();
			}
		}

		/// <summary>
		/// Source for the most recent load; each new LoadDocuments call cancels it before replacing
		/// it.
		/// </summary>
		private CancellationTokenSource _ctsLoadDocuments;

		private IEnumerable<ITaxRoute> _routes;
		public IEnumerable<ITaxRoute> Routes
		{
			get { return _routes; }
			protected set
			{
				_routes = value;
				RaisePropertyChanged(() => Routes);
			}
		}

		private ITaxRoute _selectedRoute;
		public ITaxRoute SelectedRoute
		{
			get { return _selectedRoute; }
			set
			{
				_selectedRoute = value;
				RaisePropertyChanged(() => SelectedRoute);
				// Also assigned automatically when the connection has exactly one route, and that
				// assignment starts a second load that cancels the first.
				LoadDocuments();
			}
		}

		private IEnumerable<GroupDocumentsAdapter> _autoDocuments;
		public IEnumerable<GroupDocumentsAdapter> AutoDocuments
		{
			get { return _autoDocuments; }
			private set
			{
				_autoDocuments = value;
				RaisePropertyChanged(() => AutoDocuments);
			}
		}

		private IEnumerable<SimpleDocumentAdapter> _documents;
		public IEnumerable<SimpleDocumentAdapter> Documents
		{
			get { return _documents; }
			private set
			{
				_documents = value;
				RaisePropertyChanged(() => Documents);
			}
		}

		/// <summary>
		/// Non-generic so a multi-select list can bind to it. OmContinue casts its items to
		/// SimpleDocumentAdapter.
		/// </summary>
		private IEnumerable _selectedDocuments;
		public IEnumerable SelectedDocuments
		{
			get { return _selectedDocuments; }
			set
			{
				_selectedDocuments = value;
				_continueCommand.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => SelectedDocuments);
			}
		}

		#endregion

		#region Navigation

		// Получает признак того, что данный объект может обрабатывать определенный запрос на навигацию
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Accepts every navigation request, so the region may reuse an existing instance.
			return true;
		}

		// Уведомляет о том, что объект был переключен с текущего представления
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		// Уведомляет, что объект был переключен на текущее представление
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		// Получим ли сохранил ли этот объект режим жизни
		public bool KeepAlive
		{
			// False lets the region remove this view model once it navigates elsewhere.
			get { return false; }
		}

		#endregion

		#region Commands impl

		private void ConfigureCommands()
		{
			_commands["Import"] = new DelegateCommand(OmImport);
			// Only Continue has a can-execute predicate, and its reference is kept so the setters
			// can call RaiseCanExecuteChanged.
			_continueCommand = new DelegateCommand(OmContinue, OnCanContinue);
			_commands["Continue"] = _continueCommand;
		}

		private bool OnCanContinue()
		{
			// For example, manual mode with one selected document and no load running gives true,
			// while auto mode with an empty AutoDocuments gives false. MoveNext is used because
			// SelectedDocuments is non-generic.
			return !IsBusy &&
				((!IsAutoMode && SelectedDocuments != null && SelectedDocuments.GetEnumerator().MoveNext()) ||
				(IsAutoMode && AutoDocuments != null && AutoDocuments.Any()));
		}

		private DelegateCommand _continueCommand;

		private void OmContinue()
		{
			// Navigates first so the report view exists in the region; the next line then finds
			// that view and takes its ViewModel.
			_regionManager.NavigateView<TaxRiskAnalysisReportView>("an:RiskAnalisysPartRegion");

			var view = _regionManager.Regions["an:RiskAnalisysPartRegion"].Views.OfType<IView<TaxRiskAnalysisReportViewModel>>().FirstOrDefault().With(x => x.ViewModel);
			IEnumerable<LANBEREL.Tax.DAL.Entities.IDocument> docs = null;
			// Auto mode merges the documents of every group through the Union extension, while
			// manual mode takes the documents wrapped by the selected adapters.
			if (IsAutoMode)
				docs = AutoDocuments.Select(g => g.Documents).Union();
			else
				docs = SelectedDocuments.Cast<SimpleDocumentAdapter>().Select(a => a.Document);

			// A route-specific context is built only when a route is selected.
			var context = SelectedRoute != null ?
				new TaxRiskAnalysisReportContext(_company, SelectedRoute, SelectedYear, docs, IsAutoMode) :
				new TaxRiskAnalysisReportContext(_company, SelectedYear, docs, IsAutoMode);

			// The error callback is marshalled through the UI dispatcher before it navigates the
			// region back to the parameters view.
			view.ContextInit(context, error =>
			                            {
											UIThreadDispatcher.Instance
																	.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
																							{
																								_regionManager.NavigateView<TaxRiskAnalysisParametresView>("an:RiskAnalisysPartRegion");
																								// The region shows a new instance now, so the error goes to its dialog.
																								_regionManager.GetViewModel<TaxRiskAnalysisParametresViewModel>("an:RiskAnalisysPartRegion").Do(x => x.ErrorDialog.Raise(error.Message));
																							}));
			                            });
		}

		private void OmImport()
		{
			// Several files may be chosen; the using block disposes the dialog afterwards.
			using (var dlg = new OpenFileDialog { CheckFileExists = true, Multiselect = true })
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					var defActivities = new Dictionary<LANBEREL.Repository.Activities.IActivity, Action>();

					// First tries to import all chosen files as one group. If that fails, each
					// file is tried separately and failing files are dropped; for example, with 3
					// files of which 2 succeed, 2 activities are queued. Every activity is paired
					// with a null action.
					var info = _importer.GetImportGroupInfo(dlg.FileNames);
					if (info.IsImportSuccess)
					{
						defActivities.AddRange(info.ImportActivities.Select(a => new KeyValuePair<LANBEREL.Repository.Activities.IActivity, Action>(a, null)));
					}
					else
					{
						foreach (var file in dlg.FileNames)
						{
							var docInfo = _importer.GetImportInfo(file);
							if (docInfo.IsImportSuccess)
							{
								defActivities.Add(docInfo.ImportActivity, null);
							}
						}
					}

					if (defActivities.Count > 0)
					{
						// The host dialog is shown and its region navigated to the progress view
						// before the activities are published for running.
						var host = _hostFactory.CreateHost();
						DialogRequest.Raise(host);
						_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
						_eventAggregator
							.GetEvent<ActivityRunReportingEvent>()
							.Publish(new ActivityRunReportingEventArg("Импорт документа для анализа", "Данные подготовлены!",
													defActivities)
							{
								AfterProgressViewClosed = () =>
								{
									// Reloads so that the imported filings appear in the lists.
									LoadDocuments();
								}
							});
					}
					else
					{
						// Reached only when neither the group import nor any single-file import
						// succeeded.
						InfoDialog.Raise("Документ не может быть импортирован.");
					}
				}
			}
		}

		#endregion

		private void LoadDocuments()
		{
			// Cancels the previous load. The new token is captured locally so its continuation can
			// tell whether a newer load has since replaced it.
			if (_ctsLoadDocuments != null) _ctsLoadDocuments.Cancel();
			_ctsLoadDocuments = new CancellationTokenSource();

			var token = _ctsLoadDocuments.Token;
			IEnumerable<SimpleDocumentAdapter> loadedDocuments = null;
			IEnumerable<GroupDocumentsAdapter> loadedAutoDocuments = null;
			IEnumerable<Warning> loadedWarnings = null;

			// Set on the calling thread before the task starts, so Continue is disabled at once.
			IsBusy = true;
			System.Threading.Tasks.Task.Factory //старт в другом потоке
				.StartNew(() =>
				{
					// The reads run in a unit-of-work scope with the transaction suppressed.
					using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceSuppressTransaction))
					{
						var connRepo = _dalFacade.Repositories.ConnectionRepository;
						var connection = connRepo.Query(new ConnectionQueryParam
															{
																CompanyIdentifier = _company.Identifier
															})
															.FirstOrDefault();
                        
						// Without a connection, all three loaded lists stay null, and the
						// continuation still writes those nulls into the caches.
						if (connection.IsNotNull())
						{
							// Routes are filled once, on the UI thread. When there is exactly one
							// route, it is selected, and that assignment starts another load.
							if (Routes == null)
								UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
								{
									if (connection.Routes != null && connection.Routes.Any())
									{
										Routes = connection.Routes;
										// The Any check above ensures at least one route, so a
										// false Skip(1).Any() means exactly one.
										if (!Routes.Skip(1).Any()) 
											SelectedRoute = Routes.First();
									}
								}));
							var docRepo = _dalFacade.Repositories.DocumentRepository;
							// The form codes listed here are the same nine that
							// AnalysisReportingDetector.Detect checks for.
							var query = new TaxDocumentQueryParam
							{
								RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() },
								Year = SelectedYear,
								KndCollection = new[] { "0710099", "0710098", "1152016", "1151006", "1152017", "1151059", "1151001", "1151020", "1110018" },
								PeriodCodes = new [] { "12", "16", "24", "28", "34", "46", "56", "68", "82", "90", "94"}
							};
							// SelectedRoute is read on the background thread; when it is null, no
							// route filter is applied.
							if (SelectedRoute != null)
								query.ByTaxRouteIdentifier = SelectedRoute.Identifier;

							var incSet = _dalFacade.Includes.DocumentIncludes;
							// Includes tax data, used by the auto pick through
							// Tax.CorrectionNumber, and route data, used by
							// SimpleDocumentAdapter.Kpp.
							var documents = docRepo.Query(query, incSet.IncludeTax.With(incSet.IncludeRoute));

							// ToArray materialises the adapters here, so the status and name are
							// computed on the background thread.
							loadedDocuments = documents.Select(x =>
							{
								var status = _docStatusService.GetStatementStatusOf(x);
								var descr = _docInfoFactory.GetName(x);
								return new SimpleDocumentAdapter(x, descr, status);
							}).ToArray();

							// Groups by an anonymous key of form code and statement status, with
							// the status computed separately for each document.
							loadedAutoDocuments = documents.GroupBy(x =>
							{
								var status = _docStatusService.GetStatementStatusOf(x);
								return new { x.Knd, status };
							})
										.Select(g =>
										{
											// Within one (form code, status) group only filings
											// with tax data and Active status are candidates,
											// highest correction number first; a group with no
											// such filing yields nothing here. When candidates
											// share the highest correction number, the one with
											// the latest creation date wins.
											var corrDoc = g.Where(d => d.Tax != null).Where(d => _docStatusService.GetStatementStatusOf(d) == StatementStatus.Accepted).OrderByDescending(x => x.Tax.CorrectionNumber).ThenByDescending(x => x.CreationDate).FirstOrDefault();
											// Fallback: when a group has no candidate, it takes
											// the newest Accepted document from the whole result,
											// whatever its form code, so several groups can yield
											// the same filing. Null is returned only when no
											// document at all is Accepted.
											if (corrDoc == null) corrDoc = documents.Where(d => _docStatusService.GetStatementStatusOf(d) == StatementStatus.Accepted).OrderByDescending(x => x.CreationDate).FirstOrDefault();
											if (corrDoc == null) return null;
											// Each adapter wraps one document, is labelled with
											// the form's Label, and always carries Accepted
											// status.
											return new GroupDocumentsAdapter(new [] { corrDoc }, _formsFacade.GetFormInfo(corrDoc.Knd).With(d => d.Label), StatementStatus.Accepted);
										})
										.Where(a => a != null)
										.ToArray();

							var ard = new AnalysisReportingDetector(_formsFacade);
							// Warnings are based only on the auto-mode picks.
							loadedWarnings = ard.Detect(loadedAutoDocuments.Select(x => x.Documents).Union());
						}
						else
						{
							ConectionNoExist = true;
						}
					}
				}, _ctsLoadDocuments.Token)
				.ContinueWith(t =>
				{
					if (!t.IsCanceled && t.Exception == null)
					{
						UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
						{
							// Results from a load superseded after its task finished are discarded
							// here, on the UI thread.
							if (token.IsCancellationRequested)
								return;
							_cachedDocuments = loadedDocuments;
							_cachedAutoDocuments = loadedAutoDocuments;
							_cachedWarnings = loadedWarnings;
							// Same cache-to-display swap as the IsAutoMode setter, so the screen
							// matches the current mode.
							if (IsAutoMode)
							{
								Documents = null;
								SelectedDocuments = null;
								AutoDocuments = _cachedAutoDocuments;
								Warnings = _cachedWarnings;
							}
							else
							{
								AutoDocuments = null;
								Warnings = null;
								Documents = _cachedDocuments;
								if (_cachedDocuments != null && _cachedDocuments.Any())
									SelectedDocuments = new [] { _cachedDocuments.First() };
								else
									SelectedDocuments = null;
							}
							IsBusy = false;
						}));
					}
					else
					{
						// On fault or cancellation the caches are left as they were, and only the
						// busy flag is cleared, without going through the dispatcher.
						IsBusy = false;
					}
				}, _ctsLoadDocuments.Token);
		}

		/// <summary>
		/// Results of the last completed load, kept for both modes so that switching modes needs no
		/// query.
		/// </summary>
		private IEnumerable<SimpleDocumentAdapter> _cachedDocuments;
		private IEnumerable<GroupDocumentsAdapter> _cachedAutoDocuments;
		private IEnumerable<Warning> _cachedWarnings;

		#region Dependencies

		/// <summary>
		/// определитель ТРИ
		/// </summary>
		public class AnalysisReportingDetector
		{
			private readonly IFormSchemasFacade _formsFacade;
			private readonly ReportingPeriodInfoService _reportingPeriodSrv;

			public AnalysisReportingDetector( IFormSchemasFacade formsFacade)
			{
				_formsFacade = formsFacade;
				_reportingPeriodSrv = new ReportingPeriodInfoService();
			}

			/// <summary>
			/// Returns one Warning for each of the nine form codes that has no document, in the
			/// order checked. For example, documents covering only the first code give eight
			/// warnings.
			/// </summary>
			public IEnumerable<Warning> Detect(IEnumerable<IDocument> documents)
			{
				var byKnd = documents.GroupBy(x => x.Knd);

				var warnings = new List<Warning>();
				Action<string> verifyDocument = knd =>
				{
					// A missing group and an empty group both count as absent.
					if (byKnd.FirstOrDefault(x => x.Key == knd).With(x => x.FirstOrDefault()) == null)
						warnings.Add(new Warning(knd, _formsFacade.GetFormInfo(knd).With(x => x.Label)));
				};

				verifyDocument("0710099");
				verifyDocument("0710098");
				verifyDocument("1152016");
				verifyDocument("1151006");
				verifyDocument("1152017");
				verifyDocument("1151059");
				verifyDocument("1151001");
				verifyDocument("1151020");
				verifyDocument("1110018");

				return warnings;
			}
		}

		#endregion

		/// <summary>
		/// Names a form code that the selected documents lack, together with the form's label.
		/// </summary>
		public class Warning : BaseViewModel
		{
			private string _description;

			private string _knd;

			public Warning(string knd, string description)
			{
				Knd = knd;
				Description = description;
			}

			public string Knd
			{
				get { return _knd; }
				private set
				{
					_knd = value;
					RaisePropertyChanged(() => Knd);
				}
			}

			public string Description
			{
				get { return _description; }
				private set
				{
					_description = value;
					RaisePropertyChanged(() => Description);
				}
			}
		}

		/// <summary>
		/// Auto-mode row: in LoadDocuments it always holds a single picked document with Accepted
		/// status.
		/// </summary>
		public class GroupDocumentsAdapter : BaseViewModel
		{
			private IEnumerable<IDocument> _documents;

			private string _description;

			private StatementStatus _status;

			public GroupDocumentsAdapter(IEnumerable<IDocument> documents, string description, StatementStatus status)
			{
				Documents = documents;

				Description = description;
				Status = status;
			}

			public string Description
			{
				get { return _description; }
				set
				{
					_description = value;
					RaisePropertyChanged(() => Description);
				}
			}

			public StatementStatus Status
			{
				get { return _status; }
				private set
				{
					_status = value;
					RaisePropertyChanged(() => Status);
				}
			}

			/// <summary>
			/// Bindable(false) marks the document collection as not meant for binding; only
			/// Description and Status are for display.
			/// </summary>
			[Bindable(false)]
			public IEnumerable<IDocument> Documents
			{
				get { return _documents; }
				private set
				{
					_documents = value;
					RaisePropertyChanged(() => Documents);
				}
			}
		}

		public class SimpleDocumentAdapter : BaseViewModel
		{
			private IDocument _document;

			private string _description;

			private StatementStatus _status;

			public SimpleDocumentAdapter(IDocument document, string description, StatementStatus status)
			{
				Document = document;

				Description = description;
				Status = status;
			}

			[Bindable(false)]
			public IDocument Document
			{
				get { return _document; }
				private set
				{
					_document = value;
					RaisePropertyChanged(() => Document);
				}
			}

			public string Description
			{
				get { return _description; }
				set
				{
					_description = value;
					RaisePropertyChanged(() => Description);
				}
			}

			/// <summary>
			/// Read through to the wrapped document on every access and not cached.
			/// </summary>
			public DateTime CreateDate
			{
				get { return _document.CreationDate; }
			}

			public string Kpp
			{
				// Depends on RelatedRoute being loaded, which the IncludeRoute include in
				// LoadDocuments requests.
				get { return _document.RelatedRoute.KppString; }
			}

			public StatementStatus Status
			{
				get { return _status; }
				private set
				{
					_status = value;
					RaisePropertyChanged(() => Status);
				}
			}
		}
	}
}
