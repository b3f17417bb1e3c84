/*
 * Recomputes document and message counters for one connection, or for all non-archived available
 * connections when none is given. The results are kept in a dictionary that GetCounterValue reads.
 * Calculate builds a list of connection identifiers, then runs count queries against the document
 * repository and the message repository. Each query overwrites the stored value for its counter.
 * Values keep their last computed numbers until Calculate runs again.
 */
namespace LANBEREL.Edo.LogicLayer.CountersCalculator
{
	using System.Collections.Generic;
	using System.Linq;
	using Edo.DAL;
	using Edo.DAL.Entities;
	using Edo.LogicLayer.Enums;
	using UnitOfWork;
	using LANBEREL.Utility.Extensions;

	/// <summary>
	/// Для использования по месту вызова
	/// </summary>
	public class QueryableCountersCalculator : ICountersCalculator
	{
		/// <summary>
		/// Фасад для отправки запросов в БД
		/// </summary>
		protected IEdoDalFacade _dalFacade;

		/// <summary>
		/// Сервис UoW
		/// </summary>
		protected IEdoUoWService _uowService;

		/// <summary>
		/// Словарь счетчиков
		/// </summary>
		protected IDictionary<CounterType, long> _counters;

		/// <summary>
		/// создает экземпляр типа <see cref="QueryableCountersCalculator"/>
		/// </summary>
		/// <param name="dalFacade">Фасад для отправки запросов в БД</param>
		/// <param name="uowService">Сервис UoW</param>
		public QueryableCountersCalculator(IEdoDalFacade dalFacade, IEdoUoWService uowService)
		{
			this._dalFacade = dalFacade;
			this._uowService = uowService;
			// Six counters are seeded with 0. The not-viewed counters and Total are added only by
			// Calculate, so before the first run GetCounterValue returns 0 for them through its
			// missing-key branch.
			this._counters = new Dictionary<CounterType, long>
			{
				{ CounterType.Incoming, 0 },
				{ CounterType.Outgoing, 0 },
				{ CounterType.Processing, 0 },
				{ CounterType.Error, 0 },
				{ CounterType.NotProcessed, 0 },
				{ CounterType.Dirty, 0 }
			};
		}

		/// <summary>
		/// Пересчитывает значения счетчиков
		/// </summary>
		/// <param name="connection">связь для которой нуно пересчитать счетчики</param>
		public void Calculate(IConnection connection)
		{
			// All counts run in one scope requested with ReadUncommitted isolation, so they may
			// include uncommitted rows and need not be consistent with each other.
			using (this._uowService.GetScope(System.Data.IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.Suppress))
			{
				var relatedConnections = new List<string>();

				//получаем список всех участников эдо, если не передали
				if (connection.IsNotNull())
				{
					// When a connection is given, every count below is limited to that single
					// identifier.
					relatedConnections.Add(connection.Identifier.ToString());
				}
				else
				{
					// Without a connection, counts cover every connection that is not archived and
					// is available, so archived connections are left out of all counters.
					var connections =
					 this._dalFacade.Repositories.ConnectionRepository.Query(new Edo.DAL.EdoConnectionQueryParam { IsArchive = false, IsAvailable = true });

					foreach (var c in connections)
					{
						relatedConnections.Add(c.Identifier.ToString());
					}
				}

				var repos = this._dalFacade.Repositories.DocumentRepository;

				var qparamCountIncoming = new Edo.DAL.EdoDocumentQueryParam
				{
					RelatedConnectionsIdentifiers = relatedConnections,
					Direction = Edo.DAL.Enums.TransactionDirection.In,
					ShownDocuments = true
				};

				// The outgoing filter also sets GetDirty = false, which the incoming and
				// processing filters leave unset.
				var qparamCountOutgoing = new Edo.DAL.EdoDocumentQueryParam
				{
					RelatedConnectionsIdentifiers = relatedConnections,
					Direction = Edo.DAL.Enums.TransactionDirection.Out,
					ShownDocuments = true,
					GetDirty = false
				};

				// The processing filter selects by status and sets no direction.
				var qparamCountProcessing = new Edo.DAL.EdoDocumentQueryParam
				{
					RelatedConnectionsIdentifiers = relatedConnections,
					Status = Edo.DAL.Enums.EdoStatementStatus.Processing,
					ShownDocuments = true
				};

				//===
				this._counters[CounterType.Incoming] = repos.QueryCount(qparamCountIncoming);
				this._counters[CounterType.Outgoing] = repos.QueryCount(qparamCountOutgoing);
				this._counters[CounterType.Processing] = repos.QueryCount(qparamCountProcessing);


				//===
				var qparamCountDirty = new Edo.DAL.EdoDocumentQueryParam
				{
					RelatedConnectionsIdentifiers = relatedConnections,
					GetDirty = true,
					Types = Repository.Constants.LetterDocTypes.ToList()
				};
				// Dirty documents are counted only among the letter document types listed in
				// Repository.Constants.LetterDocTypes.
				this._counters[CounterType.Dirty] = repos.QueryCount(qparamCountDirty);

				//===
				var qparamCountError = new Edo.DAL.EdoMessageQueryParam { RelatedConnectionsIdentifiers = relatedConnections, GetError = true};
				var qparamCountNotProcessed = new Edo.DAL.EdoMessageQueryParam { RelatedConnectionsIdentifiers = relatedConnections, ToProcess = true};
				// The error and not-processed counters come from the message repository rather
				// than documents, using its GetError and ToProcess flags.
				this._counters[CounterType.Error] = this._dalFacade.Repositories.MessageRepository.QueryCount(qparamCountError);
				this._counters[CounterType.NotProcessed] = this._dalFacade.Repositories.MessageRepository.QueryCount(qparamCountNotProcessed);

				//===
				var qparamCountIncomingNotViewed = qparamCountIncoming;
				// The not-viewed filters reuse the filters already counted and add Viewed = false.
				// The base counts above must stay before these lines, because these variables may
				// share one object with the originals.
				qparamCountIncomingNotViewed.Viewed = false;
				var qparamCountOutgoingNotViewed = qparamCountOutgoing;
				qparamCountOutgoingNotViewed.Viewed = false;
				var qparamCountProcessingNotViewed = qparamCountProcessing;
				qparamCountProcessingNotViewed.Viewed = false;
				var incomingNotViewed = repos.QueryCount(qparamCountIncomingNotViewed);
				this._counters[CounterType.IncomingNotViewed] = incomingNotViewed;
				var outgoingNotViewed = repos.QueryCount(qparamCountOutgoingNotViewed);
				this._counters[CounterType.OutgoingNotViewed] = outgoingNotViewed;
				var processingNotViewed = repos.QueryCount(qparamCountProcessingNotViewed);
				this._counters[CounterType.ProcessingNotViewed] = processingNotViewed;
				// Total sums only the three not-viewed counters; dirty, error and not-processed
				// values are left out. For example, 3 incoming, 1 outgoing and 0 processing not
				// viewed give a Total of 4.
				this._counters[CounterType.Total] = incomingNotViewed + outgoingNotViewed + processingNotViewed;
			}
		}

		/// <summary>
		/// Получает значение счетчика
		/// </summary>
		/// <param name="counter">счетчик</param>
		/// <returns>значение</returns>
		public long GetCounterValue(CounterType counter)
		{
			// Unknown counters read as 0 instead of throwing KeyNotFoundException.
			if (this._counters.ContainsKey(counter))
			{
				return this._counters[counter];
			}

			return 0;
		}
	}
}
