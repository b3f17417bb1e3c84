/*
 * Computes counter values per company and stores them in the inherited counters cache, keyed by
 * company identifier, plus one entry under the all-companies key. The values come from an
 * ICountersCalculator obtained by calling the accessor for each calculation.
 * CalculateForConnections or CalculateAll runs first, then ConstructCountersData reads
 * GetCounterValue for every CounterType. The incoming-transaction and next-reporting overrides
 * supply nothing here. Handlers registered in SubscribeEvents add, drop or rebuild cache entries
 * when companies are imported, edited or archived, or when a refresh is requested.
 */
namespace LANBEREL.Talrefen.LogicLayer.ReportingStatistic
{
	using Microsoft.Practices.Prism.Events;
	using LANBEREL.Infrastructure.DAL.Entities;
	using LANBEREL.Infrastructure.DAL.Services;
	using LANBEREL.Infrastructure.Interface.Entities;
	using LANBEREL.Infrastructure.Interface.Events;
	using LANBEREL.Infrastructure.Interface.ReportingStatistic;
	using LANBEREL.Talrefen.DAL;
	using LANBEREL.Talrefen.DAL.Entities;
	using LANBEREL.Talrefen.DAL.QueryObjects;
	using LANBEREL.Talrefen.LogicLayer.Enums;
	using LANBEREL.UnitOfWork;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;

	public class TalrefenReportingStatisticRepository : BaseReportingStatisticRepository<CounterType, IDocument, IConnection>, ITalrefenReportingStatisticRepository
	{
		/// <summary>
		/// Унит оф ворк сервис.
		/// </summary>
		private readonly ITalrefenUoWService _uowService;

		/// <summary>
		/// Фасад DAL.
		/// </summary>
		private readonly ITalrefenDalFacade _dalFacade;

		/// <summary>
		/// Аксессор для калькулятора счётчиков.
		/// </summary>
		private readonly Func<ICountersCalculator> _countersCalculatorAccessor;

		/// <summary>
		/// The accessor is stored, not called. Each calculation calls it separately, so every
		/// worker thread in FillCounters gets its own call.
		/// </summary>
		public TalrefenReportingStatisticRepository(
			ITalrefenDalFacade dalFacade,
			ITalrefenUoWService uowService,
			IEventAggregator eventAggregator,
			IApplicationSettingsService settings,
			Func<ICountersCalculator> countersCalculatorAccessor,
			IApplicationState appState
		)
			: base(settings, appState, eventAggregator)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
			_countersCalculatorAccessor = countersCalculatorAccessor;
		}

		/// <summary>
		/// Получить входящие документы для указанных подразделений.
		/// </summary>
		/// <param name="connections"> Подразделения для которых опрашиваем входящие документы. </param>
		/// <returns> Документы все. </returns>
		protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(IEnumerable<IConnection> connections)
		{
			// No incoming documents are tracked, so both overloads return an empty sequence.
			return Enumerable.Empty<IDocumentInfo>();
		}

		protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(ICompany company)
		{
			return Enumerable.Empty<IDocumentInfo>();
		}

		/// <summary>
		/// Заполнить следующие отчётности для указанных подразделений.
		/// </summary>
		/// <param name="connections"> Подразделения для которых надо заполнить следующие отчётности. </param>
		protected override void FillNextReportingInfos(IEnumerable<IConnection> connections)
		{
		}

