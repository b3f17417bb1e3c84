/*
 * Reads and writes message entities through a LINQ-to-SQL repository base, turning an
 * EdoMessageQueryParam into a filtered, sorted and paged query over the Messages table. The base
 * class is given a mapper factory, and every entity this class returns or wraps in a
 * MessageBuilder first receives the MIME strategy supplied at construction. ExecuteQuery adds one
 * Where per set query field, so the set fields combine with AND and unset ones leave the query as
 * it is. Ordering and Skip/Take come last. Find locates the stored row for an entity by matching
 * its identifier as a string.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions.ExpressionExtensions;


namespace LANBEREL.Edo.DAL.Implementation.Repositories
{
    internal class MessageRepository : BaseLTSqlQObjRepository<IMessage, Message, IMessageBuilder, EdoDataContext, EdoMessageQueryParam>, IMessageRepository
    {
        /// <summary>
        /// Set once in each constructor and attached to every entity this repository returns or
        /// builds.
        /// </summary>
        private IMessageMimeStrategy _mimeStrategy;

        /// <summary>
        /// The four constructors differ only in how the mapper is supplied (a factory over the data
        /// context or a GetMapperDelegate) and whether a context goes to the base; all of them
        /// store the same MIME strategy.
        /// </summary>
        public MessageRepository(Func<EdoDataContext, IRepositoryMapper<IMessage, Message>> mapperGenerator, IMessageMimeStrategy mimeStrategy)
            : base(mapperGenerator)
        {
            _mimeStrategy = mimeStrategy;
        }

        public MessageRepository(Func<EdoDataContext, IRepositoryMapper<IMessage, Message>> mapperGenerator, EdoDataContext context, IMessageMimeStrategy mimeStrategy)
            : base(mapperGenerator, context)
        {
            _mimeStrategy = mimeStrategy;
        }

        public MessageRepository(GetMapperDelegate<EdoDataContext, IMessage, Message> getMapperDelegate, IMessageMimeStrategy mimeStrategy)
            : base(getMapperDelegate)
        {
            _mimeStrategy = mimeStrategy;
        }

        public MessageRepository(GetMapperDelegate<EdoDataContext, IMessage, Message> getMapperDelegate, EdoDataContext context, IMessageMimeStrategy mimeStrategy)
            : base(getMapperDelegate, context)
        {
            _mimeStrategy = mimeStrategy;
        }

        protected override IMessage ConfigureBeforeReturn(IMessage bEntity)
        {
            // Changes and returns the same instance, so callers get the entity the base produced,
            // now with the strategy attached.
            bEntity.SetMimeStrategy(_mimeStrategy);
            return bEntity;
        }


        protected override void AdditionalActionsWhenDeleting(IMessage entity)
        {
        }

        protected override IMessageBuilder GetBuilder(IMessage entity)
        {
            // The strategy is set before wrapping, so a builder made over an entity that came from
            // outside this repository still carries it.
            entity.SetMimeStrategy(_mimeStrategy);
            return new MessageBuilder(entity);
        }

        protected override IMessage GetNewBusinessEntity()
        {
            return new MessageEntity();
        }


        protected override IQueryable<Message> ExecuteQuery(EdoDataContext context, EdoMessageQueryParam query)
        {

            // Starts from the whole table, and each block below narrows it only when its query
            // field is set, so an empty parameter object yields every message ordered by ID.
            IQueryable<Message> preResult = context.Messages.AsQueryable();

            if(query.RelatedConnectionsIdentifiers != null)
            {
                // Matches Connection.Identifier against the given identifiers; a null list skips
                // this filter, while an empty list is still passed on.
                var connForWhereIn = ExpressionExtensions.BuildContainsExpression<Message, string>(e => e.Connection.Identifier, query.RelatedConnectionsIdentifiers);

                preResult = preResult.Where(connForWhereIn);

            }
           

            if (query.GetError != null)
            {
                const byte processedButErrorRecievedDirection = 0;
                const int processingFlagCode = 8;
                const int errorFlagCode = 16;
                const int hidenErrorFlagCode = 64;
                
                
                // The predicate result is compared with the requested bool, so true keeps matching
                // messages and false keeps all others. Example: Direction 0 with Flags 24 (8|16)
                // matches; Flags 88 also has 64 set, so it is excluded here and matched by
                // GetHidenError instead.
                preResult = preResult.Where(m => (m.Direction == processedButErrorRecievedDirection &&
                                              (m.Flags & processingFlagCode) != 0 &&
                                              (m.Flags & errorFlagCode) != 0 &&
                                              (m.Flags & hidenErrorFlagCode) == 0)
                                             == query.GetError.Value);
            }

            if (query.GetHidenError != null)
            {
                const byte processedButErrorRecievedDirection = 0;
                const int processingFlagCode = 8;
                const int errorFlagCode = 16;
                const int hidenErrorFlagCode = 64;


                // The same test as GetError except that hidenErrorFlagCode must be set; if both
                // GetError and GetHidenError are true, no message can satisfy both filters and the
                // result is empty.
                preResult = preResult.Where(m => (m.Direction == processedButErrorRecievedDirection &&
                                              (m.Flags & processingFlagCode) != 0 &&
                                              (m.Flags & errorFlagCode) != 0 &&
                                              (m.Flags & hidenErrorFlagCode) != 0)
                                             == query.GetHidenError.Value);
            }
    
            if (!string.IsNullOrEmpty(query.Identifier))
            {
                preResult = preResult.Where(m => m.Identifier == query.Identifier);
            }

            if (query.ToProcess != null)
            {
                const byte processedButErrorRecievedMessages = 0;
                const int processingFlagCode = 8;

                // True keeps Direction 0 messages whose processingFlagCode bit is clear (Flags 16
                // passes, Flags 24 fails); false keeps the rest, including every message with
                // another Direction.
                preResult = preResult.Where(m => (m.Direction == processedButErrorRecievedMessages && (m.Flags & processingFlagCode) == 0)
                                                   == query.ToProcess.Value
                    );
            }

            if (query.RemoteMessageId != null)
            {
                preResult =
                    preResult.Where(m => m.RemoteMessageId == query.RemoteMessageId);
            }

            if (query.GetReadyToSend != null)
            {
                const int statusFlag = 4;
                const byte outboxMessageDirection = 1;
                // Example: Direction 1 with Flags 5 has bit 4 set and is kept when GetReadyToSend
                // is true; any Direction 0 message is kept only when it is false.
                preResult = preResult.Where(m => (m.Direction == outboxMessageDirection  && ( m.Flags & statusFlag ) != 0) == query.GetReadyToSend.Value);
            }

            if (!string.IsNullOrEmpty(query.BodyTextContains))
            {
                // Lowering both sides makes the substring match ignore case; the search text is
                // lowered once, outside the expression.
                var loweredQuery = query.BodyTextContains.ToLower();
                preResult = preResult.Where(m => m.BodyText.ToLower().Contains(loweredQuery));
            }

            // Gives a fixed default order and types result as an ordered query, so the
            // creation-date branch can assign its OrderBy or OrderByDescending back to it.
            var result = preResult.OrderBy(x => x.ID);
            if (query.OrderByCreationDate != null)
            {
                result = query.OrderByCreationDate.Value == OrderBy.Asc
                             ? result.OrderBy(x => x.CreateDate)
                             : result.OrderByDescending(x => x.CreateDate);

            }

            // SkipCount is nullable: with null, 0 or a negative value nothing is skipped, because
            // the lifted comparison with null is false.
            IQueryable<Message> dataQuery = query.SkipCount>0? result.Skip(query.SkipCount.Value) : result;
            
            if (query.TakeCount != null && query.TakeCount.Value >= 0)
            {
                // A TakeCount of 0 returns an empty in-memory queryable instead of Take(0); a null
                // or negative TakeCount returns everything after the skip.
                dataQuery = query.TakeCount.Value == 0 ? Enumerable.Empty<Message>().AsQueryable() : dataQuery.Take(query.TakeCount.Value);
            }

            return dataQuery;
        }

        protected override Message Find(IMessage bEntity)
        {
            // The stored Identifier is a string, so the entity's identifier is converted before
            // the comparison; FirstOrDefault gives null when no row matches.
            var stringIdentifier = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == stringIdentifier);
        }
    }
}
