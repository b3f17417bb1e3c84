/*
 * Queries and maintains FSRAR document records through LINQ to SQL on the shared query-object
 * repository base. The base calls back here for filtering, the builder, a blank entity and row
 * lookup. ExecuteQuery applies the set filters, then the ordering, then paging, so Skip and Take
 * act on the sorted result. SetViewed passes a connection identifier and an optional state
 * straight to the data context's SetViewed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Fsrar.DAL.Implementation.DataContext;
using LANBEREL.Fsrar.DAL.Repositories;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Fsrar.DAL.Builders;


namespace LANBEREL.Fsrar.DAL.Implementation.Repositories
{
    internal class DocumentRepository : BaseLTSqlQObjRepository<IDocument, Document, IDocumentBuilder, FsrarDataContext, FsrarDocumentQueryParam>, IDocumentRepository
    {
        public DocumentRepository(Func<FsrarDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator) : base(mapperGenerator)
        {
        }

        public DocumentRepository(Func<FsrarDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator, FsrarDataContext context)
            : base(mapperGenerator, context)
        {
        }

        public void SetViewed(string connectionIdentifier, DocumentState? state)
        {
            // The enum is passed as its integer value; a null state stays null.
            DataContext.SetViewed(connectionIdentifier, state != null ? (Int32?)state : null);
        }

        protected override IQueryable<Document> ExecuteQuery(FsrarDataContext context, FsrarDocumentQueryParam query)
        {
            var res = context.Documents.AsQueryable();

            // ReturnEmpty true short-circuits every other filter; false or null has no effect.
            if (query.ReturnEmpty.HasValue)
            {
                if (query.ReturnEmpty.Value)
                {
                    return Enumerable.Empty<Document>().AsQueryable();
                }
            }

            if (query.FileName.IsNullEmptyOrWhiteSpace().Not())
                res = res.Where(c => c.FileName == query.FileName);

            if (query.RelatedConnectionsIdentifiers != null)
                res = res.Where(c => query.RelatedConnectionsIdentifiers.Contains(c.Connection.Identifier));

            if (query.IsDirty != null)
            {
                // IsDirty true keeps documents still in the Created state; false keeps documents
                // in any other state.
                var dirtyState = (int)DocumentState.Created;

                res = res.Where(c => (c.State == dirtyState == query.IsDirty));
            }
            if (query.Viewed != null)
                res = res.Where(c => c.Viewed == query.Viewed);
            if (query.CreatedAfter != null)
                res = res.Where(c => c.CreationDate >= query.CreatedAfter);
            if (query.CreatedBefore != null)
                res = res.Where(c => c.CreationDate <= query.CreatedBefore);
            // A case-insensitive substring match on the report form name; documents without report
            // info are dropped.
            if (!string.IsNullOrEmpty(query.Description))
                res = res.Where(c => c.ReportInfo != null && c.ReportInfo.FormName.ToLower().Contains(query.Description.ToLower()));
            if (!string.IsNullOrEmpty(query.Identifier))
                res = res.Where(c => c.Identifier == query.Identifier);
            if (!string.IsNullOrEmpty(query.FormCode))
                res = res.Where(c => c.ReportInfo.FormCode == query.FormCode);
            if (query.Year.HasValue)
                res = res.Where(c => c.ReportInfo.Year == query.Year.Value);
            if (query.Period.HasValue)
                res = res.Where(c => c.ReportInfo.Period == query.Period.Value);


            // ID order is what callers get when no creation-date order is asked for.
            var orderedSet = res.OrderBy(x => x.ID);
            if (query.OrderByCreationDate != null)
            {
                orderedSet = query.OrderByCreationDate.Value == OrderBy.Asc
                    ? orderedSet.OrderBy(x => x.CreationDate)
                    : orderedSet.OrderByDescending(x => x.CreationDate);
            }

            // A null, zero or negative SkipCount skips nothing.
            var skippedSet = (query.SkipCount ?? 0) <= 0
                ? orderedSet
                : orderedSet.Skip(query.SkipCount.Value);

            // A null or negative TakeCount means no limit, and zero gives an empty result; with
            // SkipCount 20 and TakeCount 10, rows 21 to 30 are returned.
            if (query.TakeCount != null && query.TakeCount.Value >= 0)
            {
                skippedSet = query.TakeCount.Value == 0
                        ? Enumerable.Empty<Document>().AsQueryable()
                        : skippedSet.Take(query.TakeCount.Value);
            }

            return skippedSet;
        }

        protected override void AdditionalActionsWhenDeleting(IDocument entity)
        {
            
        }

        protected override IDocumentBuilder GetBuilder(IDocument entity)
        {
            return new DocumentBuilder(entity);
        }

        protected override IDocument GetNewBusinessEntity()
        {
            // A new document starts with a callback that does nothing and a factory for an empty
            // signature list.
            return new DocumentEntity(s => { }, () => new List<ISignature>());
        }

        protected override Document Find(IDocument bEntity)
        {
            var id = bEntity.Identifier.ToString();
            // Same lookup as for connections: the string form of the Guid, or null when no row has
            // it.
            return Table.FirstOrDefault(e => e.Identifier == id);

        }

    }
}
