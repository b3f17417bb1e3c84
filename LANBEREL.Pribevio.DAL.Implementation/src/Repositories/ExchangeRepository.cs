/*
 * Stores and queries document exchanges through LINQ to SQL, supplying the hooks a generic
 * repository base class overrides: ExecuteQuery, GetBuilder, GetNewBusinessEntity, Find and the
 * delete hook. ExecuteQuery hands each query to GetExchanges, which turns a
 * PribevioExchangeQueryParam into a filtered, ordered and paged IQueryable. SetViewed reuses that
 * query's generated SQL as a subquery inside a raw UPDATE. ResetExchangesSyncState and
 * SaveAfterSend write straight to the exchange and transaction tables with hand-written SQL rather
 * than through mapped entities.
 */
namespace LANBEREL.Pribevio.DAL.Implementation.Repositories
{
	using System;
	using System.Collections.Generic;
	using System.Data.Linq;
	using System.Linq;
	using LANBEREL.Pribevio.DAL.Builders;
	using LANBEREL.Pribevio.DAL.Entities;
	using LANBEREL.Pribevio.DAL.Enums;
	using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
	using LANBEREL.Pribevio.DAL.Repositories;
	using LANBEREL.Repository.DAL.Helpers;
	using LANBEREL.Repository.DAL.Repositories;
	using LANBEREL.Repository.Enums;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.ExpressionExtensions;
	using LANBEREL.UnitOfWork;

	internal class ExchangeRepository : BaseLTSqlQObjRepository<IDocumentExchange, DocumentExchange, IDocumentExchangeBuilder, PribevioDataContext, PribevioExchangeQueryParam>, IDocumentExchangeRepository
	{
		public ExchangeRepository(Func<PribevioDataContext, IRepositoryMapper<IDocumentExchange, DocumentExchange>> mapperGenerator) : base(mapperGenerator)
		{
		}

		/// <summary>
		/// Same as the first constructor, but runs against a data context supplied by the caller.
		/// </summary>
		public ExchangeRepository(Func<PribevioDataContext, IRepositoryMapper<IDocumentExchange, DocumentExchange>> mapperGenerator, PribevioDataContext context) : base(mapperGenerator, context)
		{
		}

		/// <summary>
		/// Builds an unsaved exchange with a fresh Guid identifier and returns its builder. It
		/// passes true to the entity constructor, where GetNewBusinessEntity passes false.
		/// </summary>
		public IDocumentExchangeBuilder CreateNewExternalMigrated()
		{
			DocumentExchangeEntity newExchange = new DocumentExchangeEntity(true);
			newExchange.Identifier = Guid.NewGuid();
			return GetBuilder(newExchange);
		}

		public IEnumerable<string> GetExistingExchangeIdentifiers(IEnumerable<string> identifiers)
		{
			// Returns the subset of the given identifiers that already exist as exchanges. The
			// query runs only when enumerated.
			return DataContext.DocumentExchanges.Where(e => identifiers.Contains(e.Identifier)).Select(e => e.Identifier);
		}

		/// <summary>
		/// Exchanges holding a document linked to one of the workers, each listed once.
		/// </summary>
		public IEnumerable<string> GetExchangesByWorkersIdentifiers(IEnumerable<string> identifiers)
		{
			// Worker-document links whose document has no transaction are dropped before the
			// exchange identifier is read through the transaction.
			return DataContext.EmploeeDocuments
				.Where(w => identifiers.Contains(w.WorkerIdentifier) && w.Document.Transaction != null)
				.Select(w => w.Document.Transaction.DocumentExchange.Identifier)
				.Distinct();
		}

