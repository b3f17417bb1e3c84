/*
 * Keeps the Pribevio module's live per-company counters, a short list of recent completed incoming
 * transactions per company, and the reporting infos that record which companies still need each
 * upcoming report. The public Update methods adjust counters step by step as exchanges arrive,
 * change status or are marked viewed. The protected overrides fill the shared caches from the
 * database and from a counters calculator. Handlers registered in SubscribeEvents keep those
 * caches in line when companies are imported, edited, archived, restored, or when a full counter
 * refresh is published. Database reads run inside unit-of-work scopes, and the handlers lock the
 * shared caches while changing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using DocumentInfo = LANBEREL.Infrastructure.Interface.Entities.DocumentInfo;
using IDocumentInfo = LANBEREL.Infrastructure.Interface.Entities.IDocumentInfo;

namespace LANBEREL.Pribevio.LogicLayer.ReportingStatistic
{
	/// <summary>
	/// Live per-company counters, a cache of recent incoming transactions and the list of companies
	/// still owing upcoming reports, all for the Pribevio module.
	/// </summary>
	public class PribevioReportingStatisticRepository : BaseReportingStatisticRepository<CounterType, ITransaction, IConnection>,
	                                               IPribevioReportingStatisticRepository
	{
		private readonly IPribevioUoWService _uowService;
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IReportingInfoService _reportingInfoService;
		/// <summary>
		/// Invoked once per calculation, so each parallel worker in FillCounters asks the factory
		/// for its own calculator rather than sharing one.
		/// </summary>
		private readonly Func<ICountersCalculator> _getCountersCalculatorFunc;

		public PribevioReportingStatisticRepository(IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IReportingInfoService reportingInfoService, IEventAggregator eventAggregator,
		                                       IApplicationSettingsService settings, Func<ICountersCalculator> getCountersCalculatorFunc, IApplicationState appState) : 
			base(settings, appState, eventAggregator)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
			_reportingInfoService = reportingInfoService;
			_getCountersCalculatorFunc = getCountersCalculatorFunc;
		}

		/// <summary>
		/// Moves one exchange out of Processing when it reaches a final state: Failed is counted
		/// under Accepted, and Cancelled or Declined under Rejected. Other statuses leave the
		/// counters alone. For example, a Created exchange that becomes Declined gives Processing
		/// -1 and Rejected +1.
		/// </summary>
		public void UpdateOnStateChanged(IDocumentExchange exchange)
		{
			if (IsEnabledCounters())
			{
				if (exchange.Status == DocumentExchangeStatus.Failed)
				{
					IncrementCounter(exchange.Connection.Company, CounterType.Accepted);
					DecrementCounter(exchange.Connection.Company, CounterType.Processing);
				}

				if (exchange.Status == DocumentExchangeStatus.Cancelled || exchange.Status == DocumentExchangeStatus.Declined)
				{
					IncrementCounter(exchange.Connection.Company, CounterType.Rejected);
					DecrementCounter(exchange.Connection.Company, CounterType.Processing);
				}
			}
		}

		/// <summary>
		/// Runs without checking IsEnabledCounters. It first undoes whatever the old status
		/// contributed, then counts the new status.
		/// </summary>
		public void UpdateCounterOnAcceptStateChanged(IDocumentExchange exchange, DocumentExchangeStatus oldStatus)
		{
			if (oldStatus != exchange.Status)
			{
				// WaitForAppointment and ReadyToAppoint were never counted by
				// UpdateOnGetNewExchange, so there is nothing to undo for them.
				switch (oldStatus)
				{
					case DocumentExchangeStatus.Created:
					case DocumentExchangeStatus.StatusRejected:
						DecrementCounter(exchange.Connection.Company, CounterType.Processing);
						break;
					case DocumentExchangeStatus.Failed:
						DecrementCounter(exchange.Connection.Company, CounterType.Accepted);
						break;
					case DocumentExchangeStatus.Error:
						DecrementCounter(exchange.Connection.Company, CounterType.Processing);
						break;
					case DocumentExchangeStatus.Cancelled:
					case DocumentExchangeStatus.Declined:
						DecrementCounter(exchange.Connection.Company, CounterType.Rejected);
						break;
					case DocumentExchangeStatus.WaitForAppointment:
					case DocumentExchangeStatus.ReadyToAppoint:
						break;
				}

				// Only Failed goes to Accepted; any other new status is added to Rejected. For
				// example, old Error and new Failed gives Processing -1 and Accepted +1.
				if (exchange.Status == DocumentExchangeStatus.Failed)
				{
					IncrementCounter(exchange.Connection.Company, CounterType.Accepted);
					return;
				}

				IncrementCounter(exchange.Connection.Company, CounterType.Rejected);
			}
		}

		/// <summary>
		/// Counts a newly received exchange once, by its current status.
		/// </summary>
		public void UpdateOnGetNewExchange(IDocumentExchange exchange)
		{
			if (IsEnabledCounters())
			{
				switch (exchange.Status)
				{
					case DocumentExchangeStatus.WaitForAppointment:
					case DocumentExchangeStatus.ReadyToAppoint:
						break;
					case DocumentExchangeStatus.Created:
					case DocumentExchangeStatus.StatusRejected:
					case DocumentExchangeStatus.Error:
						IncrementCounter(exchange.Connection.Company, CounterType.Processing);
						break;
					case DocumentExchangeStatus.Failed:
						// A viewed Failed, Cancelled or Declined exchange is skipped because
						// UpdateOnViewedChanged has already taken viewed exchanges out of those
						// counters. Processing statuses are counted whether viewed or not.
						if (exchange.Viewed)
						{
							break;
						}
						IncrementCounter(exchange.Connection.Company, CounterType.Accepted);
						break;
					case DocumentExchangeStatus.Cancelled:
					case DocumentExchangeStatus.Declined:
						if (!exchange.Viewed)
						{
							IncrementCounter(exchange.Connection.Company, CounterType.Rejected);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Marking an exchange viewed decrements its counter, and marking it unviewed increments it
		/// again.
		/// </summary>
		public void UpdateOnViewedChanged(IDocumentExchange exchange, bool viewed)
		{
			if (IsEnabledCounters())
			{
				CounterType? counterType = null ;
				// The notice check comes before the status check, so an unregister notice always
				// moves the Notice counter, whatever its status.
				if (ExchangeIsNotice(exchange))
				{
					counterType = CounterType.Notice ;
				}
				else
				{
					switch (exchange.Status)
					{
						case DocumentExchangeStatus.Failed:
							counterType = CounterType.Accepted ;
							break;
						case DocumentExchangeStatus.Cancelled:
						case DocumentExchangeStatus.Declined:
							counterType = CounterType.Rejected ;
							break;
					}
				}

				// Statuses other than Failed, Cancelled and Declined leave counterType null, so no
				// counter changes for them.
				if(counterType.HasValue)
				{
					if (viewed)
					{
						DecrementCounter(exchange.Connection.Company, counterType.Value);
					}
					else
					{
						IncrementCounter(exchange.Connection.Company, counterType.Value);
					}
				}
			}
		}

		/// <summary>
		/// Loads the 20 most recently created exchanges for the given connections and keeps only
		/// their Completed transactions. The result can hold more than 20 items, because one
		/// exchange may have several completed transactions.
		/// </summary>
		protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(IEnumerable<IConnection> connections)
		{
			using (_uowService.GetScope())
			{
				var param = new PribevioExchangeQueryParam()
				{
					RelatedConnections = connections.Select(t => t.Identifier.ToString()).ToList(), GetWithCreatedStatus = false, TakeCount = 20, OrderByCreationDate = LANBEREL.Repository.Enums.OrderBy.Desc
				};
				var query = _dalFacade.Repositories.ExchangeRepository.Query(param);

				var result = new List<IDocumentInfo>();
				foreach (var exchange in query)
				{
					// Every transaction of an exchange shares one description, the friendly name
					// of the first transaction's main document type. It is null when the exchange
					// has no transactions or no main document.
					result.AddRange(exchange.Transactions.Where(t => t.Status == TransactionStatus.Completed).Select(t => Map(t,
					                                                                                                           exchange.Connection.Company, 
					                                                                                                           exchange.Identifier.ToString(),
					                                                                                                           exchange.Transactions.FirstOrDefault()?.MainDocument?.Type.FriendlyName())));
				}
				return result;
			}
		}

		/// <summary>
		/// The connections are materialised with ToList inside the read-only scope. The other
		/// overload then opens its own scope to run the exchange query.
		/// </summary>
		protected override IEnumerable<IDocumentInfo> GetIncomingTransactions(ICompany company)
		{
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				var connections = _dalFacade.Repositories.ConnectionRepository.Query
					(new PribevioConnectionQueryParam() {CompanyIdentifiers = new[] {company.Identifier}}).ToList();
				return GetIncomingTransactions(connections);
			}
		}

		/// <summary>
		/// Adds the companies that need each report, connection by connection, to a fresh set of
		/// reporting infos. It then replaces the whole cache with that set, so infos from earlier
		/// runs are dropped.
		/// </summary>
		protected override void FillNextReportingInfos(IEnumerable<IConnection> connections)
		{
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				var nextReports = _reportingInfoService.GetReportingInfosWithDates(LANBEREL.Repository.Enums.ModuleType.Pribevio).ToList();
				foreach (var connection in connections)
				{
					FillNextReportsForConnection(connection, nextReports);
				}

				_nextReportingInfosCache.Clear();
				_nextReportingInfosCache.AddRange(nextReports);
			}
		}

		/// <summary>
		/// Calculates counters for each company on a thread-pool work item, one item per company,
		/// and blocks until all of them finish. With no connections the countdown starts at zero
		/// and Wait returns at once.
		/// </summary>
		protected override void FillCounters(IEnumerable<IConnection> connections)
		{
			var companies = connections.GroupBy(c => c.Company.Identifier);
			using (var countdownEvent = new CountdownEvent(companies.Count()))
			{
				var locker = new object();
				Exception failure = null;
				foreach (var connectionGroup in companies)
				{
					ThreadPool.QueueUserWorkItem((s) =>
					                             {
						                             try
						                             {
							                             var calculator = _getCountersCalculatorFunc.Invoke();
							                             calculator.CalculateForConnections(connectionGroup);
							                             lock (locker)
							                             {
								                             // The local locker serialises cache writes from the
								                             // concurrent workers.
								                             _countersCache.Add(connectionGroup.Key, ConstructCountersData(calculator.GetCounterValue));
							                             }
						                             }
						                             catch (Exception ex)
						                             {
							                             lock (locker)
							                             {
								                             // Only the last exception to be recorded is kept. It
								                             // is rethrown wrapped in an AggregateException after
								                             // every worker has signalled.
								                             failure = ex;
							                             }
						                             }
						                             finally
						                             {
							                             // Signalled even when the calculation throws, so
							                             // Wait below always returns.
							                             countdownEvent.Signal();
						                             }
					                             }
					                            );
				}

				countdownEvent.Wait();

				if (failure != null)
				{
					throw new AggregateException(failure);
				}
			}
		}

		/// <summary>
		/// A company with no connections still gets a cache entry, with every counter set to zero.
		/// </summary>
		protected override void FillCounters(ICompany company)
		{
			IEnumerable<IConnection> connections;
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				connections = _dalFacade.Repositories.ConnectionRepository.Query
					(new PribevioConnectionQueryParam() {CompanyIdentifier = company.Identifier}).ToList();
			}

			if (!connections.Any())
			{
				_countersCache.Add(company.Identifier, ConstructCountersData(c => 0));
				return;
			}

			var calculator = _getCountersCalculatorFunc.Invoke();
			calculator.CalculateForConnections(connections);
			_countersCache.Add(company.Identifier, ConstructCountersData(calculator.GetCounterValue));
		}

		/// <summary>
		/// The totals across all companies are stored under the _allCompaniesGuid key next to the
		/// per-company entries.
		/// </summary>
		protected override void FillCountersForAllCompanies()
		{
			var calculator = _getCountersCalculatorFunc.Invoke();
			calculator.CalculateAll();
			_countersCache.Add(_allCompaniesGuid, ConstructCountersData(calculator.GetCounterValue));
		}

		/// <summary>
		/// Selects connections of non-archive companies that are marked available. ToList runs the
		/// query before the read-only scope is disposed.
		/// </summary>
		protected override IEnumerable<IConnection> GetConnectionsToInit()
		{
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				return
					_dalFacade.Repositories.ConnectionRepository.Query
					(new PribevioConnectionQueryParam() {ForArchiveCompany = false, IsAvailable = true}).ToList();
			}
		}

		protected override void SubscribeEvents()
		{
			_eventAggregator.GetEvent<LANBEREL.Infrastructure.Interface.Events.CompanyImportedEvent>().Subscribe(CompanyChangeHandle);
			_eventAggregator.GetEvent<LANBEREL.Infrastructure.Interface.Events.CompanyEditCompleteEvent>().Subscribe(CompanyEditCompleteHandle);
			_eventAggregator.GetEvent<LANBEREL.Infrastructure.Interface.Events.CompanyArchiveStateChangedEvent>().Subscribe(CompanyArchiveStateChangedHandle);
			// The refresh handler rebuilds every counter, so it is subscribed on a Prism
			// background thread rather than on the publisher's thread.
			_eventAggregator.GetEvent<LANBEREL.Infrastructure.Interface.Events.RefreshCountersCacheEvent>()
				.Subscribe(RefreshCountersCacheHandle, ThreadOption.BackgroundThread);
		}

		/// <summary>
		/// Keeps the list at 20 items by first removing the one with the earliest CreationDate. The
		/// check is for exactly 20, so a list already longer than that is not trimmed.
		/// </summary>
		protected override void AddNewIncomingTransaction(List<IDocumentInfo> infos, ITransaction transaction, ICompany company, string description)
		{
			var info = Map(transaction, company, transaction.DocumentExchangeIdentifier.ToString(), description);
			if (infos.Count == 20)
			{
				infos.Remove(infos.OrderBy(i => i.CreationDate).First());
			}
			infos.Add(info);
		}

		/// <summary>
		/// Any exception, such as an exchange with no transactions (First throws) or a null main
		/// document, is treated as "not a notice".
		/// </summary>
		private bool ExchangeIsNotice(IDocumentExchange exchange)
		{
			try
			{
				var doc = exchange.Transactions.First().MainDocument;
				return doc.Type == DocumentType.pribevioUnregisterNotice;
			}
			catch
			{
				return false;
			}
		}

		private IDocumentInfo Map(ITransaction transaction, ICompany company, string exchangeId, string description)
		{
			// For incoming transactions the date shown is the receive date, and for outgoing ones
			// the send date, converted to local time. DateTime.Now is used when that date is
			// missing.
			return new DocumentInfo
				(transaction.CreateDate, description, transaction.Identifier.ToString(), LANBEREL.Repository.Enums.ModuleType.Pribevio, company, StatementStatus.Impossible, 
					transaction.Direction != TransactionDirection.Out ? (transaction.ReceiveDate?.ToLocalTime() ?? DateTime.Now) : (transaction.SendDate?.ToLocalTime() ?? DateTime.Now),
				 transaction.Type.FriendlyName(), exchangeId);
		}

		/// <summary>
		/// Builds one entry per CounterType value, so every counter type is present even when the
		/// calculator returns zero for it.
		/// </summary>
		private Dictionary<CounterType, long> ConstructCountersData(Func<CounterType, long> getCounterValue)
		{
			var counters = new Dictionary<CounterType, long>();
			foreach (CounterType counter in Enum.GetValues(typeof (CounterType)))
			{
				counters.Add(counter, getCounterValue(counter));
			}
			return counters;
		}

		/// <summary>
		/// Updates nextReports in place for one connection's company. The company is added to the
		/// reports enabled for it that it is still due, and removed from the reports disabled for
		/// it. Nothing happens when actual reporting is off.
		/// </summary>
		private void FillNextReportsForConnection(IConnection connection, List<INextReportingInfo> nextReports)
		{
			if (IsEnabledActualReporting())
			{
				//получить отключенные отчеты
				var param = new PribevioDisabledReportingQueryParam()
				{
					CompanyIdentifiers = new[] {
						connection.Company.Identifier
					}
				};
				// Disabled reports are matched to reporting infos by ReportIdentifier.
				var disabledReports = _dalFacade.Repositories.DisabledReportingRepository.Query(param).ToList();

				//получить фильтр по отчетам с включенными настройками
				var reportsWithEnabledSettings = nextReports.Where(r => !disabledReports.Any(d => d.ReportIdentifier == r.ReportIdentifier)).ToArray();
				if (reportsWithEnabledSettings.Any())
				{
					var parameters = new PribevioDocumentQueryParam
					{
						RelatedConnections = new List<string> {connection.Identifier.ToString()},
						DirtyDocuments = false,
						Type = DocumentType.None,
						OrderByCreationDate = LANBEREL.Repository.Enums.OrderBy.Desc,
						TakeCount = 1
					};
					// The newest non-dirty document of this connection, of any type, decides
					// whether the company is still due.
					var lastDoc = _dalFacade.Repositories.DocumentRepository.Query(parameters).FirstOrDefault();
					foreach (var reportingSetting in reportsWithEnabledSettings)
					{
						var info = nextReports.FirstOrDefault(r => r.ReportIdentifier == reportingSetting.ReportIdentifier);
						if (info != null)
						{
							// If the last document was created more than 7 days after the report's
							// previous reporting date, the company is not added. An existing entry
							// is not removed either. For example, with the previous date on day 1
							// and a document on day 9, 9 > 8 and the report is skipped; a document
							// on day 8 is not later, so the company is added.
							if (lastDoc != null && lastDoc.CreationDate > info.PreviousReportingDate.AddDays(7))
							{
								continue;
							}

							// The identifier check keeps a company with several connections from
							// being listed twice for the same report.
							if (info.CompaniesNeedReport.All(r => r.Identifier != connection.Company.Identifier))
							{
								info.CompaniesNeedReport.Add(connection.Company);
							}
						}
					}
				}

				// Except works on the info objects themselves, leaving the reports disabled for
				// this company. The company is removed from each of them.
				nextReports.Except(reportsWithEnabledSettings).ToList().ForEach(r => r.CompaniesNeedReport.RemoveAll(c => c.Identifier == connection.Company.Identifier));
			}
		}

		/// <summary>
		/// Archiving removes the company from the transaction, counter and reporting caches.
		/// Restoring it rebuilds only the entries that are missing.
		/// </summary>
		private void CompanyArchiveStateChangedHandle(LANBEREL.Infrastructure.DAL.Entities.ICompany company)
		{
			if (company.IsArchive)
			{
				lock (_incomingTransactionsCache)
				{
					var pair = _incomingTransactionsCache.FirstOrDefault(i => i.Key == company.Identifier);
					// The company's transactions are removed from both the per-company cache and
					// the combined list, so the two stay consistent.
					_incomingTransactionsCache.Remove(pair);
					_incomingTransactionsForAllCache.RemoveAll(d => d.RelatedCompany.Identifier == company.Identifier);
				}
				lock (_countersCache)
				{
					var pair = _countersCache.FirstOrDefault(i => i.Key == company.Identifier);
					_countersCache.Remove(pair);
				}
				_nextReportingInfosCache.ForEach(r => r.CompaniesNeedReport.RemoveAll(c => c.Identifier == company.Identifier));
			}
			else
			{
				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
				{
					var connections = _dalFacade.Repositories.ConnectionRepository.Query
						(new PribevioConnectionQueryParam() {CompanyIdentifier = company.Identifier}).ToList();

					lock (_incomingTransactionsCache)
					{
						if (!_incomingTransactionsCache.ContainsKey(company.Identifier))
						{
							// Uses the connection-based overload because the connections were
							// already loaded in this scope.
							var transaction = GetIncomingTransactions(connections).ToList();
							_incomingTransactionsCache.Add(company.Identifier, transaction);
							AddTransactionToAllCache(transaction);
						}
					}

					// A restored company without connections gets no counter entry here.
					if (connections.Any())
					{
						foreach (var connection in connections)
						{
							FillNextReportsForConnection(connection, _nextReportingInfosCache);
						}
						lock (_countersCache)
						{
							if (!_countersCache.ContainsKey(company.Identifier))
							{
								var calculator = _getCountersCalculatorFunc.Invoke();
								calculator.CalculateForConnections(connections);
								_countersCache.Add(company.Identifier, ConstructCountersData(calculator.GetCounterValue));
							}
						}
					}
				}
			}
		}

		protected void CompanyEditCompleteHandle(LANBEREL.Infrastructure.Interface.Events.CompanyEditCompleteEventArgs arg)
		{
			CompanyChangeHandle(arg.Company);
		}

		/// <summary>
		/// Adds a new or edited company to the caches without replacing existing entries. Its
		/// counters start at zero rather than being calculated, and its reporting needs are
		/// recomputed for each of its connections.
		/// </summary>
		protected void CompanyChangeHandle(ICompany company)
		{
			lock (_incomingTransactionsCache)
			{
				if (!_incomingTransactionsCache.ContainsKey(company.Identifier))
				{
					var transaction = GetIncomingTransactions(company).ToList();
					_incomingTransactionsCache.Add(company.Identifier, transaction);
					AddTransactionToAllCache(transaction);
				}
			}

			lock (_countersCache)
			{
				if (!_countersCache.ContainsKey(company.Identifier))
				{
					_countersCache.Add(company.Identifier, ConstructCountersData(c => 0));
				}
			}

			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				var param = new PribevioConnectionQueryParam() {CompanyIdentifier = company.Identifier};
				var connections = _dalFacade.Repositories.ConnectionRepository.Query(param);

				foreach (var connection in connections.ToList())
				{
					FillNextReportsForConnection(connection, _nextReportingInfosCache);
				}
			}
		}

		/// <summary>
		/// Holds the counter cache lock for the whole clear-and-rebuild, so per-company entries and
		/// the all-companies totals are rebuilt together.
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