		/// <summary>
		/// Заполнить счётчики для указанных подразделений.
		/// </summary>
		/// <param name="connections"> Подразделения для которых надо заполнить счётчики. </param>
		protected override void FillCounters(IEnumerable<IConnection> connections)
		{
			// Groups connections by company, so each company's counters come from all of its
			// connections. For example, five connections spread over two companies give two groups
			// and two work items. The query is deferred, so Count and the foreach each enumerate
			// it again.
			var connectionsByCompanies = from c in connections group c by c.Company.Identifier;

			// The countdown starts at the number of groups. With no connections it starts at zero,
			// is already set, and Wait returns at once.
			using (var countDownEvent = new CountdownEvent(connectionsByCompanies.Count()))
			{
				// This single lock guards both the cache adds and the failure field shared by all
				// workers.
				object locker = new object();
				// Only the last exception raised by any worker is kept; an earlier one is
				// overwritten.
				Exception failure = null;
				foreach (var connectionGroup in connectionsByCompanies)
				{
					ThreadPool.QueueUserWorkItem(s =>
						                             {
							                             try
							                             {
								                             // The calculator is obtained inside the work item,
								                             // so each company group is calculated through its
								                             // own accessor call.
								                             var calculator = _countersCalculatorAccessor();
								                             calculator.CalculateForConnections(connectionGroup);
								                             lock (locker)
								                             {
									                             _countersCache.Add(
										                             connectionGroup.Key,
										                             ConstructCountersData(counter => calculator.GetCounterValue(counter)));
								                             }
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
								                             // Signalled even when the calculation throws, so
								                             // Wait below always returns.
								                             countDownEvent.Signal();
							                             }
						                             });
				}

				// Blocks until every queued group has signalled, whether it succeeded or threw.
				countDownEvent.Wait();

				if (failure != null)
				{
					// Entries already added by successful groups stay in the cache when this
					// throws.
					throw new AggregateException(failure);
				}
			}
		}

