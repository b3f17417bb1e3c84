/*
 * Builds a tax-risk analysis report for a company and year on a background task and hands the
 * result to the view through an adapter. ContextInit cancels any earlier run and reloads the
 * context's documents with tax data and routes. For three particular form codes it can add
 * matching filings from the previous year. It then passes everything to the risk analyser and
 * applies the adapter, company name, year and busy flag on the UI thread. The Complete command
 * navigates back to the parameters view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
	public class TaxRiskAnalysisReportViewModel : WithCommandsViewModel, IWizardContextProvider<TaxRiskAnalysisReportContext>, INavigationAware, IRegionMemberLifetime
	{
		private IEventAggregator _eventAggregator;
		private IRegionManager _regionManager;
		private ITaxDalFacade _dalFacade;
		private ITaxUoWService _uowService;

		private bool _isBusy;
		private ICompany _company;
		private int _year;

		private IDocInfrastructureStatusService _docStatusService;
		private IFormSchemasFacade _formsFacade;
		private CancellationTokenSource _cts;

		private IHostContentFactory _hostFactory;
		private IZendatraRiskAnalyser _zendatraRiskAnalyser;

		public TaxRiskAnalysisReportViewModel(IEventAggregator eventAggregator,
		                                      IRegionManager regionManager,
		                                      ITaxUoWService uowService,
		                                      ITaxDalFacade dalFacade,
		                                      IFormSchemasFacade formsFacade,
		                                      IDocInfrastructureStatusService docStatusService,
		                                      IHostContentFactory hostFactory,
		                                      IZendatraRiskAnalyser zendatraRiskAnalyser,
		                                      CompanyTreeViewContext treeContext)
		{
			_eventAggregator = eventAggregator;
			_regionManager = regionManager;
			_uowService = uowService;
			_dalFacade = dalFacade;

			_formsFacade = formsFacade;
			_docStatusService = docStatusService;

			_hostFactory = hostFactory;
			_zendatraRiskAnalyser = zendatraRiskAnalyser;

			// The company is read once at construction; ContextInit works with context.Company
			// instead.
			_company = treeContext.Company;

			DialogRequest = new CanCloseUserDialogRequestt();
			ConfigureCommands();

			// The backing field is set directly, so no change notification is raised; the view
			// starts busy until the first ContextInit finishes.
			_isBusy = true;
		}

		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		public UserDialogRequest InfoDialog { get; private set; }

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
		/// Наименование организации
		/// </summary>
		private string _companyName;
		public string CompanyName
		{
			get
			{
				return _companyName;
			}
			set
			{
				_companyName = value;
				RaisePropertyChanged(() => CompanyName);
			}
		}

		/// <summary>
		/// Год
		/// </summary>
		public int Year
		{
			get
			{
				return _year;
			}
			set
			{
				_year = value;
				RaisePropertyChanged(() => Year);
			}
		}

		/// <summary>
		/// Адаптер для отчета налоговый аналитики
		/// </summary>
		private TaxRiskAnalysisReportAdapter _adapter;
		public TaxRiskAnalysisReportAdapter Adapter
		{
			get
			{
				return _adapter;
			}
			set
			{
				_adapter = value;
				RaisePropertyChanged(() => Adapter);
			}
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

		/// <summary>
		/// Returning false lets Prism remove this view from its region once navigation leaves it.
		/// </summary>
		public bool KeepAlive { get { return false; } }

		/// <summary>
		/// Конфигурирование команд
		/// </summary>
		private void ConfigureCommands()
		{
			Commands["Сomplete"] = new DelegateCommand(OnСompleteHandle);
		}


		/// <summary>
		/// Контекст загружен
		/// </summary>
		public void ContextInit(TaxRiskAnalysisReportContext context, Action<Exception> onErrorCallback)
		{
			// Cancelling the previous source also cancels the continuation registered with its
			// token, so a slower earlier run cannot overwrite the adapter of a newer one.
			if(_cts != null)
			{
				_cts.Cancel();
			}

			_cts = new CancellationTokenSource();

			IsBusy = true;
			Task.
				Factory.
				StartNew<ИРезультатАнализаНалоговыхРисков>(() =>
				{
					ИРезультатАнализаНалоговыхРисков result = null;
					try
					{
						IEnumerable<IDocument> resultDocuments;
						// All repository reads share one unit-of-work scope that suppresses
						// transactions. Every query result is materialized before the scope is
						// disposed.
						using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressTransaction))
						{
							var connection =
								_dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam { CompanyIdentifier = context.Company.Identifier }).FirstOrDefault();

							var documentRepository = _dalFacade.Repositories.DocumentRepository;
							var includes = _dalFacade.Includes.DocumentIncludes;

							var specifiedKnd = new[]
									{
										"1151006",
										"1152017",
										"1151059"
									};

							var specifiedDocuments = context.Documents.Where(d => specifiedKnd.Contains(d.Knd));
							// Остальные документы перезагружаем с налоговыми данными и маршрутами
							var docsExceptSpecified = context.Documents.Except(specifiedDocuments);
							// ToArray forces the reloads now, while the scope is still open.
							docsExceptSpecified = docsExceptSpecified.Select(d => documentRepository.Reload(d, includes.IncludeTax.With(includes.IncludeRoute))).ToArray();

							if(specifiedDocuments.Any())
							{
								specifiedDocuments = specifiedDocuments.Select(d => documentRepository.Reload(d, includes.IncludeTax.With(includes.IncludeRoute))).ToArray();
							}

							if(connection != null && specifiedDocuments.Any())
							{

								// This targets the previous year, one less than context.Year, on
								// the same connection. It is limited to the form codes of the
								// specified documents and to the listed period codes.
								var taxParam = new TaxDocumentQueryParam
								{
									RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() },
									Year = (context.Year - 1),
									KndCollection = specifiedDocuments.Select(x => x.Knd).ToArray(),
									PeriodCodes = new[]
											{
												"12",
												"16",
												"24",
												"28",
												"34",
												"46",
												"56",
												"68",
												"82",
												"90",
												"94"
											}
								};

								if(context.Route != null)
									taxParam.ByTaxRouteIdentifier = context.Route.Identifier;

								// Отбираем документы с которыми работаем
								var groupsStatusAndKnd = specifiedDocuments.GroupBy(x => new { Knd = x.Knd, Status = _docStatusService.GetStatementStatusOf(x) })
									.Select(x => x.Key)
									.GroupBy(x => x.Knd, x => x.Status);
								// This query is deferred, so each enumeration runs the query and
								// the reloads again. Manual mode enumerates it once; auto mode may
								// enumerate it twice, through the fallback.
								var previousYearDocuments = documentRepository
									.Query(taxParam).Where(x => groupsStatusAndKnd.Any(y => y.Key == x.Knd && y.Contains(_docStatusService.GetStatementStatusOf(x))))
									.Select(x => documentRepository.Reload(x, includes.IncludeTax.With(includes.IncludeRoute)));

								// In manual mode, every matching previous-year filing is added.
								if(!context.IsAutoMode)
									specifiedDocuments = specifiedDocuments.Concat(previousYearDocuments.ToArray());
								else
								{
									// Auto mode prefers an accepted filing with the highest
									// correction number; filings without tax data are skipped.
									// When several share the highest correction number, the one
									// created last wins.
									var previousYearDocument = previousYearDocuments.Where(d => d.Tax != null)
										.Where(d => _docStatusService.GetStatementStatusOf(d) == StatementStatus.Accepted)
										.OrderByDescending(x => x.Tax.CorrectionNumber)
										.ThenByDescending(x => x.CreationDate).FirstOrDefault();

									// If no accepted filing has tax data, the most recently
									// created accepted filing is taken without regard to tax data.
									// If none is accepted, nothing is added.
									if(previousYearDocument == null)
									{
										previousYearDocument = previousYearDocuments.Where(d => _docStatusService.GetStatementStatusOf(d) == StatementStatus.Accepted)
										                                            .OrderByDescending(x => x.CreationDate).FirstOrDefault();
									}
									if(previousYearDocument != null)
										specifiedDocuments = specifiedDocuments.Concat(new[] { previousYearDocument });
								}
							}

							specifiedDocuments.Select(d => documentRepository.Reload(d, includes.IncludeTax.With(includes.IncludeRoute))).ToArray();
							// Specified documents, including any previous-year additions, come
							// first, followed by the other reloaded documents.
							resultDocuments = specifiedDocuments.Concat(docsExceptSpecified).ToArray();
						}

						// The analysis runs after the repository scope has closed, using only the
						// materialized documents.
						result = _zendatraRiskAnalyser.Analyse(context.Company, context.Year, resultDocuments);
					}
					catch(Exception ex)
					{
						// The callback runs on the worker thread. Rethrowing faults the task, so
						// the continuation below returns without touching the view.
						onErrorCallback(ex);
						throw;
					}
					return result;
				}, _cts.Token).ContinueWith(t =>
				{
					// A canceled or faulted task leaves the current adapter, name and year as they
					// were.
					if(t.IsCanceled || t.Exception != null)
					{
						return;
					}

					// The adapter is built on the worker thread; only the property assignments are
					// marshalled to the UI thread.
					var adapter = new TaxRiskAnalysisReportAdapter(t.Result);

					if(t.IsCanceled)
						return;

					// Bound properties must change on the dispatcher thread. IsBusy is cleared
					// last, after the data is in place.
					UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
					                                                                              {
						                                                                              Adapter = adapter;

						                                                                              CompanyName = context.Company.CompanyFullName;
						                                                                              Year = context.Year;
						                                                                              IsBusy = false;
					                                                                              }));

				}, _cts.Token);
		}

		/// <summary>
		/// Перейти к "Вернуться к исходным параметрам"
		/// </summary>
		public void OnСompleteHandle()
		{
			// The region is addressed by its string name. Because KeepAlive is false, this view is
			// removed as the parameters view replaces it.
			_regionManager.NavigateView<TaxRiskAnalysisParametresView>("an:RiskAnalisysPartRegion");
		}
	}
}
