/*
 * Computes per-connection counts of exchanges, processing items and documents and keeps them in
 * `_counters` for later reads through `GetCounterValue`. `CalculateAll`, `CalculateForConnections`
 * and `CalculateForConnection` only choose the set of connections; they all end in `DoCalc`.
 * `DoCalc` runs the repository count queries under a ReadUncommitted unit-of-work scope and
 * overwrites the dictionary entries. The constructor fills every counter with zero, so values can
 * be read before any calculation has run.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer
{
	/// <summary>
	/// Калькулятор счётчиков.
	/// Производит расчет через IQueryable репозиториев.
	/// </summary>
	public class QueryableCountersCalculator : ICountersCalculator
	{
		#region Fields

		/// <summary>
		/// DAl-фасад данных ФСС.
		/// </summary>
		protected IPribevioDalFacade _dalFacade;
		/// <summary>
		/// Сервис UoW.
		/// </summary>
		protected IPribevioUoWService _uowService;
		/// <summary>
		/// Новые значения счётчиков.
		/// </summary>
		protected IDictionary<CounterType, long> _counters;

		#endregion

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="dalFacade">DAL-фасад данных ФСС.</param>
		/// <param name="uowService">Сервис UnitOfWork.</param>
		public QueryableCountersCalculator(IPribevioDalFacade dalFacade, IPribevioUoWService uowService)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;

			// The counters must exist before the first read, because `GetCounterValue` can be
			// called before any calculation.
			InitCounters();
		}
		/// <summary>
		/// Производит расчет всех счетчиков.
		/// </summary>
		public void CalculateAll()
		{
			List<IConnection> connections = new List<IConnection>();
			// `ToList` is called inside the scope so the query runs while the scope is open;
			// `DoCalc` later opens a scope of its own.
			using (_uowService.GetScope(IsolationLevel.ReadUncommitted))
			{
				// Only connections that are available and do not belong to an archived company
				// take part.
				connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam() { IsAvailable = true, ForArchiveCompany = false }).ToList();
			}
			DoCalc(connections);
		}
		/// <summary>
		/// Производит расчет всех счетчиков для соединений.
		/// </summary>
		/// <param name="connections">Соединения, для которых необходимо обновить счётчики.</param>
		public void CalculateForConnections(IEnumerable<IConnection> connections)
		{
			// The sequence is materialized so that `DoCalc` can check `Count` and enumerate it
			// once for each query.
			DoCalc(connections.ToList());
		}
		/// <summary>
		/// Производит расчет всех счетчиков для соединения.
		/// </summary>
		/// <param name="connection">Соединение, для которого необходимо обновить счётчики.</param>
		public void CalculateForConnection(IConnection connection)
		{
			var param = new List<IConnection>() { connection };
			DoCalc(param);
		}
		/// <summary>
		/// Получает счётчик по типу.
		/// </summary>
		/// <param name="counter">Тип счётчика.</param>
		/// <returns>Значение счётчика.</returns>
		public long GetCounterValue(CounterType counter)
		{
			// This falls back to 0 for a type missing from the dictionary.
			if (_counters.ContainsKey(counter))
			{
				return _counters[counter];
			}
			return 0;
		}
		/// <summary>
		/// Произодит обноулвение счётчиков.
		/// </summary>
		/// <param name="connections">Список соединений для расчёта.</param>
		protected void DoCalc(List<IConnection> connections)
		{
			// An empty set resets every counter to zero instead of querying. This way, values from
			// an earlier, non-empty set do not remain.
			if (connections.Count == 0)
			{
				InitCounters();
				return;
			}
			// Under ReadUncommitted isolation, the counts may include rows from transactions that
			// are not yet committed.
			using (_uowService.GetScope(IsolationLevel.ReadUncommitted))
			{
				var exchangeQ = _dalFacade.Repositories.ExchangeRepository;

				// Each query filters by the connections' `Identifier` values, turned into strings.
				// Accepted counts unviewed, non-notice exchanges in `Insert` status.
				_counters[CounterType.Accepted] = exchangeQ.QueryCount(new PribevioExchangeQueryParam()
				{
					RelatedConnections = connections.Select(t => t.Identifier.ToString()).ToList(),
					Statuses = new List<DocumentExchangeStatus>() { DocumentExchangeStatus.Insert },
					Viewed = false,
					IsNotice = false,
				});
				_counters[CounterType.Rejected] = exchangeQ.QueryCount(new PribevioExchangeQueryParam()
				{
					RelatedConnections = connections.Select(t => t.Identifier.ToString()).ToList(),
					Statuses = new List<DocumentExchangeStatus>() { DocumentExchangeStatus.DispatchError, DocumentExchangeStatus.SendError },
					Viewed = false,
				    IsNotice = false
				});
				// Unlike Accepted and Rejected, Processing has no `Viewed` filter, so exchanges
				// the user has already seen are counted too.
				_counters[CounterType.Processing] = exchangeQ.QueryCount(
					new PribevioExchangeQueryParam()
					{
						RelatedConnections = connections.Select(t => t.Identifier.ToString()).ToList(),
						Statuses = new List<DocumentExchangeStatus>()
						{
							DocumentExchangeStatus.ReceiptError,
							DocumentExchangeStatus.Received,
							DocumentExchangeStatus.Report,
							DocumentExchangeStatus.FileCreated
						}
						,
				        IsNotice = false
					});
				_counters[CounterType.Error] = _dalFacade.Repositories.ProcessingItemRepository.QueryCount(
					new PribevioProcessingItemQueryParam()
					{
						RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
						Errors = true
					});
				_counters[CounterType.NotProcessed] = _dalFacade.Repositories.ProcessingItemRepository.QueryCount(
					new PribevioProcessingItemQueryParam()
					{
						RelatedConnectionsIdentifiers = connections.Select(c => c.Identifier.ToString()).ToList(),
						NotProcessed = true
					});

				// Counter types that are not assigned in this block keep their previous values.
				_counters[CounterType.Dirty] = _dalFacade.Repositories.DocumentRepository
					.QueryCount(new PribevioDocumentQueryParam()
					{
						RelatedConnections = connections.Select(c => c.Identifier.ToString()).ToList(),
						DirtyDocuments = true
					});
				_counters[CounterType.Notice] = _dalFacade.Repositories.DocumentRepository
					.QueryCount(new PribevioDocumentQueryParam()
					{
						RelatedConnections = connections.Select(c => c.Identifier.ToString()).ToList(),
						Type = LANBEREL.Pribevio.Repository.Enums.DocumentType.Notice,
                        Viewed = false
					});
			}
		}
		private void InitCounters()
		{
			// A new dictionary replaces the old one, so entries from earlier calculations are
			// dropped.
			_counters = new Dictionary<CounterType, long>();
			foreach (var counterEnum in System.Enum.GetValues(typeof(CounterType)))
			{
				_counters.Add((CounterType)counterEnum, 0);
			}
		}
	}
}