		public void SetViewed(PribevioExchangeQueryParam query)
		{
			// The same filtering, ordering and paging as ExecuteQuery, so the rows updated match
			// what a normal query with these parameters would return.
			var exchanges = ExecuteQuery(DataContext, query);

			// ExecuteCommand names its arguments @p0, @p1 and so on in argument order. Passing the
			// query's parameter values in their own order lets the @pN references inside the
			// embedded SQL bind to the right values.
			var dParams = DataContext.GetCommand(exchanges).Parameters;
			var ps = new List<object>();

			foreach (System.Data.SqlClient.SqlParameter dParam in dParams)
			{
				ps.Add(dParam.Value);
			}

			string cSql = exchanges.ToString();
			// Only the ID column is kept, so the text can serve as the list for the IN clause
			// below.
			cSql = "SELECT x.ID FROM (" + cSql + "\n) AS x";

			// SQL Server rejects ORDER BY inside an IN subquery, so each ORDER BY that begins a line
			// is cut out up to the end of its line; text after that newline is kept so nothing but
			// the ordering is lost.
			int _oInd = cSql.IndexOf("\nORDER BY");
			while (_oInd > -1)
			{
				string _ends = cSql.Substring(_oInd);
				// The search starts past the newline that opens the ORDER BY line.
				int _endsR = _ends.IndexOf("\n", 1);

				cSql = cSql.Substring(0, _oInd);
				if (_endsR > -1)
				{
					cSql += _ends.Substring(_endsR);
				}

				_oInd = cSql.IndexOf("\nORDER BY");
			}

			// Only documents still unviewed are touched, and only those whose transaction belongs
			// to one of the selected exchanges.
			cSql = string.Format(@"UPDATE doc SET doc.Viewed = 1 FROM (SELECT documents.Viewed FROM Pribevio_Document AS documents INNER JOIN Pribevio_Transaction AS transactions ON documents.TransactionID = transactions.ID WHERE documents.Viewed = 0 AND transactions.ExchangeID IN ({0})) AS doc", cSql);

			DataContext.ExecuteCommand(cSql, ps.ToArray());
		}

		/// <summary>
		/// Clears the sync flag first on every exchange of the connection, then on every
		/// transaction of those exchanges. Both statements match the connection by its identifier
		/// as a string.
		/// </summary>
		public void ResetExchangesSyncState(IConnection connection)
		{
			// reset IsSynchronized=0 for Exchanges
			this.DataContext.ExecuteCommand(@"UPDATE exchange SET [IsSynchronized] = 0 FROM  [dbo].Pribevio_DocumentExchange as exchange inner join [dbo].Pribevio_Connection as connection on connection.ID=exchange.ConnectionID WHERE connection.Identifier={0}", connection.Identifier.ToString());
			
			// reset IsSynchronized=0 for Transfers
			this.DataContext.ExecuteCommand(@"UPDATE trans SET trans.[IsSynchronized] = 0 FROM  [dbo].Pribevio_DocumentExchange as exchange inner join [dbo].Pribevio_Connection as connection on connection.ID=exchange.ConnectionID inner join Pribevio_Transaction as trans on trans.ExchangeID=exchange.ID WHERE connection.Identifier={0}", connection.Identifier.ToString());
		}

		/// <summary>
		/// Formats in two stages. string.Format writes the status codes, dates and sync flag into
		/// the text as literals, and turns each doubled brace into a single-brace placeholder.
		/// ExecuteCommand then binds those placeholders as parameters. For example, {{5}} becomes
		/// {5}, which binds to RemoteTransferId, the sixth trailing argument. A missing FinishDate
		/// is written as the literal null, and null email or registration values are stored as
		/// empty strings. SendDate and StartDate are read with .Value, so both must be set.
		/// </summary>
		public void SaveAfterSend(IDocumentExchange documentExchange, ITransaction transaction)
		{
			DataContext.ExecuteCommand(string.Format(@"UPDATE [dbo].[PRIBEVIO_Transaction]
														   SET [Status] = {0}
															  ,[SendDate] = {1}
															  ,[FromEmail] = {{0}}
															  ,[FromRegNumber] = {{1}}
															  ,[RemoteTransferID] = {{5}}
															  ,[ToEmail] = {{2}}
														 WHERE Identifier={{3}}


														 UPDATE [dbo].[PRIBEVIO_DocumentExchange]
														   SET [FinishDate] = {2}
															  ,[Status] = {3}
															  ,[StartDate] = {4}
															  ,[IsSynchronized] = {5}
														 WHERE [Identifier]={{4}}",
																										(int)transaction.Status,
																										this.ToSql(transaction.SendDate.Value),

																										(documentExchange.FinishDate.HasValue) ? this.ToSql(documentExchange.FinishDate.Value) : "null",
																										(int)documentExchange.Status,
																										this.ToSql(documentExchange.StartDate.Value),
																										Convert.ToInt32(documentExchange.IsSynchronized)),
														transaction.FromEmail ?? string.Empty,
														transaction.FromRegNumber ?? string.Empty,
														transaction.ToEmail ?? string.Empty,
														transaction.Identifier.ToString(),
														documentExchange.Identifier.ToString(),
														transaction.RemoteTransferId
														);
		}

