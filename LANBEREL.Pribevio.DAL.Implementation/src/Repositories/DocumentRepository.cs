/*
 * Looks up, filters and creates document records through the Pribevio data context, with saving
 * and deleting handled by the generic base repository. The base class calls ExecuteQuery, which
 * passes a query parameter object to GetDocuments; that method adds a filter for each set option,
 * then applies ordering and paging. New records come from GetNewBusinessEntity or
 * CreateNewExternalMigrated and are wrapped in a DocumentBuilder. Find and SessionIsChanged match
 * stored rows by the string form of the business entity's Guid identifier.
 */
using System.Linq;
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;


namespace LANBEREL.Pribevio.DAL.Implementation.Repositories
{
    internal class DocumentRepository : BaseLTSqlQObjRepository<IDocument, Document, IDocumentBuilder, PribevioDataContext, PribevioDocumentQueryParam>, IDocumentRepository
    {
        public DocumentRepository(System.Func<PribevioDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public DocumentRepository(System.Func<PribevioDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator, PribevioDataContext context)
            : base(mapperGenerator, context)
        {
        }

        public IDocumentBuilder CreateNewExternalMigrated()
        {
            // Passes true to the DocumentEntity constructor where GetNewBusinessEntity passes
            // false, and assigns a fresh Guid at once.
            var newEntity = new DocumentEntity(true) {Identifier = System.Guid.NewGuid()};
            return GetBuilder(newEntity);
        }

        public IEnumerable<string> GetExistingIdentifiers(IEnumerable<string> identifiers)
        {
            // Returns the deferred query, so each enumeration runs it against the context again;
            // only identifiers that already exist come back.
            return DataContext.Documents.Where(e => identifiers.Contains(e.Identifier)).Select(e => e.Identifier);
        }

        public bool SessionIsChanged(IDocument document)
        {
            // Returns false only when a stored row has the same identifier and session identifier
            // and no Transaction. A missing row, a different session or a set Transaction all
            // count as changed.
            return !DataContext.Documents.Any(x => x.Identifier == document.Identifier.ToString() && string.Equals(x.SessionIdentifier, document.SessionIdentifier) && x.Transaction == null);
        }

        /// <summary>
        /// Deleting needs no steps beyond those of the base class.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IDocument entity)
        {
        }

        protected override IDocumentBuilder GetBuilder(IDocument entity)
        {
            return new DocumentBuilder(entity);
        }

        protected override IDocument GetNewBusinessEntity()
        {
            return new DocumentEntity(false);
        }

        protected override IQueryable<Document> ExecuteQuery(PribevioDataContext context, PribevioDocumentQueryParam query)
        {
            return GetDocuments(context, query);
        }

        protected override Document Find(IDocument bEntity)
        {
            var key = bEntity.Identifier.ToString();
            // The key must match the Guid's default hyphenated string form for the row to be
            // found; otherwise null is returned.
            return Table.FirstOrDefault(e => e.Identifier == key);
        }

        #region Private

        private IQueryable<Document> GetDocuments(PribevioDataContext context, PribevioDocumentQueryParam query)
        {
            // When ReturnEmpty is true, every other filter and the paging are skipped.
            if (query.ReturnEmpty.HasValue && query.ReturnEmpty.Value == true)
                return Enumerable.Empty<Document>().AsQueryable();
            IQueryable<Document> res = context.Documents.AsQueryable();
            if (query.DirtyDocuments.HasValue)
                res = res.Where(d => (d.Transaction == null == query.DirtyDocuments.Value));
            if (query.RelatedConnections != null)
                res = res.Where(c => query.RelatedConnections.Contains(c.Store.Connection.Identifier));
            if (query.Type.HasValue)
            {
                // The enum is cast to int outside the expression because the stored column holds
                // an int.
                int type = (int)query.Type.Value;
                res = res.Where(d => d.DocumentType == type);
            }

            if (query.Viewed.HasValue)
                res = res.Where(d => d.Viewed == query.Viewed);


            if (query.CreatedAfterDate.HasValue)
                res = res.Where(d => d.CreationDate >= query.CreatedAfterDate);

            if (query.CreatedBeforeDate.HasValue)
                res = res.Where(d => d.CreationDate <= query.CreatedBeforeDate);

            if (!string.IsNullOrEmpty(query.Description))
            {
                var descr = query.Description.ToLower();
                var filteredTypes =
                    LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.FilterEnumByFriendlyName<DocumentType>(descr).Select(t => (int)t);
                // A row matches if its type's friendly name matches the term or its file name
                // contains the term in any case. For example, "Rep" is lowered to "rep".
                res = res.Where(d => filteredTypes.Contains(d.DocumentType) || d.FileName.ToLower().Contains(descr));
            }

            if (!string.IsNullOrEmpty(query.Identifier))
                res = res.Where(d => d.Identifier == query.Identifier);

            if (query.Year != null)
                res = res.Where(d => d.Year == query.Year);

            if (query.Period != null)
            {
                // A PeriodCode that is not a number from 0 to 255 makes XmlConvert throw before
                // the query runs.
                var period = System.Xml.XmlConvert.ToByte(query.Period.PeriodCode);
                res = res.Where(d => d.Period == period);
            }

            // True keeps rows with Year, Period and CorrectionNumber all set; false keeps rows
            // missing any of them.
            if (query.HasYearQuarterCorrection.HasValue)
                res = res.Where(
                    e =>
                    (e.Year != null && e.Period != null && e.CorrectionNumber != null) ==
                    query.HasYearQuarterCorrection);

            if (!string.IsNullOrEmpty(query.UserLogin))
            {
                var userLogin = query.UserLogin.ToLower();
                res = res.Where(d => d.UserLogin != null && d.UserLogin.Contains(userLogin));
            }

            if (query.WorkersIdentifiers != null)
                res =
                    res.Where(
                        x =>
                        x.EmploeeDocuments.Any(d => query.WorkersIdentifiers.Contains(d.WorkerIdentifier)));

            // Ordering by ID gives a fixed default order, so Skip and Take pages repeat when no
            // creation-date order is asked for.
            var orderedRes = res.OrderBy(x => x.ID);
            if (query.OrderByCreationDate.HasValue)
                orderedRes = query.OrderByCreationDate.Value == OrderBy.Asc
                    ? orderedRes.OrderBy(x => x.CreationDate)
                    : orderedRes.OrderByDescending(x => x.CreationDate);
                    
            // A SkipCount of zero or less is ignored.
            res = (query.SkipCount.HasValue && query.SkipCount.Value > 0 ? orderedRes.Skip(query.SkipCount.Value) : orderedRes);

            // Take 0 yields an empty result, and a negative count returns all remaining rows. For
            // example, Skip 20 with Take 10 returns rows 21 to 30.
            if (query.TakeCount.HasValue && query.TakeCount.Value >=0)
                res = query.TakeCount.Value == 0 ? Enumerable.Empty<Document>().AsQueryable(): res.Take(query.TakeCount.Value);

            return res;
        }

        #endregion
    }
}
