/*
 * Reads and filters document exchange records through a LINQ to SQL data context, turning query
 * parameter objects into composed queries. ExecuteQuery is the main path: it starts from every
 * exchange, adds one Where clause per filter that is set in EdoExchangeQueryParam, then orders and
 * pages the result. The other public methods answer narrower questions. They check which exchange
 * IDs exist, project exchanges into nested short-info objects, and clear synchronization flags
 * with raw SQL. GetBuilder, GetNewBusinessEntity and Find let the base repository create, wrap and
 * locate entities.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;

namespace LANBEREL.Edo.DAL.Implementation.Repositories
{
	internal class DocumentExchangeRepository : BaseLTSqlQObjRepository<IDocumentExchange, DocumentExchange, IDocumentExchangeBuilder, EdoDataContext, EdoExchangeQueryParam>, IDocumentExchangeRepository
	{
		#region Construction

		/// <summary>
		/// Each of the four constructors passes its mapper source, a factory or a delegate, to the
		/// base repository, and two of them also pass an existing data context.
		/// </summary>
		public DocumentExchangeRepository(Func<EdoDataContext, IRepositoryMapper<IDocumentExchange, DocumentExchange>> mapperGenerator)
			: base(mapperGenerator)
		{
		}

		public DocumentExchangeRepository(Func<EdoDataContext, IRepositoryMapper<IDocumentExchange, DocumentExchange>> mapperGenerator, EdoDataContext context)
			: base(mapperGenerator, context)
		{
		}

		public DocumentExchangeRepository(GetMapperDelegate<EdoDataContext, IDocumentExchange, DocumentExchange> getMapperDelegate)
			: base(getMapperDelegate)
		{
		}

		public DocumentExchangeRepository(GetMapperDelegate<EdoDataContext, IDocumentExchange, DocumentExchange> getMapperDelegate, EdoDataContext context)
			: base(getMapperDelegate, context)
        {
        }

		#endregion

		#region Implementation of IDocumentExchangeRepository

		/// <summary>
		/// Matches on ExchangeID, not Identifier, and returns only the given values that occur in
		/// the table. The query is not run here. It runs when the caller enumerates the result, and
		/// the identifiers sequence is read at that point.
		/// </summary>
		public IEnumerable<string> GetExistingExchangesIdentifiers(IEnumerable<string> identifiers)
		{
			return
				Table
				.Where(e => identifiers.Contains(e.ExchangeID))
				.Select(e => e.ExchangeID);
		}

        public void ResetExchangesSyncState(IConnection connection)
        {
            // The connection identifier is converted to a string because both statements compare
            // it with the Identifier column of Edo_Connection.
            string identifier = Convert.ToString(connection.Identifier);

            // The first statement clears IsSynchronized on every exchange of the connection. The
            // second clears it on every transaction of those exchanges. ExecuteCommand passes the
            // identifier through the {0} placeholder as a command parameter, not as text spliced
            // into the SQL.
            DataContext.ExecuteCommand(
                "UPDATE exchange SET [IsSynchronized] = 0 FROM [dbo].[Edo_DocumentExchange] as exchange inner join [dbo].[Edo_Connection] as connection on connection.ID=exchange.ConnectionID WHERE connection.Identifier={0}",
                identifier);

            DataContext.ExecuteCommand(
                "UPDATE trans SET trans.[IsSynchronized] = 0 FROM  [dbo].Edo_DocumentExchange as exchange inner join [dbo].Edo_Connection as connection on connection.ID=exchange.ConnectionID inner join Edo_Transaction as trans on trans.DocumentExchangeID=exchange.ID WHERE connection.Identifier={0}",
                identifier);
        }

        /// <summary>
        /// Exchanges whose Identifier is in <paramref name="identifiers"/>, with their transactions
        /// and, for each transaction, its documents and the identifiers of their attachments.
        /// </summary>
        public IEnumerable<ExchangeShortInfo> GetExchangesWithDocuments(IEnumerable<string> identifiers)
        {
            // ToList loads the matching exchanges first. The projection below then reads
            // Transactions, Documents and RelatedDocuments on the loaded entities instead of
            // translating them into this SQL query. The nested ToList calls leave the caller with
            // fully built lists, and the casts map the stored byte codes to enum values by number.
            var exchanges = Table.Where(ExpressionExtensions.BuildContainsExpression<DocumentExchange, string>(e => e.Identifier, identifiers)).ToList();
            return exchanges.Select(e => new ExchangeShortInfo
            {
                Identifier = e.Identifier,
                Type = (Repository.Enums.DocumentExchangeType)e.Type,
                RelatedTransactions = e.Transactions.Select(t => new TransactionShortInfo
                {
                    CreationDate = t.CreateDate,
                    Type = (Repository.Enums.TransactionType)t.Type,
                    Direction = (TransactionDirection)t.Direction,
                    Status = (TransactionStatus)t.Status,
                    RelatedDocuments = t.Documents.Select(d => new DocumentShortInfo
                    {
                        Identifier = d.Identifier,
                        Type = (Repository.Enums.DocumentType)d.DocumentType,
                        AttachmentsIdentifiers = d.RelatedDocuments.Select(a => a.Identifier).ToList()
                    }).ToList()
                }).ToList()
            }).ToList();
        }

		#endregion

		#region Repository Members

        /// <summary>
        /// Deleting an exchange needs no extra step, so this override does nothing.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IDocumentExchange entity)
        {}

        /// <summary>
        /// Wraps the business entity in a DocumentExchangeBuilder, which the base repository uses
        /// as this type's builder.
        /// </summary>
        protected override IDocumentExchangeBuilder GetBuilder(IDocumentExchange entity)
        {
            return new DocumentExchangeBuilder(entity);
        }

        protected override IDocumentExchange GetNewBusinessEntity()
        {
            return new DocumentExchangeEntity();
        }

	    /// <summary>
	    /// Each filter below runs only when its parameter is set, and the filters combine with AND.
	    /// A parameter object with nothing set therefore returns every exchange ordered by ID. The
	    /// database is not queried here; the caller runs the returned query.
	    /// </summary>
	    protected override IQueryable<DocumentExchange> ExecuteQuery(EdoDataContext context, EdoExchangeQueryParam query)
        {
	        IQueryable<DocumentExchange> queryResult = context.DocumentExchanges.AsQueryable();
            // These type codes are captured as byte locals so the direction filter can compare
            // them directly with the byte Type column.
            byte invTranType = (byte)Repository.Enums.TransactionType.Outgoing;
            byte outerInvTranType = (byte)Repository.Enums.TransactionType.MainDocument;
            byte letterTranType = (byte)Repository.Enums.TransactionType.SentNotification;
            byte torgTranType = (byte)Repository.Enums.TransactionType.TorgMainDocument;

			if (query.RelatedConnectionsIdentifiers != null)
			{
				Expression<Func<DocumentExchange, bool>> condition = ExpressionExtensions.BuildContainsExpression<DocumentExchange, string>(e => e.Connection.Identifier, query.RelatedConnectionsIdentifiers);
				queryResult = queryResult.Where(condition);
			}

			//By Identifiers
			if (query.Identifiers != null)
			{
				Expression<Func<DocumentExchange, bool>> condition = ExpressionExtensions.BuildContainsExpression<DocumentExchange, string>(e => e.Identifier, query.Identifiers);
				queryResult = queryResult.Where(condition);
			}

			//by statuses
			if (query.Statuses != null)
			{
				// Statuses are cast to byte to match the stored Status column.
				Expression<Func<DocumentExchange, bool>> condition = ExpressionExtensions.BuildContainsExpression<DocumentExchange, byte>(
                    e => e.Status, query.Statuses.Select(s => (byte)s));
				queryResult = queryResult.Where(condition);
			}
            //by direction
            if (query.Direction.HasValue)
            {
                // An exchange matches the direction when any of its first transactions (Outgoing,
                // MainDocument, SentNotification or TorgMainDocument) has that direction;
                // transactions of other types are ignored.
                byte tranDirection = (byte)query.Direction.Value;
                //inv
                Expression<Func<DocumentExchange, bool>> invTran = e => e.Transactions.Any(t => (t.Type == invTranType || t.Type == outerInvTranType) && t.Direction == tranDirection);
                //letter
                Expression<Func<DocumentExchange, bool>> letterTran = e => e.Transactions.Any(t => t.Type == letterTranType && t.Direction == tranDirection);
                //torg
                Expression<Func<DocumentExchange, bool>> torgTran = e => e.Transactions.Any(t => t.Type == torgTranType && t.Direction == tranDirection);
                // The conditions are joined with Or, so a single matching transaction of any
                // of the three types is enough.
                queryResult = queryResult.Where(invTran.Or(letterTran).Or(torgTran));
            }
			//by GUID
            if (query.ExchangeGuids != null)
            {
                Expression<Func<DocumentExchange, bool>> condition = ExpressionExtensions.BuildContainsExpression<DocumentExchange, string>(e => e.ExchangeID, query.ExchangeGuids);
                queryResult = queryResult.Where(condition);
            }
			//by tran
            if (query.RelatedWithMessageIdentifier.IsNotNull())
            {
                // The message identifier is turned into a string to compare it with the Identifier
                // column. The Message null check drops documents that have no message.
                var identifier = query.RelatedWithMessageIdentifier.ToString();
                queryResult =
                    queryResult.Where(
                        e => e.Transactions.Any(t => t.Documents.Any(d => d.Message != null && d.Message.Identifier == identifier)));
            }

            if (query.GroupId.IsNotNull())
            {
				// A null GroupId skips the filter, but an empty GroupId yields no exchanges at
				// all, because Where(x => false) is used instead of matching empty group
				// identifiers.
				if (query.GroupId == string.Empty)
					queryResult = queryResult.Where(x => false);
				else
					queryResult = queryResult.Where(e => e.GroupExchangeIdentifier == query.GroupId);
			}

            //by type
            if (query.Types != null)
            {
                var condition = ExpressionExtensions.BuildContainsExpression<DocumentExchange, byte>(e => e.Type, query.Types.Select(s => (byte)s));
                queryResult = queryResult.Where(condition);
            }
            //by related document
            if (!string.IsNullOrEmpty(query.ByRelatedDocumentId))
            {
                // An exchange matches when any document in any of its transactions has this
                // identifier, either directly or as one of that document's related documents.
                queryResult = queryResult.Where(e =>
                            e.Transactions.Any(t =>
                                                t.Documents.Any(d => d.Identifier == query.ByRelatedDocumentId) ||
                                                t.Documents.SelectMany(d => d.RelatedDocuments).Any(
                                                    d => d.Identifier == query.ByRelatedDocumentId)));
            }
			//by isSynchronized
			if (query.IsSynchronized.HasValue)
			{
				queryResult = queryResult.Where(e => e.IsSynchronized == query.IsSynchronized.Value);
			}
            //by ContractorIdentifier
            if (query.ContractorIdentifier != null)
            {
                // Compares through the contracting party of the exchange, so an exchange matches
                // only through the Identifier of its contracting party.
                queryResult = queryResult.Where(e => e.Edo_ContractingParty.Identifier == query.ContractorIdentifier);
            }
			//by info about non-synchronized transactions
			if (query.WithNotSynchronizedTransactions.HasValue)
			{
			    byte commitedStatus = 3;
                // Only exchanges marked synchronized can pass. With the flag true, such an
                // exchange also needs at least one transaction that is not synchronized and has
                // status 3. With the flag false, it must have no such transaction.
                queryResult = queryResult.Where(e =>
							    e.IsSynchronized &&
							    (e.Transactions.Any(t => !t.IsSynchronized && t.Status == commitedStatus)) == query.WithNotSynchronizedTransactions);
			}

            if (!string.IsNullOrEmpty(query.ContractorNameFilter))
            {
                // Both sides are lowercased, so the organization name matches as a
                // case-insensitive substring. For example, a filter of "Trade" matches a stored
                // name containing "trade".
                var contractorName = query.ContractorNameFilter.ToLower();
                queryResult = queryResult.Where(e => e.Edo_ContractingParty.Edo_LegalInfo.OrganizationName.ToLower().Contains(contractorName));
            }
            if (query.OnlyAttachments.HasValue)
            {
                const int attachType = 64;
                // Compares the existence of a document of type 64 with OnlyAttachments. True keeps
                // exchanges that have such a document, and false keeps exchanges that have none.
                queryResult = queryResult.Where(e => e.Transactions.Any(t => t.Documents.Any(d => d.DocumentType == attachType)) == query.OnlyAttachments.Value);
            }
            if (query.CreationDate != null)
            {
                // The filter covers the whole calendar day. A value at 15:30 becomes midnight of
                // that day, and the range ends at the next midnight, exclusive.
                var day = query.CreationDate.Value.Date;
                var nextDay = day.AddDays(1);
                queryResult = queryResult.Where(e => e.Transactions.Any(t => t.Documents.Any(d => d.CreationDate >= day && d.CreationDate < nextDay)));
            }

			//order by
			var orderedQueryResult = queryResult.OrderBy(x => x.ID);
			if (query.OrderByCreationDate.HasValue)
			{
				orderedQueryResult = (query.OrderByCreationDate.Value == OrderBy.Asc)
				                 	 	? orderedQueryResult.OrderBy(x => x.CreateDate)
				                 	 	: orderedQueryResult.OrderByDescending(x => x.CreateDate);
			}

			// A SkipCount that is null, zero or negative skips nothing. SkipCount 20 with
			// TakeCount 10 returns the 21st to 30th exchanges.
			IQueryable<DocumentExchange> skippedQueryResult = (query.SkipCount.HasValue && query.SkipCount.Value > 0)
																? orderedQueryResult.Skip(query.SkipCount.Value)
																: orderedQueryResult;

			IQueryable<DocumentExchange> takedQueryResult = skippedQueryResult;
			if (query.TakeCount.HasValue && query.TakeCount.Value >= 0)
			{
				// TakeCount 0 returns an empty in-memory queryable that never reaches the
				// database. A TakeCount that is null or negative leaves the result unlimited.
				takedQueryResult = (query.TakeCount.Value != 0)
									? takedQueryResult.Take(query.TakeCount.Value)
									: Enumerable.Empty<DocumentExchange>().AsQueryable();
			}

			return takedQueryResult;
		}

		protected override DocumentExchange Find(IDocumentExchange bEntity)
		{
			// Looks up the stored row by the business entity's Identifier converted to a string,
			// and returns null when no row has it.
			string itemId = bEntity.Identifier.ToString();
			return Table.FirstOrDefault(e => e.Identifier == itemId);
		}

	    #endregion
	}
}
