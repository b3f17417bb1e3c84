/*
 * Builds LINQ to SQL queries and raw SQL commands over the document exchange table and its
 * transactions, documents, stores and connections. ExecuteQuery turns a PfrExchangeQueryParam into
 * one query: each set field adds a Where clause, the clauses combine by AND, and the result is
 * then ordered and paged. SetViewed and GetExchangesCountByConnections start from that query.
 * ResetExchangesSyncState and SaveAfterSend send hand-written UPDATE text instead. The report
 * lookups assemble predicates clause by clause to find report names sent after given dates, per
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

using TORDALOR.Utility.Misc;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;

using DocumentExchange = LANBEREL.Pfr.DAL.Implementation.Content.DataContext.DocumentExchange;
using PfrDataContext = LANBEREL.Pfr.DAL.Implementation.Content.DataContext.PfrDataContext;
using Transaction = LANBEREL.Pfr.DAL.Implementation.Content.DataContext.Transaction;

namespace LANBEREL.Pfr.DAL.Implementation.Repositories
{
	using LANBEREL.Repository.DAL.Repositories;

	internal class DocumentExchangeRepository :
		BaseLTSqlQObjRepository<IDocumentExchange, DocumentExchange, IDocumentExchangeBuilder, PfrDataContext, PfrExchangeQueryParam>, IDocumentExchangeRepository
	{
		/// <summary>
		/// The four constructors only forward to the base repository. The mapper comes either as a
		/// Func or as a GetMapperDelegate, optionally with an existing PfrDataContext.
		/// </summary>
		public DocumentExchangeRepository(Func<PfrDataContext, IRepositoryMapper<IDocumentExchange, DocumentExchange>> mapperGenerator)
			: base(mapperGenerator)
		{
		}

		public DocumentExchangeRepository(Func<PfrDataContext, IRepositoryMapper<IDocumentExchange, DocumentExchange>> mapperGenerator,
			PfrDataContext context) : base(mapperGenerator, context)
		{
		}

		public DocumentExchangeRepository(GetMapperDelegate<PfrDataContext, IDocumentExchange, DocumentExchange> getMapperDelegate)
			: base(getMapperDelegate)
		{
		}

		public DocumentExchangeRepository(GetMapperDelegate<PfrDataContext, IDocumentExchange, DocumentExchange> getMapperDelegate,
			PfrDataContext context) : base(getMapperDelegate, context)
		{
		}

		public IDocumentExchangeBuilder CreateNewExternalMigrated()
		{
			// GetNewBusinessEntity passes false to this constructor, so true is what sets this
			// entity apart. The fresh Guid is its identifier; the method itself writes nothing to
			// the context.
			var newItem = new DocumentExchangeEntity(true) { Identifier = Guid.NewGuid() };
			return GetBuilder(newItem);
		}

		public IEnumerable<string> GetExistingTransactionsIdentifiers(IEnumerable<string> identifiers)
		{
			// Returns only those given identifiers that already exist as transactions. The query
			// is deferred and runs when the caller enumerates it, with Contains sent to SQL as an
			// IN list.
			return DataContext.Transactions.Where(e => identifiers.Contains(e.Identifier)).Select(e => e.Identifier);
		}

		public IEnumerable<string> GetExistingExchangeIdentifiers(IEnumerable<string> identifiers)
		{
			return DataContext.DocumentExchanges.Where(e => identifiers.Contains(e.Identifier)).Select(e => e.Identifier);
		}

		#region "SetViewed"

		/// <summary>
		/// Marks as viewed every unviewed document belonging to the exchanges that the query
		/// selects. It reuses the SQL that LINQ to SQL generates for the query as the text of an IN
		/// subquery.
		/// </summary>
		public void SetViewed(PfrExchangeQueryParam query)
		{
			var sql = ExecuteQuery(DataContext, query);
			// ReturnEmpty, or a TakeCount of zero, makes ExecuteQuery return an in-memory empty
			// query. It has no SQL command, so there is nothing to update.
			if (sql is EnumerableQuery<DocumentExchange>)
			{
				return;
			}
			// The values are collected in parameter order. ExecuteCommand then names them @p0, @p1
			// and so on, the same names the generated text already uses.
			var _params = DataContext.GetCommand(sql).Parameters;

			var collection = new List<object>();
			foreach (SqlParameter param in _params)
			{
				collection.Add(param.Value);
			}

			var result = sql.ToString();
			// Traced on text starting "SELECT TOP (10)": the closing bracket is at index 14, so
			// Substring(7, 8) gives "TOP (10)", and a space is appended.
			var top = result.StartsWith("SELECT TOP (") ? result.Substring(7, result.IndexOf(")") - 6) + " " : "";
			// Replaces the select list with t0.ID and keeps everything from the exchange table's
			// FROM onward. If that exact FROM text is absent, IndexOf gives -1 and Substring
			// throws.
			result = "SELECT " + top + "t0.ID " + result.Substring(result.IndexOf("FROM [dbo].[Pfr_DocumentExchange]"));
			// SQL Server rejects ORDER BY inside an IN subquery unless TOP is present, so without
			// TOP each ORDER BY clause is cut out, keeping the text from its next newline onward.
			var ordInx = result.IndexOf("ORDER BY");
			while (ordInx > -1 && top.Length == 0)
			{
				var x = result.Substring(ordInx);
				var y = x.IndexOf("\n");
				result = result.Substring(0, ordInx);
				// When the ORDER BY clause is on the last line, no newline follows it, and the
				// whole rest of the text is dropped.
				if (y > -1)
				{
					result += x.Substring(y);
				}
				ordInx = result.IndexOf("ORDER BY");
			}
			// The UPDATE goes through a derived table that joins documents to their transactions.
			// Only documents with Viewed = 0 whose transaction belongs to a selected exchange are
			// set to 1.
			result = string.Format(
				"UPDATE doc SET doc.Viewed = 1 FROM (SELECT documents.Viewed FROM Pfr_Document AS documents INNER JOIN Pfr_Transaction AS transactions ON documents.TransactionID = transactions.ID " +
				"WHERE documents.Viewed = 0 AND transactions.ExchangeID IN ({0})) AS doc", result);
			DataContext.ExecuteCommand(result, collection.ToArray());
		}

		#endregion		
				
		/// <summary>
		/// Clears IsSynchronized on every exchange of the given connection, then on all of those
		/// exchanges' transactions. The two commands are sent separately, and the {0} placeholder
		/// becomes a parameter holding the connection identifier as text.
		/// </summary>
		public void ResetExchangesSyncState(IConnection connection)
		{
			DataContext.ExecuteCommand("UPDATE exchange SET [IsSynchronized] = 0 " +
				"FROM  [dbo].Pfr_DocumentExchange as exchange " +
				"inner join [dbo].Pfr_Connection as connection on connection.ID=exchange.ConnectionID " +
				"WHERE connection.Identifier={0}", connection.Identifier.ToString());

			DataContext.ExecuteCommand("UPDATE trans SET trans.[IsSynchronized] = 0 " +
				"FROM  [dbo].Pfr_DocumentExchange as exchange " +
				"inner join [dbo].Pfr_Connection as connection on connection.ID=exchange.ConnectionID " +
				"inner join Pfr_Transaction as trans on trans.ExchangeID=exchange.ID " +
				"WHERE connection.Identifier={0}", connection.Identifier.ToString());
		}

		#region "GetExchangesCountByConnections"

		/// <summary>
		/// ExecuteQuery has already applied ordering and SkipCount/TakeCount, so paging limits
		/// which exchanges are counted. Each group key is parsed with new Guid, which throws on
		/// text that is not a Guid.
		/// </summary>
		public IEnumerable<PfrConnectionExchngesCountInfo> GetExchangesCountByConnections(PfrExchangeQueryParam query)
		{
			var result = ExecuteQuery(DataContext, query).GroupBy(d => d.Connection.Identifier).
				Select(d => new PfrConnectionExchngesCountInfo() { ConnectionIdentifier = new Guid(d.Key), ExchangesCount = d.Count() }).ToList();


			return result;
		}

		#endregion

		#region "SaveAfterSend"

		/// <summary>
		/// One batch updates the transaction row and then the exchange row, each matched by its
		/// identifier text. SendDate.Value and StartDate.Value throw when null, before any SQL is
		/// sent. FinishDate is passed as it is, and IsSynchronized is sent as 0 or 1.
		/// </summary>
		public void SaveAfterSend(IDocumentExchange documentExchange, ITransaction transaction)
		{
			DataContext.ExecuteCommand(@"UPDATE [dbo].[Pfr_Transaction]
										   SET [Status] = {0}
											  ,[SendDate] = {1}
											  ,[RemoteTransferID] = {2}
										 WHERE Identifier={3}


										 UPDATE [dbo].[Pfr_DocumentExchange]
										   SET [FinishDate] = {4}
											  ,[Status] = {5}
											  ,[StartDate] = {6}
											  ,[IsSynchronized] = {7}
										 WHERE [Identifier]={8}"
				, (int)transaction.Status, transaction.SendDate.Value, transaction.RemoteTransferID, transaction.Identifier.ToString(),
				documentExchange.FinishDate,
				(int)documentExchange.Status, documentExchange.StartDate.Value, Convert.ToInt32(documentExchange.IsSynchronized), documentExchange.Identifier.ToString());
		}

		#endregion

		#region Common repository methods

		protected override void AdditionalActionsWhenDeleting(IDocumentExchange entity)
		{
			// For each transaction, the stored row is loaded so its BodyID and ZipID can be read.
			// The Store rows with those IDs are queued for deletion and removed on the next
			// SubmitChanges.
			foreach (var transaction in entity.Transactions)
			{
				var transactionFromDb = DataContext.Transactions.FirstOrDefault(d => d.Identifier == transaction.Identifier.ToString());
				var stores = DataContext.Stores.Where(s => s.ID == transactionFromDb.BodyID || s.ID == transactionFromDb.ZipID);
				DataContext.Stores.DeleteAllOnSubmit(stores);
			}
		}

		protected override IDocumentExchangeBuilder GetBuilder(IDocumentExchange entity)
		{
			return new DocumentExchangeBuilder(entity);
		}

		protected override IDocumentExchange GetNewBusinessEntity()
		{
			return new DocumentExchangeEntity(false);
		}

		/// <summary>
		/// Fields left null or empty add no filter. Each Where below narrows the same query, so all
		/// the set conditions must hold at once.
		/// </summary>
		protected override IQueryable<DocumentExchange> ExecuteQuery(PfrDataContext context, PfrExchangeQueryParam query)
		{
			if (query.ReturnEmpty != null && query.ReturnEmpty == true)
			{
				return Enumerable.Empty<DocumentExchange>().AsQueryable();
			}

			var result = context.DocumentExchanges.AsQueryable();

			// Flag filters compare a condition with the flag. True keeps the rows that meet the
			// condition and false keeps the rows that do not; the other bool? fields below follow
			// the same pattern.
			if (query.GetWithCreatedStatus != null)
				result = result.Where(p => (p.Status == (byte)DocumentExchangeStatus.Created) == query.GetWithCreatedStatus);

			if (query.RelatedConnectionsIdentifiers != null)
			{
				var predicate = ExpressionExtensions.BuildContainsExpression((DocumentExchange e) => e.Connection.Identifier,
					query.RelatedConnectionsIdentifiers);
				result = result.Where(predicate);
			}

			if (query.Statuses != null)
			{
				// Statuses and categories are widened to long to build the value list for the
				// membership predicate.
				var predicate = ExpressionExtensions.BuildContainsExpression((DocumentExchange e) => e.Status,
					query.Statuses.Select(s => (long)s));
				result = result.Where(predicate);
			}

			// Exchanges of the three specification types (coordination, payments clarification,
			// pre-retirement request) count as specifications.
			if (query.GetSpecifications != null)
			{
				var coord = (byte)ExchangeType.CoordinationFIOandSNILS;
				var payments = (byte)ExchangeType.PaymentsClarification;
				var preretirement = (byte)ExchangeType.PreRetirementRequest;

				result = result.Where(e =>
					((e.Type == coord || e.Type == payments || e.Type == preretirement) == query.GetSpecifications)
				);
			}

			if (query.GetLetters != null)
			{
				var letterType = (byte)ExchangeType.Letter;

				result = result.Where(e => (e.Type == letterType) == query.GetLetters);
			}

			if (query.Categories != null)
			{
				var predicate = ExpressionExtensions.BuildContainsExpression((DocumentExchange e) => e.Category,
					query.Categories.Select(s => (long)s));
				result = result.Where(predicate);
			}

			if (query.Direction != null)
			{
				var dirAsByte = (byte)query.Direction.Value;
				result = result.Where(e => e.Direction == dirAsByte);
			}

			if (query.StartAfterDate != null)
			{
				result = result.Where(e => e.StartDate >= query.StartAfterDate);
			}
			if (query.StartBeforeDate != null)
			{
				result = result.Where(e => e.StartDate <= query.StartBeforeDate);
			}

			if (query.Viewed != null)
			{
				// An exchange counts as viewed when none of its transactions has an unviewed
				// document outside the secondary document types. An exchange with no transactions
				// therefore counts as viewed, because All over an empty set is true.
				var secondaryDocTypes = DocumentTypeClass.SecondaryDocTypes.Select(t => (int)t).ToArray();
				result =
					result.Where(
						e =>
							e.Transactions.All(
								t =>
									!t.Documents.Any(
										d =>
											!secondaryDocTypes.Contains(d.ExchangeDocType)
											&& d.Viewed == false))
							== query.Viewed);
			}

			if (!String.IsNullOrEmpty(query.Description))
			{
				// The lower-cased text matches any of three things: an exchange type whose
				// friendly name it fits, part of a document file name, or part of the first
				// transaction's ToRegNumber.
				var descr = query.Description.ToLower();
				//ищем по типу обмена
				var filteredTypes = descr.FilterEnumByFriendlyName<ExchangeType>().Select(t => (byte)t);

				//ищем по наименованию файла и номеру рег
				result =
					result.Where(
						e =>
							filteredTypes.Contains(e.Type)
							//ищем по наименованию файла
							|| e.Transactions.Any(t => t.Documents.Any(d => d.FileName.Contains(descr)))
							//ищем по ВСЕМУ номеру рег
							|| e.Transactions.FirstOrDefault().ToRegNumber.Contains(descr)
					);

			}


			if (query.Period.IsNotNull())
			{
				var actualPeriod = new LANBEREL.Pfr.Repository.Enums.Quarter();
				if ((PfrReportingPeriodType.OneQuarter.GetHashCode().ToString() == query.Period.PeriodCode))
					actualPeriod = Quarter.First;
				if ((PfrReportingPeriodType.HalfYear.GetHashCode().ToString() == query.Period.PeriodCode))
					actualPeriod = Quarter.Second;
				if ((PfrReportingPeriodType.NineMonths.GetHashCode().ToString() == query.Period.PeriodCode))
					actualPeriod = Quarter.Third;
				if ((PfrReportingPeriodType.Year.GetHashCode().ToString() == query.Period.PeriodCode))
					actualPeriod = Quarter.Fourth;

				// Only an exact match of the PeriodCode text filters the rows here.
				result = result.Where(e =>
						e.PeriodCode == query.Period.PeriodCode
					);
			}


			if (query.Year != null)
			{
				result = result.Where(e =>
						e.Year == query.Year
					);
			}

			if (!string.IsNullOrEmpty(query.Identifier))
			{
				result = result.Where(e =>
						e.Identifier == query.Identifier
					);
			}

			if (query.GetReadyToSend != null)
			{
				var tranState = (byte)TransactionStatus.SendReady;

				result = result.Where(e => (e.Transactions.Any(t => t.Status == tranState) == query.GetReadyToSend));
			}

			if (!string.IsNullOrEmpty(query.ExchangeId))
			{
				result = result.Where(e =>
						e.ExchangeID == query.ExchangeId
					);
			}


			if (!string.IsNullOrEmpty(query.ByRelatedTransactionIdentifier))
			{
				var id = query.ByRelatedTransactionIdentifier.ToString();
				result = result.Where(e =>
						e.Transactions.Any(t => t.Identifier == id)
					);
			}

			// Lets through the three specification types plus Letter, or everything except them
			// when the flag is false.
			if (query.GetLettersAndSpecifications != null)
			{
				var coord = (byte)ExchangeType.CoordinationFIOandSNILS;
				var payments = (byte)ExchangeType.PaymentsClarification;
				var letterType = (byte)ExchangeType.Letter;
				var preretirement = (byte)ExchangeType.PreRetirementRequest;

				result = result.Where(e =>
					((e.Type == coord || e.Type == payments || e.Type == letterType || e.Type == preretirement)
						== query.GetLettersAndSpecifications)
				);
			}

			if (query.ByIdentifiers != null)
			{
				result = result.Where(e =>
					query.ByIdentifiers.Contains(e.Identifier));
			}

			if (query.NeedSync != null)
			{
				// An exchange needs sync when its own flag is false or any of its transactions has
				// a false flag.
				result = result.Where(e =>
					((e.IsSynchronized == false || e.Transactions.Any(t => t.IsSynchronized == false)) == query.NeedSync));
			}

			if (!string.IsNullOrEmpty(query.ResponseTo))
			{
				result = result.Where(e =>
					e.ResponseTo == query.ResponseTo);
			}

			if (query.Types != null)
			{
				var types = query.Types.Select(t => (int)t).ToArray();
				var predicate = ExpressionExtensions.BuildContainsExpression((DocumentExchange e) => e.Type, types);

				result = result.Where(predicate);
			}

			if (query.WithDocumentType != null)
			{
				var docType = query.WithDocumentType.Value.ToStringValue();
				result =
					result.Where(
						e =>
							e.Transactions.Any(
								t =>
									t.Documents.Any(
										d =>
											d.DocumentType == docType)));
			}

			if (query.HasYearQuarterCorrection != null)
				result = result.Where(e => (e.Year != null && e.PeriodCode != null && e.CorrectionNumber != null) == query.HasYearQuarterCorrection);

			if (!String.IsNullOrEmpty(query.UserLogin))
			{
				// Both sides are lower-cased, so the login filter is a case-insensitive substring
				// match, and rows without a login are excluded.
				var userLogin = query.UserLogin.ToLower();
				result =
					result.Where(
						e =>
						e.UserLogin != null &&
							e.UserLogin.ToLower().Contains(userLogin)
					);

			}

			// Ordering by ID comes first so that Skip and Take below always run over an ordered
			// query. CreateDate ordering is added on top when requested.
			var ordRes = result.OrderBy(x => x.ID);

			if (query.OrderByCreationDate.HasValue)
			{
				if (query.OrderByCreationDate.Value == OrderBy.Asc)
				{
					ordRes = ordRes.OrderBy(x => x.CreateDate);
				}
				else
				{
					ordRes = ordRes.OrderByDescending(x => x.CreateDate);
				}
			}
			IQueryable<DocumentExchange> skiped;
			// A null, zero or negative SkipCount skips nothing.
			if (query.SkipCount == null || query.SkipCount <= 0)
			{
				skiped = ordRes;
			}
			else
			{
				skiped = ordRes.Skip(query.SkipCount.Value);
			}

			var takened = skiped;
			// A null or negative TakeCount sets no limit, while zero yields an in-memory empty
			// query. For example, SkipCount 20 with TakeCount 10 returns rows 21 to 30 of the
			// ordered set.
			if (query.TakeCount != null && query.TakeCount >= 0)
				takened = query.TakeCount != 0
					? skiped.Take(query.TakeCount.Value)
					: Enumerable.Empty<DocumentExchange>().AsQueryable();

			result = takened;

			return result;
		}

		protected override DocumentExchange Find(IDocumentExchange bEntity)
		{
			// The table stores identifiers as text, so the Guid is compared in its string form;
			// the result is null when no row matches.
			var key = bEntity.Identifier.ToString();
			return Table.FirstOrDefault(e => e.Identifier == key);
		}

		public IEnumerable<string> GetSendedReports(IEnumerable<TORDALOR.Utility.Misc.Tuple<string, DateTime>> reportsToFind, string connectionIdentifier)
		{
			var createdState = (byte)DocumentExchangeStatus.Created;
			var coordType = (byte)ExchangeType.CoordinationFIOandSNILS;
			var paymentsType = (byte)ExchangeType.PaymentsClarification;
			var letterType = (byte)ExchangeType.Letter;
			var preretirement = (byte)ExchangeType.PreRetirementRequest;
			// Excludes exchanges still in Created status, those of other connections, and the
			// letter and specification types.
			Expression<Func<DocumentExchange, bool>> exPred =
					e =>
						e.Status != createdState
						&& e.Connection.Identifier == connectionIdentifier
						&& e.Type != coordType
						&& e.Type != paymentsType
						&& e.Type != letterType
						&& e.Type != preretirement;

			// The predicate starts as false and gains one OR clause per pair, so with no pairs
			// nothing matches.
			Expression<Func<DocumentExchange, bool>> validReports = e => false;

			foreach (var reportPair in reportsToFind)
			{
				var reportName = reportPair.First;
				var dt = reportPair.Second;

				// A clause matches an exchange with a document of the named type that was created
				// after the paired date. For example, ("X", 1 Jan) matches only exchanges holding
				// an X document and created later than that date.
				validReports = validReports.Or(e => e.Transactions.Any(t => t.Documents.Any(d => d.DocumentType == reportName)) &&
					e.CreateDate > dt);
			}

			// Each match yields the type of the first document of its first transaction, which
			// need not be the document that matched. Names can repeat across exchanges.
			return DataContext.DocumentExchanges.Where(exPred.And(validReports)).Select(e => e.Transactions.First().Documents.First().DocumentType);
		}

		/// <summary>
		/// For each connection, the names of the reports (of the pairs given) that it sent after the
		/// date paired with each; connections that sent none of them are left out.
		/// </summary>
		public IDictionary<string, IEnumerable<string>> GetSendedReports(IEnumerable<TORDALOR.Utility.Misc.Tuple<string, DateTime>> reportsToFind)
		{
			// The pairs are materialised once because they are reused for every connection.
			// Connection identifiers are loaded into memory, then one query runs per connection.
			var pairs = reportsToFind.ToList();
			return DataContext.Connections.Select(c => c.Identifier).ToList()
				.Select(c => new { Connection = c, Reports = GetSendedReports(pairs, c).Distinct().ToList() })
				.Where(r => r.Reports.Count > 0)
				.ToDictionary(r => r.Connection, r => (IEnumerable<string>)r.Reports);
		}

		/// <summary>
		/// Names of the document types in the transactions of the exchange, each once.
		/// </summary>
		public IEnumerable<string> GetExchangeDocumentTypes(Guid exchangeIdentifier)
		{
			// The list is built before returning, so the query runs inside this call.
			var identifier = exchangeIdentifier.ToString();
			return DataContext.DocumentExchanges.Where(e => e.Identifier == identifier)
				.SelectMany(e => e.Transactions).SelectMany(t => t.Documents)
				.Select(d => d.DocumentType).Distinct().ToList();
		}

		/// <summary>
		/// Узнать, были ли в сессии добавлены отчетные данные
		/// </summary>
		public bool SessionIsChanged(IDocumentExchange exchange)
		{
			// Returns false only when an exchange with this identifier and session identifier is
			// still in Created status. An exchange with no stored row therefore yields true.
			var statusCreated = (byte)DocumentExchangeStatus.Created;
			return !DataContext.DocumentExchanges
				.Any(x => x.Identifier == exchange.Identifier.ToString()
					&& String.Equals(x.SessionIdentifier, exchange.SessionIdentifier)
					&& x.Status == statusCreated);
		}

		#endregion
	}
}
