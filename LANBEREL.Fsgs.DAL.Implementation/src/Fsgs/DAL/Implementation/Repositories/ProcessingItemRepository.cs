/*
 * Queries and maintains processing queue items through the same LINQ to SQL repository base as
 * documents. ExecuteQuery narrows the queue by exchange, connection, status and remote transfer,
 * with no ordering or paging. GetCountByConnections runs that query over connection identifiers in
 * batches to count items per connection. Deleting an item also queues deletion of its store row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Repositories;
using System.Collections;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;

namespace LANBEREL.Fsgs.DAL.Implementation.Repositories
{
	class ProcessingItemRepository :
		BaseLTSqlQObjRepository<IProcessingQueueItem, ProcessingQueueItem, IProcessingQueueItemBuilder, FsgsDataContext, FsgsProcessingItemQueryParam>, 
        IProcessingQueueItemRepository
	{
		#region constructors
		
		public ProcessingItemRepository(Func<FsgsDataContext, IRepositoryMapper<IProcessingQueueItem, ProcessingQueueItem>> mapperGenerator) : base(mapperGenerator)
		{
		}

		public ProcessingItemRepository(Func<FsgsDataContext, IRepositoryMapper<IProcessingQueueItem, ProcessingQueueItem>> mapperGenerator, FsgsDataContext context) : base(mapperGenerator, context)
		{
		}

        #endregion

        #region Implementation of IProcessingQueueItemRepository

        /// <summary>
        /// Gets the grouped by connections identifiers items count.
        /// </summary>
        /// <param name="query">The query param.</param>
        /// <returns>Returns the grouped by connections identifiers items count.</returns>
        public IEnumerable<FsgsRouteCountInfo> GetCountByConnections(FsgsProcessingItemQueryParam query)
        {
            // Holds the caller's full list, since each pass replaces the query's list with the
            // next batch of at most 2000 identifiers; 2500 identifiers give batches of 2000 and
            // 500.
            var conns = query.RelatedConnectionsIdentifiers;
            var skip = new List<string>();
            var result = new List<FsgsRouteCountInfo>();
            do
            {
                query.RelatedConnectionsIdentifiers = conns.Skip(skip.Count).Take(2000).ToList();
                skip.AddRange(query.RelatedConnectionsIdentifiers);
                // Counts items per connection identifier, which is parsed as a Guid; a key that is
                // not a valid Guid makes the Guid constructor throw.
                var exres = ExecuteQuery(DataContext, query)
                    .GroupBy(d => d.Connection.Identifier).Select(d => new FsgsRouteCountInfo
                    {
                        ConnectionIdentifier = new Guid(d.Key),
                        ItemsCount =
                            d.Count()
                    }).ToList();
                result.AddRange(exres);
            } while (skip.Count < conns.Count());
            return result;
        }

	    #endregion

        /// <summary>
        /// Performs additional actions between searching business entity by Id and
        /// submitting changes to the database durink delete operation.
        /// </summary>
        /// <param name="entity">Business entity.</param>
        protected override void AdditionalActionsWhenDeleting(IProcessingQueueItem entity)
        {
            // Looks the row up by the string form of the Guid; when no row is found, nothing extra
            // is deleted.
            var proxy = DataContext.ProcessingQueueItems.FirstOrDefault(d => d.Identifier == entity.Identifier.ToString());
            if (proxy.IsNotNull())
            {
                DataContext.Stores.DeleteOnSubmit(proxy.Store);
            }
        }

        protected override IProcessingQueueItemBuilder GetBuilder(IProcessingQueueItem entity)
        {
            return new ProcessingItemBuilder(entity);
        }

        protected override IProcessingQueueItem GetNewBusinessEntity()
        {
            // A new item gets a callback that ignores the stream passed to it.
            return new ProxyProcessingItemEntity(stream => { });
        }

        protected override IQueryable<ProcessingQueueItem> ExecuteQuery(FsgsDataContext context, FsgsProcessingItemQueryParam query)
		{
            var response = context.ProcessingQueueItems.AsQueryable();

            if (query.DocumentExchangeIdentifier != null)
            {
                // The exchange identifier is compared in its string form, because rows store it as
                // text.
                response = response.Where(p => p.DocumentExchange.Identifier == query.DocumentExchangeIdentifier.ToString());
            }

            if (query.RelatedConnectionsIdentifiers != null)
            {
                var expression = ExpressionExtensions.BuildContainsExpression<ProcessingQueueItem, string>(e => e.Connection.Identifier, query.RelatedConnectionsIdentifiers);
                response = response.Where(expression);
            }

            if (query.Errors != null)
            {
                // Errors set to true keeps only items with Error status, and false keeps every
                // item with any other status.
                response = response.Where(p => (p.Status == (int)TORDALOR.FSGS.DAL.Enums.ProcessingQueueItemStatus.Error == query.Errors.Value));
            }

            if (query.Hidden != null)
            {
                // Hidden works the same way for the Hide status.
                response = response.Where(p => (p.Status == (int)TORDALOR.FSGS.DAL.Enums.ProcessingQueueItemStatus.Hide == query.Hidden.Value));
            }

            if (query.NotProcessed != null)
            {
                response = response.Where(p => p.Status == (int)TORDALOR.FSGS.DAL.Enums.ProcessingQueueItemStatus.Ready);
            }

            if (query.RemoteTransferId != null)
            {
                response = response.Where(p => p.RemoteTransferID == query.RemoteTransferId);
            }

            return response;
		}

        protected override ProcessingQueueItem Find(IProcessingQueueItem bEntity)
        {
            // Uses the same text-form lookup as the delete step above.
            var key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }
    }
}