		protected override IQueryable<DocumentExchange> ExecuteQuery(PribevioDataContext context, PribevioExchangeQueryParam query)
		{
			return GetExchanges(context, query);
		}

		protected override void AdditionalActionsWhenDeleting(IDocumentExchange entity)
		{
		}

		protected override IDocumentExchangeBuilder GetBuilder(IDocumentExchange entity)
		{
			return new ExchangeBuilder(entity);
		}

		protected override IDocumentExchange GetNewBusinessEntity()
		{
			return new DocumentExchangeEntity(false);
		}

		/// <summary>
		/// Identifiers are stored as strings, so the Guid is converted before the lookup.
		/// </summary>
		protected override DocumentExchange Find(IDocumentExchange bEntity)
		{
			var id = bEntity.Identifier.ToString();
			return this.Table.FirstOrDefault(e => e.Identifier == id);
		}

		private IQueryable<DocumentExchange> GetExchanges(PribevioDataContext context, PribevioExchangeQueryParam query)
		{
			// ReturnEmpty short-circuits every other filter and paging setting.
			if (query.ReturnEmpty.HasValue && query.ReturnEmpty == true)
			{
				return Enumerable.Empty<DocumentExchange>().AsQueryable();
			}

			var result = context.DocumentExchanges.AsQueryable();
			#region Filter

			// фильтр запроса - выбор по полям обменов
			if (query.GetWithCreatedStatus.HasValue)
			{
				// This parses as (Status == Created) == flag. With true it keeps only Created
				// exchanges; with false it keeps every other status.
				result = result.Where(p => p.Status == (byte)DocumentExchangeStatus.Created == query.GetWithCreatedStatus);
			}
			if (query.RelatedConnections != null)
			{
				result = result.Where(c => query.RelatedConnections.Contains(c.Connection.Identifier));
			}
			if (query.Statuses != null)
			{
				var compareExchangeStatuses = ExpressionExtensions.BuildContainsExpression<DocumentExchange, long>(e => e.Status, query.Statuses.Select(s => (long)s));
				result = result.Where(compareExchangeStatuses);
			}

			// фильтр запроса - выбор по признакам Viewed
			if (query.Viewed.HasValue)
			{
				// An exchange counts as viewed when no transaction has an unviewed first document.
				// For example, with Viewed = true, an exchange whose second transaction's first
				// document has Viewed = 0 is excluded.
				result = result.Where(e => !e.Transactions.Any(t => !t.Documents.FirstOrDefault().Viewed) == query.Viewed);
			}

			// фильтр выборки по полям
			if (!string.IsNullOrEmpty(query.PeriodCode))
			{
				byte periodCode = 0;
				// A code that does not parse as a byte leaves periodCode at 0, so the filter then
				// matches period 0.
				byte.TryParse(query.PeriodCode, out periodCode);

				result = result.Where(e => e.Period == periodCode);
			}
			if (query.Year.HasValue)
			{
				result = result.Where(e => e.Year == query.Year);
			}
			if (query.StartAfterDate.HasValue)
			{
				result = result.Where(e => e.StartDate >= query.StartAfterDate);
			}
			if (query.StartBeforeDate.HasValue)
			{
				result = result.Where(e => e.StartDate <= query.StartBeforeDate);
			}
			if (!string.IsNullOrEmpty(query.Description))
			{
				var descr = query.Description.ToLower();
				// This is a case-insensitive substring match, and exchanges with no comment never
				// match.
				result = result.Where(e => e.Comment != null && e.Comment.ToLower().Contains(descr));
			}
			if (!string.IsNullOrEmpty(query.Identifier))
			{
				result = result.Where(e => e.Identifier == query.Identifier);
			}
			if (query.GetReadyToSend.HasValue)
			{
				var tranState = (byte)TransactionStatus.Ready;
				var tranDirection = (byte)TransactionDirection.Out;
				// With true it keeps exchanges that have at least one outgoing transaction in
				// Ready state; with false it keeps those that have none.
				result = result.Where(e => (e.Transactions.Any(t => (t.Status == tranState && t.Direction == tranDirection)) == query.GetReadyToSend));
			}
			if (!string.IsNullOrEmpty(query.ExchangeId))
			{
				result = result.Where(e => e.ExchangeID == query.ExchangeId);
			}
			if (query.ByRelatedDocument.IsNotNull())
			{
				var id = query.ByRelatedDocument.Identifier.ToString();
				result = result.Where(e => e.Transactions.Any(t => t.Documents.Any(d => d.Identifier == id)));
			}
			if (query.NeedSync.HasValue)
			{
				// An exchange needs sync when it is itself unsynchronized or any of its
				// transactions is.
				result = result.Where(e => ((!e.IsSynchronized) || (e.Transactions.Any(t => !t.IsSynchronized))) == query.NeedSync);
			}
			if (query.ByRelatedDocumentIdentifiers != null)
			{
				result = result.Where(e => e.Transactions.Any(t => t.Documents.Any(d => query.ByRelatedDocumentIdentifiers.Contains(d.Identifier))));
			}
			if (query.ByIdentifiers != null)
			{
				result = result.Where(e => query.ByIdentifiers.Contains(e.Identifier));
			}
			if (query.IsNotice.HasValue)
			{
				result = result.Where(e => e.Transactions.Any(t => t.Documents.Any(d => d.DocumentType == (byte)Pribevio.Repository.Enums.DocumentType.pribevioUnregisterNotice)) == query.IsNotice);
			}
			if (!string.IsNullOrEmpty(query.UserLogin))
			{
				var userLogin = query.UserLogin.ToLower();
				result = result.Where(e => e.Transactions.Any(t => t.Documents.Any(d => d.UserLogin.Contains(userLogin))));
			}
			if (query.Type.HasValue)
			{
				var type = (int)query.Type.Value;
				result = result.Where(e => e.Transactions.Any(t => t.Documents.Any(d => d.DocumentType == type)));
			}

			// Sorting by ID first gives paging a fixed order even when no creation-date order is
			// requested.
			var orderedResult = result.OrderBy(x => x.ID);
			if (query.OrderByCreationDate.HasValue)
			{
				// Picks ascending or descending creation-date order on top of the ID order.
				orderedResult = query.OrderByCreationDate.Value == OrderBy.Asc ? orderedResult.OrderBy(x => x.CreateDate) : orderedResult.OrderByDescending(x => x.CreateDate);
			}

			// фильтр запроса - постраничная выборка
			IQueryable<DocumentExchange> q = (query.SkipCount.HasValue && query.SkipCount.Value > 0) ? orderedResult.Skip(query.SkipCount.Value) : orderedResult;
			result = q;
			if (query.TakeCount.HasValue)
			{
				// A negative take count is ignored and returns all remaining rows; zero returns an
				// empty result. For example, SkipCount 40 with TakeCount 20 yields rows 41 to 60.
				if (query.TakeCount.Value >= 0)
				{
					result = (query.TakeCount.Value == 0) ? Enumerable.Empty<DocumentExchange>().AsQueryable() : result.Take(query.TakeCount.Value);
				}
			}
			#endregion

			return result;
		}
	}
}
