/*
 * Queries and maintains document rows through the shared LINQ to SQL repository base, which calls
 * the overrides here to build, find, create and filter entities. ExecuteQuery turns a query
 * parameter object into a filtered, ordered and paged IQueryable. GetCountByConnections reuses
 * that query in batches to count documents per connection. Deleting a document also queues
 * deletion of its store row and of its signatures' store rows. Documents are matched to rows by
 * the string form of their Guid identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;
using LANBEREL.Fsgs.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.DAL.Implementation.Repositories
{
	class DocumentRepository : 
		BaseLTSqlQObjRepository<IDocument, Document, IDocumentBuilder, FsgsDataContext, FsgsDocumentQueryParam>,
        IDocumentRepository
	{
		#region constructors

		public DocumentRepository(Func<FsgsDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator)
			: base(mapperGenerator)
		{
		}

        public DocumentRepository(Func<FsgsDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator, FsgsDataContext context)
            : base(mapperGenerator, context)
		{
		}

		#endregion

        #region Implementation of IDocumentRepository

        /// <summary>
        /// Builds a new document flagged as externally migrated, stamped with the local current
        /// time and a fresh Guid, and returns it wrapped in a builder; nothing is added to the data
        /// context here.
        /// </summary>
        public IDocumentBuilder CreateNewExternalMigrated()
        {
            var entity = new DocumentEntity(isExternalMigrated: true)
                             {
                                 CreateDate = DateTime.Now,
                                 Identifier = Guid.NewGuid(),
                             };

            return GetBuilder(entity);
        }

        public IEnumerable<string> GetExistingIdentifiers(IEnumerable<string> identifiers)
        {
            // The query runs only when the result is enumerated. It yields those of the given
            // identifiers that have a document row and leaves out the rest.
            return DataContext.Documents
                .Where(e => identifiers.Contains(e.Identifier))
                .Select(e => e.Identifier);
        }

        /// <summary>
        /// возвращает признак, указывающий на то, что в базе нет документа верхнего уровня без транзакции
        /// с таким идентификатором из этой же сессии
        /// </summary>
        /// <param name="document">документ</param>
        /// <returns>признак</returns>
        public bool SessionIsChanged(IDocument document)
        {
            // The row sought is one that ExecuteQuery counts as dirty: it has no transaction and
            // no top document.
            return !DataContext.Documents.Any(
                x => x.Identifier == document.Identifier.ToString() &&
                     string.Equals(x.SessionIdentifier, document.SessionIdentifier) &&
                     x.TopDocumentIdentifier == null &&
                     x.Transaction == null);
        }

        /// <summary>
        /// Gets the grouped by connections identifiers items count.
        /// </summary>
        /// <param name="query">The query param.</param>
        /// <returns>Returns the grouped by connections identifiers items count.</returns>
        public IEnumerable<FsgsRouteCountInfo> GetCountByConnections(FsgsDocumentQueryParam query)
        {
            // Keeps the caller's full list, because the loop overwrites the query's list with each
            // batch; after the call the query holds only the last batch.
            var docs = query.RelatedConnectionsIdentifiers;
            var skip = new List<string>();
            var result = new List<FsgsRouteCountInfo>();
            do
            {
                // Sends at most 2000 connection identifiers per query. For 4500 identifiers the
                // batches are 2000, 2000 and 500, and the loop ends once skip has counted all
                // 4500. An empty list still makes one pass with an empty batch.
                query.RelatedConnectionsIdentifiers = docs.Skip(skip.Count).Take(2000).ToList();
                skip.AddRange(query.RelatedConnectionsIdentifiers);
                // Groups each batch's documents by their store's connection and parses the string
                // key with the Guid constructor, which throws if a key is not in Guid form.
                var exres = ExecuteQuery(DataContext, query)
                    .GroupBy(d => d.Store.Connection.Identifier).Select(d => new FsgsRouteCountInfo
                                                       {
                                                           ConnectionIdentifier = new Guid(d.Key),
                                                           ItemsCount =
                                                               d.Count()
                                                       }).ToList();
                result.AddRange(exres);
            } while (skip.Count < docs.Count());
            return result;
        }
        #endregion


        /// <summary>
        /// Performs additional actions between searching business entity by Id and
        /// submitting changes to the database durink delete operation.
        /// </summary>
        /// <param name="entity">Business entity.</param>
        protected override void AdditionalActionsWhenDeleting(IDocument entity)
        {
            // Runs before the base submits the delete; if no row has the identifier, nothing extra
            // is queued.
            var proxy = DataContext.Documents.FirstOrDefault(d => d.Identifier == entity.Identifier.ToString());
            if (proxy.IsNotNull())
            {
                DataContext.Stores.DeleteOnSubmit(proxy.Store);
                // Each signature has its own store row, which is removed along with the
                // document's.
                foreach (var proxyProxySignature in proxy.Signatures)
			    {
                    DataContext.Stores.DeleteOnSubmit(proxyProxySignature.Store);
			    }
            }
        }

        protected override IDocumentBuilder GetBuilder(IDocument entity)
        {
            return new DocumentBuilder(entity);
        }

        protected override IDocument GetNewBusinessEntity()
        {
            // Not marked as externally migrated, unlike the entity created for external migration.
            return new DocumentEntity(isExternalMigrated: false)
                       {
                           CreateDate = DateTime.Now
                       };
        }

        protected override IQueryable<Document> ExecuteQuery(FsgsDataContext context, FsgsDocumentQueryParam query)
        {
            // ReturnEmpty set to true skips every other filter and returns no documents.
            if (query.ReturnEmpty != null)
                if (query.ReturnEmpty.Value) 
                    return Enumerable.Empty<Document>().AsQueryable();

            var response = context.Documents.AsQueryable();

            if (query.RelatedConnectionsIdentifiers != null)
            {
                // Builds a Contains filter on the store's connection identifier, so the database
                // compares rows against the given list.
                var expression = ExpressionExtensions.BuildContainsExpression<Document, string>(e => e.Store.Connection.Identifier, query.RelatedConnectionsIdentifiers);
                response = response.Where(expression);
            }

            if (query.DirtyDocuments != null)
            {
                // A document counts as dirty when it has neither a transaction nor a top document.
                // True keeps only dirty documents, and false keeps only the rest.
                response = response.Where(d => (d.Transaction == null && d.TopDocumentIdentifier == null) == query.DirtyDocuments);
            }

            if (query.CreatedAfterDate != null)
            {
                response = response.Where(d => d.CreationDate >= query.CreatedAfterDate);
            }

            if (query.CreatedBeforeDate != null)
            {
                response = response.Where(d => d.CreationDate <= query.CreatedBeforeDate);
            }

            if (!string.IsNullOrEmpty(query.Description))
            {
                // The text is lowercased once and matched three ways: against the friendly names
                // of DocumentType values, giving their integer codes; as a substring of the
                // lowercased file name; or as an exact department registration number.
                var descr = query.Description.ToLower();
                var filteredTypes = descr.FilterEnumByFriendlyName<DocumentType>().Select(t => (int)t);

                response = response.Where(d => filteredTypes.Contains(d.Type) ||
                                                  d.FileName.ToLower().Contains(descr) ||
                                                  d.Store.Connection.Department.RegNumber == descr);
            }

            if (!string.IsNullOrEmpty(query.PeriodCode))
            {
                response = response.Where(d => d.Period == query.PeriodCode);
            }

            if (query.Year != null)
            {
                response = response.Where(d => d.Year == query.Year.Value);
            }

            if (query.Viewed != null)
            {
                response = response.Where(d => d.Viewed == query.Viewed);
            }

            if (!string.IsNullOrEmpty(query.Identifier))
            {
                response = response.Where(d => d.Identifier == query.Identifier);
            }

            if (!string.IsNullOrEmpty(query.Okud))
            {
                // The Okud value is matched as a substring of the file name.
                response = response.Where(d => d.FileName.Contains(query.Okud));
            }

            if (!string.IsNullOrEmpty(query.DocFlowId))
            {
                response = response.Where(d => d.DocFlowID == query.DocFlowId);
            }

            if (query.IsInAcceptedDocumentExchange)
            {
                // Keeps documents whose transaction belongs to an exchange that is done and falls
                // in the report-accepted category.
                response = response.Where(d => d.Transaction.DocumentExchange.Status == (int)TORDALOR.FSGS.DAL.Enums.DocumentExchangeStatus.Done && d.Transaction.DocumentExchange.Category == (int)TORDALOR.FSGS.DAL.Enums.DocumentExchangeCategory.ReportAccepted);
            }

            if (!string.IsNullOrEmpty(query.Comment))
            {
                // Lowercases both sides so the comment search ignores case; rows without a
                // description are excluded.
                response = response.Where(d => d.Description != null && d.Description.ToLower().Contains(query.Comment.ToLower()));
            }

            if (!string.IsNullOrEmpty(query.RegionCode))
            {
                // Each link from document to registration number is checked for null before the
                // two-character prefix is compared, so rows missing any link are excluded.
                response = response.Where(d =>
                                            d.Store != null &&
                                            d.Store.Connection != null &&
                                            d.Store.Connection.Department != null &&
                                            d.Store.Connection.Department.RegNumber != null &&
                                            // определяются регионы ФНС приема документов по значению префикса в коде
                                            d.Store.Connection.Department.RegNumber.Substring(0, 2) == query.RegionCode);
            }

            // Sorting by ID first gives the query an order before any requested sort, so skip and
            // take pick a defined slice even when no sort option is set.
            var orderedInitially = response.OrderBy(x => x.ID);

            var ordered = orderedInitially;

            if (query.OrderByCreationDate != null)
            {
                ordered = (query.OrderByCreationDate.Value == OrderBy.Asc) ?
                          ordered.OrderBy(x => x.CreationDate) :
                          ordered.OrderByDescending(x => x.CreationDate);
            }

            if (query.OrderByRelatedDocExFinishDate != null)
            {
                ordered = (query.OrderByRelatedDocExFinishDate.Value == OrderBy.Asc) ?
                          ordered.OrderBy(x => x.Transaction.DocumentExchange.FinishDate) :
                          ordered.OrderByDescending(x => x.Transaction.DocumentExchange.FinishDate);
            }

            // Only a positive skip is applied; a null, zero or negative value skips nothing.
            var afterSkip = query.SkipCount.HasValue && query.SkipCount.Value > 0
                        ? ordered.Skip(query.SkipCount.Value)
                        : ordered;

            var afterTake = afterSkip;

            // A null or negative TakeCount leaves the result unlimited, and zero returns no rows.
            // With SkipCount 40 and TakeCount 20, the result is the 41st to 60th documents in the
            // chosen order.
            if (query.TakeCount != null)
            {
                if (query.TakeCount.Value >= 0)
                {
                    afterTake = query.TakeCount.Value == 0
                                    ? Enumerable.Empty<Document>().AsQueryable()
                                    : afterTake.Take(query.TakeCount.Value);
                }
            }

            return afterTake;
        }

        protected override Document Find(IDocument bEntity)
        {
            // Guid.ToString gives the hyphenated form of 8-4-4-4-12 lowercase hex digits, and that
            // string is what the table is searched for.
            var key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }
    }
}
