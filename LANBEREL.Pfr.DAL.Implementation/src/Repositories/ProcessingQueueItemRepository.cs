/*
 * Queries and maintains processing queue item rows for the generic repository base and adds a
 * count of items per connection. ExecuteQuery is where filters, ordering and paging are built, and
 * GetItemsCountByConnections groups that same query, so both work on the same set of items.
 * Deleting an item also queues deletion of its Store row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;

namespace LANBEREL.Pfr.DAL.Implementation.Repositories {
	internal class ProcessingQueueItemRepository : BaseLTSqlQObjRepository<IProcessingQueueItem, ProcessingQueueItem, IProcessingQueueItemBuilder,
		PfrDataContext,
		PfrProcessingItemQueryParam>, IProcessingQueueItemRepository {
		public ProcessingQueueItemRepository(Func<PfrDataContext, IRepositoryMapper<IProcessingQueueItem, ProcessingQueueItem>> mapperGenerator)
			: base(mapperGenerator){
		}

		public ProcessingQueueItemRepository(
			Func<PfrDataContext, IRepositoryMapper<IProcessingQueueItem, ProcessingQueueItem>> mapperGenerator, Content.DataContext.PfrDataContext context)
			: base(mapperGenerator, context){
		}

		/// <summary>
		/// Because paging is part of ExecuteQuery, SkipCount and TakeCount limit which items are
		/// counted, not which connections appear.
		/// </summary>
		public IEnumerable<PfrConnectionItemsCountInfo> GetItemsCountByConnections(PfrProcessingItemQueryParam query) {
			var resul = ExecuteQuery(DataContext, query)
				.GroupBy(d => d.Connection.Identifier)
				.Select(d => new PfrConnectionItemsCountInfo {
					ConnectionIdentifier = new Guid(d.Key),
					QueueItemsCount = d.Count()
				});
			// ToList runs the query right away. Each group key is parsed with new Guid, so a
			// connection identifier that is not GUID text throws a FormatException.
			return resul.ToList();
		}

		/// <summary>
		/// Queues deletion of the item's Store row, which is applied when the context submits. An
		/// identifier with no row does nothing.
		/// </summary>
		protected override void AdditionalActionsWhenDeleting(IProcessingQueueItem entity) {
			var queueItem = DataContext.ProcessingQueueItems.FirstOrDefault(d => d.Identifier == entity.Identifier.ToString());
			if (queueItem.IsNotNull()) {
				DataContext.Stores.DeleteOnSubmit(queueItem.Store);
			}
		}

		protected override IProcessingQueueItemBuilder GetBuilder(IProcessingQueueItem entity) {
			return new ProcessingQueueItemBuilder(entity);
		}

		protected override IProcessingQueueItem GetNewBusinessEntity() {
			// The new entity receives a callback that ignores the stream passed to it.
			return new ProxyProcessingQueueItemEntity(stream => { });
		}

		/// <summary>
		/// Applies each filter only when its query field is set, then orders by ID and, when
		/// OrderByCreationDate is given, by Date in that direction. Paging follows the document
		/// query: SkipCount above zero skips, TakeCount zero gives an empty result, and a null or
		/// negative TakeCount takes all.
		/// </summary>
		protected override IQueryable<ProcessingQueueItem> ExecuteQuery(PfrDataContext context, PfrProcessingItemQueryParam query) {
			var q = context.ProcessingQueueItems.AsQueryable();

			if (query.RelatedConnectionsIdentifiers != null) {
				// A null list leaves connections unfiltered; otherwise the list goes to
				// BuildContainsExpression to form a predicate on each item's connection
				// identifier.
				var expr = ExpressionExtensions.BuildContainsExpression<ProcessingQueueItem, string>(e => e.Connection.Identifier, query.RelatedConnectionsIdentifiers);
				q = q.Where(expr);
			}

			if (query.Status != null) {
				// Status is stored as a byte, so the enum value is cast before comparing.
				var status = (byte)query.Status.Value;
				q = q.Where(p => p.Status == status);
			}

			if (string.IsNullOrEmpty(query.ExchangeId) == false) {
				q = q.Where(i => i.ExchangeIdentifier == query.ExchangeId);
			}
			if (string.IsNullOrEmpty(query.ExcludedIdentifier) == false) {
				q = q.Where(i => i.Identifier != query.ExcludedIdentifier);
			}
			if (query.RemoteTransferId != null) {
				q = q.Where(i => i.RemoteTransferID == query.RemoteTransferId);
			}
			var ordered = q.OrderBy(x => x.ID);
			if (query.OrderByCreationDate != null) {
				ordered = query.OrderByCreationDate.Value == OrderBy.Asc 
						? ordered.OrderBy(x => x.Date) 
						: ordered.OrderByDescending(x => x.Date);
			}

			var skipped = query.SkipCount != null && query.SkipCount.Value > 0 ? ordered.Skip(query.SkipCount.Value) : ordered;
			IQueryable<ProcessingQueueItem> taken = skipped;

			if (query.TakeCount != null) {
				if (query.TakeCount.Value >= 0) {
					taken = query.TakeCount.Value == 0 ? Enumerable.Empty<ProcessingQueueItem>().AsQueryable() : taken.Take(query.TakeCount.Value);
				}
			}
			return taken;

		}
		/// <summary>
		/// Returns null when no row carries the entity's identifier.
		/// </summary>
		protected override ProcessingQueueItem Find(IProcessingQueueItem bEntity) {
			var identifier = bEntity.Identifier.ToString();
			return Table.FirstOrDefault(e => e.Identifier == identifier);
		}
	}
}