		/// <summary>
		/// Reads the company's connections inside a read-committed scope. ToList fills the list
		/// before the scope is disposed, so the calculation below runs after the scope closes. No
		/// lock is taken here.
		/// </summary>
		protected override void FillCounters(ICompany company)
		{
			IEnumerable<IConnection> connections;
			using (
				_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
			{
				var queryParam = new TalrefenConnectionQueryParam
				                 {
					                 CompanyIdentifier = company.Identifier
				                 };
				connections = _dalFacade.Repositories.ConnectionRepository.Query(queryParam).ToList();
			}

			// A company with no connections still gets an entry, with every counter at zero (for
			// example, Dirty = 0).
			if (!connections.Any())
			{
				_countersCache.Add(
						company.Identifier,
						ConstructCountersData(counter => 0));

				return;
			}


			var calculator = _countersCalculatorAccessor();
			calculator.CalculateForConnections(connections);
			_countersCache.Add(
					company.Identifier,
					ConstructCountersData(counter => calculator.GetCounterValue(counter)));
		}

		/// <summary>
		/// CalculateAll covers every company, and its values are stored under the inherited
		/// all-companies key.
		/// </summary>
		protected override void FillCountersForAllCompanies()
		{
			var calculator = _countersCalculatorAccessor();
			calculator.CalculateAll();
			_countersCache.Add(
					_allCompaniesGuid,
					ConstructCountersData(counter => calculator.GetCounterValue(counter)));
		}

		/// <summary>
		/// Selects available, non-archived connections. ToList runs inside the scope so the query
		/// finishes before the scope is disposed.
		/// </summary>
		protected override IEnumerable<IConnection> GetConnectionsToInit()
		{
			using (
				_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
			{
				var param = new TalrefenConnectionQueryParam
				            {
					            IsAvailable = true,
					            IsArchive = false
				            };

				return _dalFacade.Repositories.ConnectionRepository.Query(param).ToList();
			}
		}

		protected override void SubscribeEvents()
		{
			_eventAggregator.GetEvent<CompanyImportedEvent>().Subscribe(CompanyChangedHandle);
			_eventAggregator.GetEvent<CompanyEditCompleteEvent>().Subscribe(CompanyEditCompleteHandle);
			_eventAggregator.GetEvent<CompanyArchiveStateChangedEvent>().Subscribe(CompanyArchiveStateChangedHandle);
			// Only the refresh handler runs on a background thread, because it rebuilds the whole
			// counters cache. The other handlers run on the publisher's thread.
			_eventAggregator.GetEvent<RefreshCountersCacheEvent>().Subscribe(RefreshCountersCacheHandle, ThreadOption.BackgroundThread);
		}

		protected override void AddNewIncomingTransaction(
			List<IDocumentInfo> infos,
			IDocument transaction,
			ICompany company,
			string description)
		{
		}

		/// <summary>
		/// Builds one entry per CounterType value by asking the callback for each one. With only
		/// Dirty defined, the result has a single key, and a new enum value would get its own
		/// entry.
		/// </summary>
		private Dictionary<CounterType, long> ConstructCountersData(
			Func<CounterType, long> getCounterValue)
		{
			var result = new Dictionary<CounterType, long>();
			foreach (CounterType type in Enum.GetValues(typeof(CounterType)))
			{
				result.Add(type, getCounterValue(type));
			}

			return result;
		}

		/// <summary>
		/// When a company is archived, its incoming documents, counters and next-reporting mentions
		/// are dropped. When it is unarchived, its counters are recalculated if missing.
		/// </summary>
		private void CompanyArchiveStateChangedHandle(ICompany company)
		{
			if (company.IsArchive)
			{
				lock (_incomingTransactionsCache)
				{
					var docsRecord =
						_incomingTransactionsCache.FirstOrDefault(i => i.Key == company.Identifier);
					_incomingTransactionsCache.Remove(docsRecord);
					_incomingTransactionsForAllCache.RemoveAll(d => d.RelatedCompany.Identifier == company.Identifier);
				}

				lock (_countersCache)
				{
					var counterRec =
						_countersCache.FirstOrDefault(i => i.Key == company.Identifier);
					_countersCache.Remove(counterRec);
				}

				// The next-reporting lists are changed here without taking any lock.
				_nextReportingInfosCache
					.ForEach(r => r.CompaniesNeedReport
					               .RemoveAll(c => c.Identifier == company.Identifier));
			}
			else
			{
				using (
					_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
				{
					var queryParam = new TalrefenConnectionQueryParam
					                 {
						                 CompanyIdentifier = company.Identifier
					                 };
					var connections = _dalFacade.Repositories.ConnectionRepository.Query(queryParam).ToList();

					// Unlike FillCounters for a company, this adds no zero entry when the company
					// has no connections.
					if (!connections.Any())
					{
						return;
					}

					lock (_countersCache)
					{
						// Existing counters are kept. The calculation runs while holding both the
						// counters-cache lock and the read scope.
						if (!_countersCache.ContainsKey(company.Identifier))
						{
							var calculator = _countersCalculatorAccessor();
							calculator.CalculateForConnections(connections);
							_countersCache.Add(
									company.Identifier,
									ConstructCountersData(counter => calculator.GetCounterValue(counter)));
						}
					}
				}
			}
		}

		/// <summary>
		/// A completed edit is handled exactly like an import.
		/// </summary>
		private void CompanyEditCompleteHandle(CompanyEditCompleteEventArgs arg)
		{
			CompanyChangedHandle(arg.Company);
		}

		/// <summary>
		/// Makes sure the company has an incoming-documents list and a counters entry. Entries that
		/// already exist are left alone, so an edit never resets counts, and a new company starts
		/// with zeros.
		/// </summary>
		private void CompanyChangedHandle(ICompany company)
		{
			lock (_incomingTransactionsCache)
			{
				if (!_incomingTransactionsCache.ContainsKey(company.Identifier))
				{
					_incomingTransactionsCache.Add(
						company.Identifier,
						new List<IDocumentInfo>());
				}
			}

			lock (_countersCache)
			{
				if (!_countersCache.ContainsKey(company.Identifier))
				{
					_countersCache.Add(
						company.Identifier,
						ConstructCountersData(c => 0));
				}
			}
		}

		/// <summary>
		/// Clears and rebuilds under the counters-cache lock: first per-company counters for the
		/// available, non-archived connections, then the all-companies entry. Handlers that lock
		/// the cache wait until the rebuild is finished.
		/// </summary>
		private void RefreshCountersCacheHandle(object arg)
		{
			lock (_countersCache)
			{
				_countersCache.Clear();
				FillCounters(GetConnectionsToInit());
				FillCountersForAllCompanies();
			}
		}
	}
}
