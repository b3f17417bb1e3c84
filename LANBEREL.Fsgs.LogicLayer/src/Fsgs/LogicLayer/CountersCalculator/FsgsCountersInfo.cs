/*
 * Counts, for each connection, the exchanges, processing items and documents that are in given
 * states. Calculate first builds one FsgsCountersInfo per connection identifier, with every
 * CounterType preset to zero. It then runs one grouped count query per counter type through the
 * repositories of the DAL facade, and AddDocumentCounter writes each per-connection count into the
 * matching entry. When no identifiers are given, it first loads the available, non-archive
 * connections. All queries run inside one read-uncommitted unit-of-work scope that is never
 * committed, because nothing is written.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.LogicLayer.Enums;
using System.Data;
using System.Linq;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.CountersCalculator
{
	/// <summary>
	/// The result for one connection is its identifier plus a value for every CounterType, which
	/// stays zero where no query returned a row for it.
	/// </summary>
	public class FsgsCountersInfo
	{
		public Guid ConnectionIdentifier { get; set; }
		public IDictionary<CounterType, long> Counters { get; set; }
	}

	public sealed class QueryableCountersCalculator : ICountersCalculator
	{
		private readonly IFsgsDalFacade _dalFacade;
		private readonly IFsgsUoWService _uowService;

		public QueryableCountersCalculator
			(
			IFsgsDalFacade dalFacade,
			IFsgsUoWService uowService
			)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
		}

		/// <summary>
		/// A null argument means all available, non-archive connections. The identifiers are
		/// enumerated twice, once to build the results and once to build the string list, so
		/// callers should pass a sequence that yields the same items on each pass.
		/// </summary>
		public IEnumerable<FsgsCountersInfo> Calculate(IEnumerable<Guid> connectionsIdentifiers)
		{
			// ReadUncommitted lets the counts include rows that other transactions have not
			// committed yet, instead of waiting on their locks; the scope is disposed without
			// Commit because the method only reads.
			using(_uowService.GetScope(IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.Required))
			{
				if(connectionsIdentifiers == null)
				{
					var queryParms = new FsgsConnectionQueryParam
					{
						ForArchiveCompany = false,
						IsAvailable = true
					};

					// ToArray runs the connection query once, so the two later passes over the
					// identifiers do not run it again.
					connectionsIdentifiers = _dalFacade.Repositories.ConnectionRepository.Query(queryParms).Select(c => c.Identifier).ToArray();
				}

				// Every connection gets every CounterType key set to 0L up front. A connection
				// absent from a count query therefore still reports 0, and the indexer in
				// AddDocumentCounter always finds an existing key.
				var resultedCounters = connectionsIdentifiers.Select(i => new FsgsCountersInfo
				{
					ConnectionIdentifier = i,
					Counters = Enum.GetValues(typeof(CounterType)).Cast<CounterType>().ToDictionary(x => x, x => 0L)
				}).ToList();

				// The count queries take identifiers as strings, each Guid in its default
				// 36-character hyphenated form.
				var identifiers = connectionsIdentifiers.Select(c => c.ToString()).ToList();

				var exchangeRepo = _dalFacade.Repositories.ExchangeRepository;

				AddDocumentCounter(resultedCounters, CounterType.Accepted,
					exchangeRepo.GetCountByConnections(new FsgsExchangeQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.Done },
						Categories = new List<DocumentExchangeCategory> { DocumentExchangeCategory.ReportAccepted },
						Types = new List<ExchangeType> { ExchangeType.Report },
						Viewed = false
					}));

				AddDocumentCounter(resultedCounters, CounterType.Rejected,
					exchangeRepo.GetCountByConnections(new FsgsExchangeQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.Error, DocumentExchangeStatus.Done },
						Categories = new List<DocumentExchangeCategory>
							{
								DocumentExchangeCategory.ReportDeclined,
								DocumentExchangeCategory.ReportNeedsSpecification,
								DocumentExchangeCategory.ReportDeclined
							},
						Types = new List<ExchangeType> { ExchangeType.Report },
						Viewed = false
					}));

				// This query and the ProcessingOutgoingLetters query set no Viewed value, unlike
				// the other exchange counters, which all pass Viewed = false.
				AddDocumentCounter(resultedCounters, CounterType.Processing,
					exchangeRepo.GetCountByConnections(new FsgsExchangeQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						Statuses = new List<DocumentExchangeStatus>
							{
								DocumentExchangeStatus.Created,
								DocumentExchangeStatus.Packed,
								DocumentExchangeStatus.Sended,
								DocumentExchangeStatus.InProcess
							},
						Types = new List<ExchangeType> { ExchangeType.Report }
					}));

				AddDocumentCounter(resultedCounters, CounterType.OutInfoRequest,
					exchangeRepo.GetCountByConnections(new FsgsExchangeQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						Types = new List<ExchangeType> { ExchangeType.RespondentLetter },
						Viewed = false
					}));

				// Error, NotProcessed and Dirty come from the processing-item and document
				// repositories rather than the exchange repository, each selected by a single
				// boolean flag.
				AddDocumentCounter(resultedCounters, CounterType.Error, _dalFacade.Repositories.ProcessingItemRepository.GetCountByConnections(
					new FsgsProcessingItemQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						Errors = true
					}));

				AddDocumentCounter(resultedCounters, CounterType.NotProcessed, _dalFacade.Repositories.ProcessingItemRepository.GetCountByConnections(
					new FsgsProcessingItemQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						NotProcessed = true
					}));

				AddDocumentCounter(resultedCounters, CounterType.Dirty, _dalFacade.Repositories.DocumentRepository.GetCountByConnections(
					new FsgsDocumentQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						DirtyDocuments = true
					}));

				AddDocumentCounter(resultedCounters, CounterType.ProcessingOutgoingLetters,
					exchangeRepo.GetCountByConnections(new FsgsExchangeQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						Statuses = new List<DocumentExchangeStatus>
							{
								DocumentExchangeStatus.Created,
								DocumentExchangeStatus.Packed,
								DocumentExchangeStatus.Sended,
								DocumentExchangeStatus.InProcess
							},
						Types = new List<ExchangeType> { ExchangeType.RespondentLetter }
					}));

				AddDocumentCounter(resultedCounters, CounterType.RejectedLetters,
					exchangeRepo.GetCountByConnections(new FsgsExchangeQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						Statuses = new List<DocumentExchangeStatus> { DocumentExchangeStatus.Error },
						Types = new List<ExchangeType> { ExchangeType.RespondentLetter },
						Viewed = false
					}));

				AddDocumentCounter(resultedCounters, CounterType.InComingLetters,
					exchangeRepo.GetCountByConnections(new FsgsExchangeQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						Types = new List<ExchangeType> { ExchangeType.FsgsLetter },
						Viewed = false
					}));

				AddDocumentCounter(resultedCounters, CounterType.InComingMalings,
					exchangeRepo.GetCountByConnections(new FsgsExchangeQueryParam
					{
						RelatedConnectionsIdentifiers = identifiers,
						Types = new List<ExchangeType> { ExchangeType.Mailing },
						Viewed = false
					}));

				// The scope is disposed as the method returns; the result is already a
				// materialized list, so reading it later touches no database.
				return resultedCounters;
			}
		}

		/// <summary>
		/// Assigns rather than adds, because each counter type is written by a single query.
		/// Example: for connections A and B, a query that returns only A with ItemsCount 3 leaves A
		/// at 3 and B at 0. First throws InvalidOperationException if a returned
		/// ConnectionIdentifier is not among the requested ones.
		/// </summary>
		private void AddDocumentCounter(IEnumerable<FsgsCountersInfo> counters, CounterType counterType,
			IEnumerable<FsgsRouteCountInfo> connectionCountInfo)
		{
			foreach(var connectionInfo in connectionCountInfo)
			{
				counters.First(c => c.ConnectionIdentifier == connectionInfo.ConnectionIdentifier)
					.Counters[counterType] = connectionInfo.ItemsCount;
			}
		}
	}
}
