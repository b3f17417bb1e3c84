/*
 * Stores tax messages with LINQ to SQL, mapping the business IMessage to the data-context Message
 * row through the generic base repository. The overridden hooks do four jobs: Find matches an
 * entity to a row by its string identifier, GetBuilder and GetNewBusinessEntity create business
 * objects, ExecuteQuery turns a TaxMessageQueryParam into a filtered, ordered and paged
 * IQueryable, and AdditionalActionsWhenDeleting queues related rows for deletion. CreateAnswer
 * builds an outgoing reply with sender and recipient swapped. GetMessagesCountByRoutes reuses
 * ExecuteQuery to count messages per connection and splits long route lists into batches of 2000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Utility.Misc;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;
using Message = LANBEREL.Tax.DAL.Implementation.Content.DataContext.Message;

namespace LANBEREL.Tax.DAL.Implementation.Repositories
{
    internal class MessageRepository : BaseLTSqlQObjRepository<IMessage, Message, IMessageBuilder, TaxDataContext, TaxMessageQueryParam>, IMessageRepository
    {
        /// <summary>
        /// Supplies the XTaxSystem value that CreateAnswer stamps on each reply.
        /// </summary>
        protected IVariableResources _variableResources;

        /// <summary>
        /// The four constructors differ only in how the mapper is supplied (factory function or
        /// delegate) and whether an existing TaxDataContext is passed; each one stores the variable
        /// resources.
        /// </summary>
        public MessageRepository(Func<TaxDataContext, IRepositoryMapper<IMessage, Message>> mapperGenerator, IVariableResources variableResources) : base(mapperGenerator)
        {
            _variableResources = variableResources;
        }

        public MessageRepository(Func<TaxDataContext, IRepositoryMapper<IMessage, Message>> mapperGenerator, TaxDataContext context, IVariableResources variableResources) : base(mapperGenerator, context)
        {
            _variableResources = variableResources;
        }

        public MessageRepository(GetMapperDelegate<TaxDataContext, IMessage, Message> getMapperDelegate, IVariableResources variableResources) : base(getMapperDelegate)
        {
            _variableResources = variableResources;
        }

        public MessageRepository(GetMapperDelegate<TaxDataContext, IMessage, Message> getMapperDelegate, TaxDataContext context, IVariableResources variableResources) : base(getMapperDelegate, context)
        {
            _variableResources = variableResources;
        }

        #region Overrides of BaseLinqToSqlRepository<IMessage,Message,IMessageBuilder,TaxDataContext>

        /// <summary>
        /// Дополнительные действия перед удалением сущности из хранилища данных
        /// </summary>
        /// <param name="entity">Сущность, которую намереваются удалить</param>
        protected override void AdditionalActionsWhenDeleting(IMessage entity)
        {
            // Identifiers are stored as strings in the table, so the Guid is converted once and
            // reused in the comparisons below.
            string entityIdentifier = entity.Identifier.ToString();
            // The message row is loaded so its StoreID and ZipStoreID can be read at the end.
            Message msg = DataContext.Messages.First(m => m.Identifier == entity.Identifier.ToString());
            if (msg == null)
                return;

            // Child messages are rows whose TopMessage has this identifier; DeleteAllOnSubmit only
            // queues them until the context submits changes.
            var subMessages = DataContext.Messages.Where(m => m.TopMessage != null && m.TopMessage.Identifier == entityIdentifier);
            if (subMessages.Any())
                DataContext.Messages.DeleteAllOnSubmit(subMessages);

            // Transfers of this message are queued for deletion together with the store row each
            // transfer references.
            var transfers = DataContext.Transfers.Where(t => t.MessageIdentifier == entityIdentifier);
            if (transfers.Count() > 0)
            {
                DataContext.Transfers.DeleteAllOnSubmit(transfers);

                // Enumerating transfers runs the query again; queued deletions are not applied
                // yet, so the same rows are returned and their StoreID values can still be read.
                foreach (Transfer transfer in transfers)
                {
                    var storeToDelete = DataContext.Stores.FirstOrDefault(s => s.ID == transfer.StoreID);
                    if (storeToDelete.IsNotNull())
                        DataContext.Stores.DeleteOnSubmit(storeToDelete);
                }
            }

            // The message's own store and zip store are optional, so each is removed only when its
            // nullable ID has a value.
            if (msg.StoreID.HasValue)
                RemoveStore(msg.StoreID.Value);
            if (msg.ZipStoreID.HasValue)
                RemoveStore(msg.ZipStoreID.Value);
        }

        /// <summary>
        /// Совершает создание и возврат строителя для указанной связи
        /// </summary>
        /// <param name="entity">Сущность для которой требуется получить строителя</param>
        protected override IMessageBuilder GetBuilder(IMessage entity)
        {
            return new MessageBuilder(entity);
        }

        protected override IMessage GetNewBusinessEntity()
        {
            return new MessageEntity();
        }

        /// <summary>
        /// Сопоставляет переданный объект бизнес сущности с объектом DataContext модели по данному репозиторию
        /// </summary>
        /// <param name="bEntity">Объект бизнес сущности, которому требуется найти сопоставимый объект модели</param>
        /// <returns>Объект модели, если таковой был найден</returns>
        protected override Message Find(IMessage bEntity)
        {
            // The key is converted to a string because the Identifier column holds the Guid as
            // text.
            var key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }

        /// <summary>
        /// Выполняет запрос к базе данных и возвращает выборку сущностей базы удовлетворяющих условию
        /// </summary>
        /// <param name="context">Контекст данных</param>
        /// <param name="query">Объект параметров запроса</param>
        protected override IQueryable<Message> ExecuteQuery(TaxDataContext context, TaxMessageQueryParam query)
        {
            // Each filter below is added only when its parameter is set, so null or empty
            // parameters leave the query unrestricted.
            var q = context.Messages.AsQueryable();

            if (query.RelatedConnectionsIdentifiers != null)
            {
                var expression = ExpressionExtensions.BuildContainsExpression<Message, string>(e => e.Connection.Identifier, query.RelatedConnectionsIdentifiers);
                q = q.Where(expression);
            }

            if (!string.IsNullOrEmpty(query.Identifier))
                q = q.Where(m => m.Identifier == query.Identifier);

            if (query.MessageIdParam.IsNotNull())
            {
                // Any operation type other than NotEqual is treated as equality; NotEqual
                // subtracts the matching rows with Except.
                if (query.MessageIdParam.OperationType != LANBEREL.Tax.DAL.Enums.OperationType.NotEqual)
                    q = q.Where(m => m.MessageID == query.MessageIdParam.MessageId);
                else
                    q = q.Except(q.Where(m => m.MessageID == query.MessageIdParam.MessageId));
            }

            if (!string.IsNullOrEmpty(query.XMessageId))
                q = q.Where(m => m.XMessageID == query.XMessageId);

            // True keeps only top-level messages (no TopMessageID), and false keeps only messages
            // that belong to a thread.
            if (query.InitialMessages.HasValue)
                q = q.Where(m => (m.TopMessageID == null) == query.InitialMessages);

            if (query.WithFlags.IsNotNull())
            {
                // Flags are tested bitwise. With flagCode 6 and Second true, Flags 7 passes and 4
                // fails because both bits must be set; with Second false, 4 fails and 8 passes
                // because neither bit may be set.
                Int32 flagCode = (Int32)query.WithFlags.First;
                if (query.WithFlags.Second)
                    q = q.Where(d => (d.Flags & flagCode) == flagCode);
                else
                    q = q.Where(d => (d.Flags & flagCode) == 0);
            }

            if (query.RelatedRoutesIdentifiers != null)
            {
                // The route Guids are converted to strings to compare with the string route
                // identifiers.
                var routesIdentifiers = query.RelatedRoutesIdentifiers.Select(r => r.ToString()).ToArray();
                q = q.Where(m => m.Connection.TaxRoutes.Any(r => routesIdentifiers.Contains(r.Identifier)));
            }

            // ID is the primary sort key, so paging is deterministic, and the creation date is
            // added only as a secondary key after ID.
            var orderedQuery = q.OrderBy(x => x.ID);

            if (query.OrderByCreationDate.HasValue)
                orderedQuery = (query.OrderByCreationDate.Value == LANBEREL.Repository.Enums.OrderBy.Asc)
                    ? orderedQuery.ThenBy(x => x.Date)
                    : orderedQuery.ThenByDescending(x => x.Date);

            IQueryable<Message> q2;
            // A null, zero or negative skip count means nothing is skipped.
            if (!query.SkipCount.HasValue || query.SkipCount.Value <= 0)
                q2 = orderedQuery;
            else
                q2 = orderedQuery.Skip(query.SkipCount.Value);

            // A null or negative take count means no limit. Zero returns an empty queryable
            // without running a limited query. For example, skip 20 with take 10 yields the 21st
            // to 30th rows by ID.
            if (query.TakeCount.HasValue && query.TakeCount.Value >= 0)
                q2 = query.TakeCount.Value == 0
                    ? Enumerable.Empty<Message>().AsQueryable()
                    : q2.Take(query.TakeCount.Value);

            return q2;
        }

        #endregion

        #region Implementation of IMessageRepository

        public IMessage CreateAnswer(IMessage firstMessage)
        {
            // For an incoming message the reply is sent from this side, so the sender address and
            // thumbprint come from the related connection; for an outgoing one they come from the
            // original's recipient fields.
            var toEmail = firstMessage.Direction == Infrastructure.DAL.Enums.Direction.Incoming ? firstMessage.RelatedConnection.Email : firstMessage.ToEmail;
            var toThumbprint = firstMessage.Direction == Infrastructure.DAL.Enums.Direction.Incoming ? firstMessage.RelatedConnection.CeoCertificateThumbprint : firstMessage.ToThumbprint;

            // The reply keeps the original's date, MessageID and XMessageID and is marked viewed
            // and outgoing. TopMessage points to the root of the thread: the original's
            // TopMessage, or the original itself if it is a root.
            return new MessageEntity
            {
                Identifier = Guid.NewGuid(),
                RelatedConnection = firstMessage.RelatedConnection,
                Date = firstMessage.Date,
                FromName = firstMessage.ToName,
                FromEmail = toEmail,
                FromThumbprint = toThumbprint,
                ToName = firstMessage.FromName,
                ToEmail = firstMessage.FromEmail,
                ToThumbprint = firstMessage.FromThumbprint,
                Direction = Infrastructure.DAL.Enums.Direction.Outgoing,
                MessageID = firstMessage.MessageID,
                XMessageID = firstMessage.XMessageID,
                Viewed = true,
                XTaxSystem = _variableResources.XTaxSystem,
                TopMessage = firstMessage.TopMessage ?? firstMessage,
            };
        }

        public IEnumerable<TaxConnectionMessagesCountInfo> GetMessagesCountByRoutes(TaxMessageQueryParam query)
        {
            // Upper bound on route identifiers sent in one query; larger lists are handled in
            // batches.
            const Int32 maxRoutesCount = 2000;

            // Each recursive call receives at most maxRoutesCount routes, so it skips this branch
            // and runs the database query directly.
            if (query.RelatedRoutesIdentifiers != null && query.RelatedRoutesIdentifiers.Count() > maxRoutesCount)
            {
                List<TaxConnectionMessagesCountInfo> cachedInfos = new List<TaxConnectionMessagesCountInfo>();
                Int32 checkedCount = 0;
                do
                {
                    TaxMessageQueryParam clonedQuery = query;
                    // Each batch holds the routes from checkedCount onward, at most maxRoutesCount
                    // of them.
                    clonedQuery.RelatedRoutesIdentifiers = query.RelatedRoutesIdentifiers.Skip(checkedCount).Take(maxRoutesCount).ToArray();

                    cachedInfos.AddRange(GetMessagesCountByRoutes(clonedQuery));
                    checkedCount += clonedQuery.RelatedRoutesIdentifiers.Count();
                }
                while (checkedCount < query.RelatedRoutesIdentifiers.Count());
                return cachedInfos;
            }

            // Reuses all ExecuteQuery filters, including ordering, skip and take.
            var messagesQuery = ExecuteQuery(DataContext, query);

            // Joins each message to every route of its connection and counts rows per route and
            // connection in the database. After ToList, the results are grouped in memory by
            // connection, and only the first route's count and identifier are kept, the identifier
            // parsed back into a Guid.
            var queryes = messagesQuery
                .Join(
                    DataContext.TaxRoutes,
                    m => m.ConnectionID,
                    r => r.ConnectionID,
                    (m, r) => new { m, r }
                )
                .GroupBy(g => new { Identifier = g.r.Identifier, ConnectionID = g.r.ConnectionID }, g => g.r)
                .Select(gg => new { RouteIdentifier = gg.Key.Identifier, MessagesCount = gg.Count(), ConnectionId = gg.Key.ConnectionID })
                .ToList()
                .GroupBy(d => d.ConnectionId)
                .Select(d => new TaxConnectionMessagesCountInfo
                {
                    MessagesCount = d.First().MessagesCount,
                    RoutesIdentifiers = new[] { new Guid(d.First().RouteIdentifier) }
                })
                .ToList();

            return queryes;
        }

        #endregion

        /// <summary>
        /// Queues the store row for deletion if it exists; an ID with no matching row is ignored.
        /// </summary>
        private void RemoveStore(Int64 storeID)
        {
            var storeToDelete = DataContext.Stores.FirstOrDefault(s => s.ID == storeID);
            if (storeToDelete.IsNotNull())
                DataContext.Stores.DeleteOnSubmit(storeToDelete);
        }
    }
}
