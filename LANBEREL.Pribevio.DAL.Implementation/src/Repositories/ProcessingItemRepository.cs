/*
 * Serves processing queue items through a LINQ to SQL data context. ExecuteQuery hands the query
 * object to GetItems, which starts from every item and narrows by each filter that is set. Find
 * locates a row by the string form of the entity's Guid identifier. Deleting an item also queues
 * deletion of its Store row, so both go away together on the next submit.
 */
using System.Linq;
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;

namespace LANBEREL.Pribevio.DAL.Implementation.Repositories
{
    internal class ProcessingItemRepository : BaseLTSqlQObjRepository<IProcessingQueueItem, ProcessingQueueItem, IProcessingQueueItemBuilder, PribevioDataContext, PribevioProcessingItemQueryParam>, IProcessingQueueItemRepository
    {
        public ProcessingItemRepository(System.Func<PribevioDataContext, IRepositoryMapper<IProcessingQueueItem, ProcessingQueueItem>> mapperGenerator)
            : base(mapperGenerator){}
        public ProcessingItemRepository(System.Func<PribevioDataContext, IRepositoryMapper<IProcessingQueueItem, ProcessingQueueItem>> mapperGenerator, PribevioDataContext context)
            : base(mapperGenerator, context){}
        protected override void AdditionalActionsWhenDeleting(IProcessingQueueItem entity)
        {
            // The stored row is fetched again by the string form of the identifier so that its
            // Store can be reached.
            var item = DataContext.ProcessingQueueItems.FirstOrDefault(d => d.Identifier == entity.Identifier.ToString());
            // Deleting an item also marks its Store row for deletion on the next submit; an item
            // not found in the table adds nothing.
            if (item.IsNotNull())
                DataContext.Stores.DeleteOnSubmit(item.Store);
        }

        protected override IProcessingQueueItemBuilder GetBuilder(IProcessingQueueItem entity)
        {
            return new ProcessingItemBuilder(entity);
        }

        protected override IProcessingQueueItem GetNewBusinessEntity()
        {
            return new ProcessingQueueItemEntity();
        }

        protected override IQueryable<ProcessingQueueItem> ExecuteQuery(PribevioDataContext context, PribevioProcessingItemQueryParam query)
        {
            return GetItems(context, query);
        }

        protected override ProcessingQueueItem Find(IProcessingQueueItem bEntity)
        {
            // Matches on the string form of the Guid identifier, as stored.
            var key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }

        #region Private
        private IQueryable<ProcessingQueueItem> GetItems(PribevioDataContext context, PribevioProcessingItemQueryParam query)
        {
            IQueryable<ProcessingQueueItem> res = context.ProcessingQueueItems.AsQueryable();
            // Each status flag compares "status equals this value" with the flag: true keeps only
            // that status, false keeps every other status. Filters combine, so Errors false with
            // Hidden true keeps only hidden items.
            if (query.Errors.HasValue)
                res = res.Where(d => (d.Status == (byte)ProcessingQueueItemStatus.Error) == query.Errors.Value);

            if (query.Hidden.HasValue)
                res = res.Where(d => (d.Status == (byte)ProcessingQueueItemStatus.Hide) == query.Hidden.Value);

            if (query.NotProcessed.HasValue)
                res = res.Where(d => (d.Status == 1) == query.NotProcessed.Value);

            // A null list applies no connection filter at all.
            if (query.RelatedConnectionsIdentifiers != null)
            {
                List<string> identifier = query.RelatedConnectionsIdentifiers;
                // Keeps items whose store's connection identifier appears in the list.
                var containsExpression = ExpressionExtensions.BuildContainsExpression<ProcessingQueueItem, string>(e => e.Store.Connection.Identifier, identifier);
                res = res.Where(containsExpression);
            }

            // Applied only when a remote transfer id is given; items are compared against that
            // value directly.
            if (query.RemoteTransferId.HasValue)
                res = res.Where(p => p.RemoteTransferID == query.RemoteTransferId);

            // The exchange's Guid is turned into its string form because exchange identifiers are
            // stored as strings.
            if (query.DocumentExchangeIdentifier.HasValue)
                res = res.Where(p => p.DocumentExchange.Identifier == query.DocumentExchangeIdentifier.ToString());

            // No ordering, skipping or taking is applied here, so callers get the filtered rows in
            // the order the database returns them.
            return res;
        }
        #endregion
    }
}
