/*
 * Supplies EDO data for the base reporting-statistic repository. It loads incoming documents for a
 * set of connections or for a company, and computes per-company counter values into the inherited
 * _countersCache. It also keeps that cache in step with company edit, import, archive and refresh
 * events. Counter values come from a calculator obtained from the injected factory; Calculate is
 * called before any GetCounterValue is read. Database reads run inside unit-of-work scopes, and
 * the incoming document list is held to 20 items both when first queried and when new transactions
 * are added.
 */
using System;
using System.Linq;
using System.Threading;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.CountersCalculator;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Edo.LogicLayer.ReportingStatistic
{
	using System;
	using System.Collections.Generic;

	public class EdoReportingStatisticRepository : BaseReportingStatisticRepository<CounterType, IDocExTransaction, IConnection>, IEdoReportingStatisticRepository
	{
		private IEdoUoWService _uowService;
		private IEdoDalFacade _dalFacade;
		private IDocumentSummaryService _docSummaryService;
		/// <summary>
		/// The factory is called once per calculation, including once per worker in FillCounters,
		/// so every calculation runs on the calculator that call returned.
		/// </summary>
		private readonly Func<ICountersCalculator> _getCountersCalculatorFunc;
		private readonly ILoggerFacade _logger;

		public EdoReportingStatisticRepository(
			IEdoDalFacade dalFacade, 
			IEdoUoWService uowService,
			IEventAggregator eventAggregator,
			IDocumentSummaryService docSummaryService,
			IEdoSettingsService settings,
			Func<ICountersCalculator> getCountersCalculatorFunc,
			ILoggerFacade logger,
			IApplicationState appState)
			: base(settings, appState, eventAggregator)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
			_docSummaryService = docSummaryService;
			_getCountersCalculatorFunc = getCountersCalculatorFunc;
			_logger = logger;
		}

		protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(IEnumerable<IConnection> connections)
		{
			_logger.Log("Получение квитанций...", Category.Debug, Priority.Low);
			// Uses RequiresNew, unlike the other methods here, which call GetScope without
			// options.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
			{
				var queryParam = new EdoDocumentQueryParam
				                 	{
				                 		RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
				                 		TakeCount = 20,
				                 		OrderByCreationDate = OrderBy.Desc,
				                 		Direction = TransactionDirection.In,
				                 		GetDirty = false,
				                 		ForLetterWithoutAttachments = false
				                 	};
				// ToArray and ToList run inside the using block, so the returned list does not
				// read the repository after the scope is disposed.
				var result = _dalFacade.Repositories.DocumentRepository.Query(queryParam).ToArray().Select(d => _docSummaryService.GetInfoAbout(d)).ToList();
				_logger.Log(string.Format("Получено квитанций: {0}", result.Count), Category.Debug, Priority.Low);
				return result;
			}
		}

		protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(ICompany company)
		{
			using (_uowService.GetScope())
			{
				// All of the company's connections are passed to the overload above, which opens
				// its own RequiresNew scope inside this one.
				var connections =
					_dalFacade.Repositories.ConnectionRepository.Query(
						new EdoConnectionQueryParam
							{
								CompanyIdentifiers = new[] {company.Identifier}
							}).ToList();

				return GetIncomingTransactions(connections);
			}
		}

		protected override void FillNextReportingInfos(IEnumerable<IConnection> connections)
		{
		}

		protected override void FillCounters(IEnumerable<IConnection> connections)
		{
			_logger.Log("Заполнение счетчиков...", Category.Debug, Priority.Low);
			// The count starts at the number of connections, and each work item signals once. With
			// no connections the count is 0, so Wait returns at once.
			using (var countdown = new CountdownEvent(connections.Count()))
			{
				var locker = new object();
				// Only the last exception recorded by any worker is kept.
				Exception failure = null;
				foreach (var connection in connections)
				{
					// Each connection is calculated on a thread-pool thread, and the lambda
					// captures that iteration's connection.
					ThreadPool.QueueUserWorkItem(
						s =>
							{
								try
								{
									_logger.Log(string.Format("Заполнение счётчиков для подключения {0}...", connection.Email), Category.Debug, Priority.Low);
									var calculator = _getCountersCalculatorFunc();
									calculator.Calculate(connection);
									// Cache checks and adds from parallel workers are serialised
									// by the local locker.
									lock (locker)
									{
										// Two connections with the same company share one entry; the
										// item that adds first keeps it and later items skip the add.
										if (!_countersCache.ContainsKey(connection.Company.Identifier))
										{
											_countersCache.Add(connection.Company.Identifier, ConstructCountersData(counter => calculator.GetCounterValue(counter)));
										}
									}
									_logger.Log(string.Format("Заполнение счётчиков для подключения {0} завершено.", connection.Email), Category.Debug, Priority.Low);
								}
								catch (Exception ex)
								{
									lock (locker)
									{
										failure = ex;
									}
								}
								finally
								{
									// Signalled even when the calculation throws, so Wait
									// below always returns.
									countdown.Signal();
								}
							});
				}
				// Blocks the calling thread until every work item has signalled.
				countdown.Wait();
				// A failing worker does not stop the others; all remaining connections are still
				// calculated and cached before the exception is thrown.
				if (failure != null)
				{
					throw new AggregateException(failure);
				}
			}
			_logger.Log("Счётчики заполнены.", Category.Debug, Priority.Low);
		}

		protected override void FillCounters(ICompany company)
		{
			IConnection connection;
			using (_uowService.GetScope())
			{
				var queryParam = new EdoConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } };
				// Only the first connection found for the company feeds its counters.
				connection = _dalFacade.Repositories.ConnectionRepository.Query(queryParam).FirstOrDefault();
			}
			if (connection == null)
			{
				// A company with no connection still gets an entry, with every counter set to 0.
				_countersCache.Add(company.Identifier, ConstructCountersData(counter => 0));
			}
			else
			{
				var calculator = _getCountersCalculatorFunc();
				calculator.Calculate(connection);
				_countersCache.Add(company.Identifier, ConstructCountersData(counter => calculator.GetCounterValue(counter)));
			}
		}

		protected override void FillCountersForAllCompanies()
		{
			var calculator = _getCountersCalculatorFunc();
			_logger.Log("Заполнение счётчиков...", Category.Info, Priority.Low);
			// Calculate receives null for the all-companies totals, which are stored under the
			// base class's _allCompaniesGuid key.
			calculator.Calculate(null);
			_countersCache.Add(_allCompaniesGuid,
							   ConstructCountersData(counter => calculator.GetCounterValue(counter)));
			
		}

		protected override void AddNewIncomingTransaction(List<IDocumentInfo> docsInfos, IDocExTransaction transaction, ICompany company, string description)
		{
			var docCount = transaction.RelatedDocuments.Count();
			// The oldest entries by CreationDate are dropped to make room. For example, 18 held
			// plus 5 new gives 3 extra, so the 3 oldest go and the list ends at 20. If the
			// transaction alone has more than 20 documents, all old entries go and the list still
			// exceeds 20.
			if (docsInfos.Count + docCount > 20)
			{
				var extraDocCount = docsInfos.Count + docCount - 20;
				// ToList copies the selection first, so removing from docsInfos does not disturb
				// the enumeration.
				foreach (var docInfo in docsInfos.OrderBy(i => i.CreationDate).Take(extraDocCount).ToList())
				{
					docsInfos.Remove(docInfo);
				}
			}

			foreach (var doc in transaction.RelatedDocuments)
			{
				var edoDocumentInfo = _docSummaryService.GetInfoAbout(doc);
				docsInfos.Add(edoDocumentInfo);
			}
		}

		protected override IEnumerable<IConnection> GetConnectionsToInit()
		{
			_logger.Log("Получение подключений...", Category.Debug, Priority.Low);
			using (_uowService.GetScope())
			{
				// Only non-archived, available connections are initialised.
				var queryParam = new EdoConnectionQueryParam
									{
										IsArchive = false,
										IsAvailable = true,
									};

				var connections = _dalFacade.Repositories.ConnectionRepository.Query(queryParam).ToList();
				_logger.Log(string.Format("Получено подключений: {0}", connections.Count), Category.Debug, Priority.Low);
				return connections;
			}
		}

		protected override void SubscribeEvents()
		{
			// Edit completion and import both end in CompanyChangedHandle, which only adds a
			// zeroed entry for a company not yet cached.
			_eventAggregator.GetEvent<CompanyEditCompleteEvent>().Subscribe(CompanyEditCompleteHandle);
			_eventAggregator.GetEvent<CompanyImportedEvent>().Subscribe(CompanyChangedHandle);
			_eventAggregator.GetEvent<CompanyArchiveStateChangedEvent>().Subscribe(
				CompanyArchiveStateChangedHandle);
			// Refresh runs on a background thread; the other three subscriptions use the default
			// thread option.
			_eventAggregator.GetEvent<RefreshCountersCacheEvent>().Subscribe(RefreshCountersCacheHandle, ThreadOption.BackgroundThread);
		}

		protected override bool IsEnabledCounters()
		{
			// Counters are enabled only when the documents page setting is true.
			return _settings.GetSetting<bool>("UI:DocumentsPage.IsShowPage");
		}

		#region Методы

		private Dictionary<CounterType, long> ConstructCountersData(Func<CounterType, long> getCounterValue)
		{
			var dict = new Dictionary<CounterType, long>();
			// Gives one entry per CounterType value, so every cache entry holds a value for each
			// counter; two enum names sharing one numeric value would make Add throw.
			foreach (CounterType counter in Enum.GetValues(typeof(CounterType)))
			{
				dict.Add(counter, getCounterValue(counter));
			}
			return dict;
		}
		#endregion

		#region Обработчики событий

		private void CompanyArchiveStateChangedHandle(ICompany company)
		{
			// The event handlers lock on the cache object itself.
			lock (_countersCache)
			{
				if (company.IsArchive)
				{
					// Archiving drops the company's counter entry and all of its documents from
					// the all-companies incoming cache.
					var kvPair =
						_countersCache.FirstOrDefault(i => i.Key == company.Identifier);
					_countersCache.Remove(kvPair);

					_incomingTransactionsForAllCache.RemoveAll(d => d.RelatedCompany.Identifier == company.Identifier);
				}
				else
				{
					using (_uowService.GetScope())
					{
						var connection =
							_dalFacade.Repositories.ConnectionRepository.Query(
								new EdoConnectionQueryParam
								{
									CompanyIdentifiers = new[] { company.Identifier }
								}).FirstOrDefault();
						// An unarchived company is calculated only if it has a connection and no
						// entry yet; the new entry is keyed by the connection's company
						// identifier.
						if (connection != null &&
							!_countersCache.ContainsKey(company.Identifier))
						{
							var calculator = _getCountersCalculatorFunc();
							calculator.Calculate(connection);
							_countersCache.Add(connection.Company.Identifier, ConstructCountersData(counter => calculator.GetCounterValue(counter)));
						}
					}
				}
			}
		}

		private void CompanyEditCompleteHandle(CompanyEditCompleteEventArgs arg)
		{
			CompanyChangedHandle(arg.Company);
		}

		private void CompanyChangedHandle(ICompany company)
		{
			lock (_countersCache)
			{
				// A changed company that already has an entry keeps its counters; a new one starts
				// with all counters at 0.
				if (!_countersCache.ContainsKey(company.Identifier))
				{
					_countersCache.Add(company.Identifier, ConstructCountersData(c => 0));
				}
			}
		}

		private void RefreshCountersCacheHandle(object arg)
		{
			lock (_countersCache)
			{
				// The whole cache is cleared and rebuilt, for every initialisable connection and
				// for the all-companies totals, while the cache lock is held.
				_countersCache.Clear();
				FillCounters(GetConnectionsToInit());
				FillCountersForAllCompanies();
			}
		}

		#endregion
	}
}
