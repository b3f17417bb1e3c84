/*
 * Reads and updates document exchange records through a LINQ to SQL data context. ExecuteQuery
 * turns an FsgsExchangeQueryParam into one filtered, ordered and paged IQueryable, which SetViewed
 * and GetCountByConnections reuse. SetViewed also takes that query's SQL text and parameters and
 * embeds them in a raw UPDATE. ResetExchangesSyncState and SaveAfterSend send hand-written SQL
 * through DataContext.ExecuteCommand and bypass the entity mapping. New business entities are
 * ExchangeEntity instances wrapped in an ExchangeBuilder.
 */
namespace LANBEREL.Fsgs.DAL.Implementation.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using TORDALOR.FSGS.DAL.Enums;
    using LANBEREL.Fsgs.DAL.Builders;
    using LANBEREL.Fsgs.DAL.Enums;
    using LANBEREL.Fsgs.DAL.Entities;
    using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
    using LANBEREL.Fsgs.DAL.Repositories;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Repository.DAL.Repositories;
    using LANBEREL.Repository.Enums;
    using LANBEREL.UnitOfWork;
    using LANBEREL.UnitOfWork.Linq2Sql;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.Extensions.ExpressionExtensions;
    using LANBEREL.Utility.Extensions.ObjectExtensions;
    using BizEntity = Entities.IDocumentExchange;
    using DtEntity = Content.DataContext.DocumentExchange;

    /// <summary>
    /// Binds the generic repository base to exchange business entities, DocumentExchange rows, the
    /// exchange builder, the Fsgs data context and the exchange query parameter type.
    /// </summary>
    internal class ExchangeRepository :
        BaseLTSqlQObjRepository<BizEntity, DtEntity, IDocumentExchangeBuilder, FsgsDataContext, FsgsExchangeQueryParam>,
        IDocumentExchangeRepository
    {
        public ExchangeRepository(
            Func<FsgsDataContext,
            IRepositoryMapper<BizEntity, DtEntity>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        /// <summary>
        /// Same as the other constructor, but also hands the base an existing data context to work
        /// on.
        /// </summary>
        public ExchangeRepository(
            Func<FsgsDataContext,
            IRepositoryMapper<BizEntity, DtEntity>> mapperGenerator,
            FsgsDataContext context)
            : base(mapperGenerator, context)
        {
        }

        public IDocumentExchangeBuilder CreateNewExternalMigrated()
        {
            // Passes true to the entity constructor, where GetNewBusinessEntity passes false, and
            // assigns a fresh random GUID before wrapping the entity in a builder.
            return GetBuilder(new ExchangeEntity(true)
            {
                Identifier = Guid.NewGuid(),
            });
        }

        /// <summary>
        /// GetExistingExchangeIdentifiers
        /// </summary>
        /// <param name="identifiers">identifiers</param> 
        /// <returns>Exchange identifiers</returns>
        public IEnumerable<string> GetExistingExchangeIdentifiers(IEnumerable<string> identifiers)
        {
            // The query is deferred, so identifiers is read only when the result is enumerated;
            // Contains becomes an SQL IN list with one parameter per value, and only identifiers
            // that exist in the table come back.
            return this.DataContext.DocumentExchanges
                .Where(e => identifiers.Contains(e.Identifier))
                .Select(e => e.Identifier);
        }

        public void SetViewed(FsgsExchangeQueryParam query)
        {
            // Paging from the query is kept, so only documents of the exchanges on the requested
            // page are marked. A TakeCount of 0 or ReturnEmpty yields an empty query that selects no
            // exchange, so nothing is marked.
            var selectQuery = this.ExecuteQuery(DataContext, query);
            // ExecuteQuery returns an in-memory EnumerableQuery for its empty cases, and that
            // query has no SQL command for GetCommand to produce, so it must be caught here.
            if (selectQuery is EnumerableQuery<DocumentExchange>)
            {
                return;
            }

            // LINQ to SQL names its parameters @p0, @p1 and so on in order, and ExecuteCommand
            // gives its arguments the same names in the same order, so the copied select text
            // stays bound to the original values.
            var prms = DataContext.GetCommand(selectQuery).Parameters;
            var ps = new List<object>();
            foreach (var prm in prms)
            {
                // Each parameter is cast to SqlParameter, so the cast throws if the provider
                // supplies any other parameter type.
                ps.Add(((System.Data.SqlClient.SqlParameter)prm).Value);
            }

            var select = selectQuery.ToString();
            // Only the ID column, any TOP clause and the text from the FROM clause onward are kept,
            // so the query can serve as an IN subquery. If the generated SQL never contains this
            // exact FROM text, IndexOf returns -1 and Substring throws.
            var top = select.StartsWith("SELECT TOP ") ? select.Substring(7, select.IndexOf(')') - 6) + " " : string.Empty;
            select = "SELECT " + top + "t0.ID " + select.Substring(select.IndexOf("FROM [dbo].[Fsgs_DocumentExchange]"));

            // SQL Server rejects ORDER BY in an IN subquery unless TOP is present. Without TOP, each
            // ORDER BY is cut up to the end of its line, and the text after that line is kept.
            var ob = top.Length == 0 ? select.IndexOf("ORDER BY") : -1;
            while (ob > -1)
            {
                var afterText = select.Substring(ob);
                // The newline is kept with the remaining text, so the clauses after the removed
                // ORDER BY stay on their own line.
                var buff = afterText.IndexOf("\n");
                select = select.Substring(0, ob);
                if (buff > -1)
                {
                    select += afterText.Substring(buff);
                }

                ob = select.IndexOf("ORDER BY");
            }

            // The derived table holds only unviewed documents whose transaction belongs to an
            // exchange chosen by the subquery, so the UPDATE sets Viewed on those Fsgs_Document
            // rows only.
            var q = string.Format(@"UPDATE doc SET doc.Viewed = 1 FROM (SELECT documents.Viewed FROM Fsgs_Document AS documents INNER JOIN Fsgs_Transaction AS transactions ON documents.TransactionID = transactions.ID WHERE documents.Viewed = 0 AND transactions.DocumentExchangeID IN ({0})) AS doc", select);

            DataContext.ExecuteCommand(q, ps.ToArray());
        }

        /// <summary>
        /// ResetExchangesSyncState
        /// </summary>
        public void ResetExchangesSyncState(IConnection connection)
        {
            // Both statements filter on the connection's Identifier. The {0} placeholder is bound
            // by ExecuteCommand as a parameter and is not pasted into the text.
            string sqlUpdateExchange =
                "UPDATE exchange " +
                "SET [IsSynchronized] = 0 " +
                "FROM  [dbo].FSGS_DocumentExchange as exchange " +
                "inner join [dbo].FSGS_Connection as connection on connection.ID=exchange.ConnectionID " +
                "WHERE connection.Identifier={0}";

            string sqlUpdateTransaction =
                "UPDATE trans SET trans.[IsSynchronized] = 0 " +
                "FROM  [dbo].FSGS_DocumentExchange as exchange " +
                "inner join [dbo].FSGS_Connection as connection on connection.ID=exchange.ConnectionID " +
                "inner join FSGS_Transaction as trans on trans.DocumentExchangeID=exchange.ID " +
                "WHERE connection.Identifier={0}";

            // Clearing the flags on the exchanges and on their transactions makes all of this
            // connection's exchanges match a NeedSync = true query in ExecuteQuery.
            DataContext.ExecuteCommand(sqlUpdateExchange, connection.Identifier.ToString());
            DataContext.ExecuteCommand(sqlUpdateTransaction, connection.Identifier.ToString());
        }

        /// <summary>
        /// SaveAfterSend
        /// </summary>
        /// <param name="documentExchange">exchange to update</param>
        /// <param name="transaction">transaction to update</param>
        public void SaveAfterSend(IDocumentExchange documentExchange, ITransaction transaction)
        {
            // Formatting happens in two stages. Single-brace slots are filled here with status
            // numbers, ToSql dates and the sync flag as 0 or 1. Doubled braces survive as {0} to
            // {4} for ExecuteCommand to bind as parameters; for example, {{4}} becomes {4} and so
            // receives RemoteTransferId. SendDate and StartDate must have values, because .Value
            // throws when they are null. A missing FinishDate is written as the literal null.
            string query = string.Format(
                @"UPDATE [dbo].[FSGS_Transaction]
						   SET [Status] = {0}
							  ,[SendDate] = {1}
							  ,[FromEmail] = {{0}}
							  ,[FromRegNumber] = {{1}}
							  ,[RemoteTransferID] = {{4}}
						 WHERE PackageName={{2}}


						 UPDATE [dbo].[FSGS_DocumentExchange]
						   SET [FinishDate] = {2}
							  ,[Status] = {3}
							  ,[StartDate] = {4}
							  ,[IsSynchronized] = {5}
						 WHERE [Identifier]={{3}}",
                (int)transaction.Status,
                ToSql(transaction.SendDate.Value),
                documentExchange.FinishDate.HasValue ? ToSql(documentExchange.FinishDate.Value) : "null",
                (int)documentExchange.Status,
                ToSql(documentExchange.StartDate.Value),
                Convert.ToInt32(documentExchange.IsSynchronized));

            // The argument order fixes the bindings: 0 FromEmail, 1 FromRegNumber, 2 PackageName,
            // 3 exchange Identifier, 4 RemoteTransferId. Transactions are matched by PackageName,
            // so every row with that name is updated, and a null name becomes an empty string.
            DataContext.ExecuteCommand(
                query,
                transaction.FromEmail ?? string.Empty,
                transaction.FromRegNumber ?? string.Empty,
                transaction.PackageName ?? string.Empty,
                documentExchange.Identifier.ToString(),
                transaction.RemoteTransferId);
        }

        /// <summary>
        /// Counts exchanges grouped by connections
        /// </summary>
        /// <param name="query">query</param>
        /// <returns>returns content</returns>
        public IEnumerable<FsgsRouteCountInfo> GetCountByConnections(FsgsExchangeQueryParam query)
        {
            // Identifiers are sent in batches of at most 2000 to stay under SQL Server's limit of
            // 2100 parameters per request. For example, 4500 identifiers run three queries of
            // 2000, 2000 and 500. Paging in the query applies to each batch separately. The
            // caller's query is left holding only the last batch.
            var currentIdentifiers = query.RelatedConnectionsIdentifiers;
            var processedIdentifiers = new List<string>();
            var result = new List<FsgsRouteCountInfo>();
            // Because this is a do-while loop, an empty identifier list still runs one query, with
            // an empty batch.
            do
            {
                query.RelatedConnectionsIdentifiers =
                    currentIdentifiers.Skip(processedIdentifiers.Count).Take(2000).ToList();
                processedIdentifiers.AddRange(query.RelatedConnectionsIdentifiers);
                // Each batch's counts are appended to the result. The group key is converted with
                // new Guid, which throws for a connection identifier that is not in GUID form.
                result.AddRange(this.ExecuteQuery(DataContext, query)
                        .GroupBy(d => d.Connection.Identifier)
                        .Select(d => new FsgsRouteCountInfo
                        {
                            ConnectionIdentifier = new Guid(d.Key),
                            ItemsCount = d.Count()
                        }));
            } while (processedIdentifiers.Count < currentIdentifiers.Count());

            return result;
        }

        protected override void AdditionalActionsWhenDeleting(BizEntity entity)
        {
        }

        protected override IDocumentExchangeBuilder GetBuilder(BizEntity entity)
        {
            return new ExchangeBuilder(entity);
        }

        protected override BizEntity GetNewBusinessEntity()
        {
            return new ExchangeEntity(false);
        }
        
        /// <summary>
        /// Each filter that is set narrows the result further, combined with AND, and filters left
        /// unset are ignored. The returned query is deferred and runs only when it is enumerated.
        /// </summary>
        protected override IQueryable<DtEntity> ExecuteQuery(FsgsDataContext context, FsgsExchangeQueryParam query)
        {
            // ReturnEmpty skips every filter and returns an in-memory empty query, which SetViewed
            // treats as nothing to do.
            if (query.ReturnEmpty.HasValue && query.ReturnEmpty.Value)
            {
                return Enumerable.Empty<DocumentExchange>().AsQueryable();
            }

            IQueryable<DtEntity> result = context.DocumentExchanges.AsQueryable();

            if (query.GetWithCreatedStatus.HasValue)
            {
                // With true, only exchanges in Created status are kept; with false, all other
                // statuses are kept.
                result = result.Where(p => (p.Status == (byte)DocumentExchangeStatus.Created) == query.GetWithCreatedStatus);
            }

            if (query.RelatedConnectionsIdentifiers != null)
            {
                var exprConn = ExpressionExtensions.BuildContainsExpression<DtEntity, string>(
                    e => e.Connection.Identifier,
                    query.RelatedConnectionsIdentifiers);
                result = result.Where(exprConn);
            }

            if (query.Statuses != null)
            {
                // Statuses are cast to byte to match the byte Status column, and Types and
                // Categories are cast to int for their int columns.
                var exprStatus = ExpressionExtensions.BuildContainsExpression<DtEntity, byte>(
                    e => e.Status,
                    query.Statuses.Select(s => (byte)s));

                result = result.Where(exprStatus);
            }

            if (query.Types.IsNotNull())
            {
                var exprType = ExpressionExtensions.BuildContainsExpression<DtEntity, int>(
                    e => e.Type,
                    query.Types.Select(s => (int)s));

                result = result.Where(exprType);
            }

            if (query.Categories != null)
            {
                var exprType = ExpressionExtensions.BuildContainsExpression<DtEntity, int>(
                    e => e.Category,
                    query.Categories.Select(s => (int)s));

                result = result.Where(exprType);
            }

            if (query.Viewed.HasValue)
            {
                // An exchange counts as unviewed when the first document of any of its
                // transactions has Viewed false. With Viewed = true, only exchanges with no such
                // transaction remain.
                result = result.Where(e => e.Transactions.Any(t => t.Documents.FirstOrDefault().Viewed == false) == !query.Viewed);
            }

            if (!string.IsNullOrEmpty(query.PeriodCode))
            {
                // The period is checked against the first document of each transaction only.
                result = result.Where(e => e.Transactions.Any(t => t.Documents.FirstOrDefault().Period == query.PeriodCode));
            }

            if (query.CreatedAfterDate.HasValue)
            {
                // Both date bounds are inclusive, so an exchange created exactly at a bound is
                // kept.
                result = result.Where(e => e.CreateDate >= query.CreatedAfterDate);
            }

            if (query.CreatedBeforeDate.HasValue)
            {
                result = result.Where(e => e.CreateDate <= query.CreatedBeforeDate);
            }

            if (!string.IsNullOrEmpty(query.Description))
            {
                var descr = query.Description;
                var filteredTypes = descr.FilterEnumByFriendlyName<ExchangeType>().Select(t => ((int)t));
                // Because && binds tighter than ||, the null check guards only the comment test. A
                // row matches if its comment contains the text, if its type's friendly name
                // matches the text, or if its department registration number equals the text
                // exactly.
                result = result.Where(d => d.Comment != null && d.Comment.ToLower().Contains(descr) ||
                    filteredTypes.Contains(d.Type) ||
                    d.Connection.Department.RegNumber == descr);
            }

            if (!string.IsNullOrEmpty(query.Identifier))
            {
                result = result.Where(d => d.Identifier == query.Identifier);
            }

            if (query.GetReadyToSend.HasValue)
            {
                // With true, exchanges that have at least one outgoing transaction in Ready state
                // are kept; with false, exchanges without one are kept.
                byte tranState = (byte)TransactionStatus.Ready;
                byte tranDirection = (byte)TransactionDirection.Out;
                result =
                    result.Where(
                        e =>
                        e.Transactions.Any(t => t.Status == tranState && t.Direction == tranDirection) ==
                        query.GetReadyToSend.Value);
            }

            if (!string.IsNullOrEmpty(query.ExchangeId))
            {
                result = result.Where(e => e.ExchangeID == query.ExchangeId);
            }

            if (query.ByRelatedDocument.IsNotNull())
            {
                // The related document's GUID is compared as text with the documents of every
                // transaction in the exchange.
                var id = query.ByRelatedDocument.Identifier.ToString();
                result = result.Where(
                    e => e.Transactions.Any(
                        t => t.Documents.Any(
                            d => d.Identifier == id)));
            }

            if (query.AllLetters.HasValue)
            {
                // Letters of the authority and of the respondent and mailings are treated as letters. When the flag is
                // false, those types are excluded.
                result = result.Where(p => (p.Type == (int)ExchangeType.FsgsLetter || p.Type == (int)ExchangeType.RespondentLetter || p.Type == (int)ExchangeType.Mailing) == query.AllLetters.Value);
            }

            if (query.ByIdentifiers != null)
            {
                result = result.Where(e => query.ByIdentifiers.Contains(e.Identifier));
            }

            if (query.NeedSync.HasValue)
            {
                // An exchange needs sync when its own flag or the flag of any of its transactions
                // is cleared, which is the state ResetExchangesSyncState and SaveAfterSend write.
                result = result.Where(e => (!e.IsSynchronized || e.Transactions.Any(t => !t.IsSynchronized)) == query.NeedSync);
            }

            if (!string.IsNullOrEmpty(query.Comment))
            {
                result = result.Where(d => d.Comment != null && d.Comment.ToLower().Contains(query.Comment.ToLower()));
            }

            if (!string.IsNullOrEmpty(query.RegionCode))
            {
                // The region is the first two characters of the department registration number;
                // for example, "7701234567" falls in region "77". The null checks drop exchanges
                // that have no connection, department or number.
                result = result.Where(d => d.Connection != null && d.Connection.Department != null && d.Connection.Department.RegNumber != null && d.Connection.Department.RegNumber.Substring(0, 2) == query.RegionCode);
            }

            if (!string.IsNullOrEmpty(query.UserLogin))
            {
                // Matching is a case-insensitive substring test on the login of any document in
                // any transaction.
                result =
                    result.Where(
                        e =>
                        e.Transactions.Any(
                            t =>
                            t.Documents.Any(
                                d => d.UserLogin.ToLower().Contains(query.UserLogin.ToLower()))));
            }

            // default sorting
            var applyQuery = result.OrderBy(x => x.ID);
            // The ID ordering gives paging a fixed order when no creation-date order is asked for.
            if (query.OrderByCreationDate.HasValue)
            {
                applyQuery = query.OrderByCreationDate.Value == OrderBy.Asc ?
                    applyQuery.OrderBy(x => x.CreateDate) :
                    applyQuery.OrderByDescending(x => x.CreateDate);
            }

            // A zero or negative SkipCount is ignored.
            var skipQuery = query.SkipCount.HasValue && query.SkipCount.Value > 0 ?
                    applyQuery.Skip(query.SkipCount.Value) :
                    applyQuery;

            // A null or negative TakeCount means no limit, and zero returns an in-memory empty
            // query. For example, SkipCount 40 with TakeCount 20 yields rows 41 to 60.
            var takeQuery = query.TakeCount.HasValue ?
                query.TakeCount.Value >= 0 ? 
                    query.TakeCount.Value == 0 ?
                        Enumerable.Empty<DocumentExchange>().AsQueryable() :
                        skipQuery.Take(query.TakeCount.Value)
                    : skipQuery
                : skipQuery;

            return takeQuery;
        }

        protected override DtEntity Find(BizEntity bEntity)
        {
            // The key column is a string, so the entity's GUID is compared in its ToString form.
            // FirstOrDefault returns null when no row matches.
            string key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }
    }
}
