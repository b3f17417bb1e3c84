/*
 * Document repository over the LINQ to SQL data context. The mapper is given either as a Func or
 * as a GetMapperDelegate, each with an optional context, and is passed straight to the base.
 * ExecuteQuery returns an empty query when asked to, applies each set field of the query object as
 * a filter on Documents, sorts by ID and optionally by creation date, and then applies skip and
 * take. Builder, blank entity and row lookup by string identifier are supplied for the base
 * repository.
 */
using LANBEREL.Talrefen.DAL.Builders;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Repository.Enums;
using System;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Talrefen.DAL.Implementation.Repositories
{
    internal class DocumentRepository : BaseLTSqlQObjRepository<IDocument,
                                            DataContext.Document, 
                                            IDocumentBuilder,
                                            TalrefenDataContext, 
                                            TalrefenDocumentQueryParam>, IDocumentRepository
    {

        #region  Constructors

        public DocumentRepository(Func<TalrefenDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator)
            : base(mapperGenerator)
        { }

        public DocumentRepository(Func<TalrefenDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator, TalrefenDataContext context)
            : base(mapperGenerator, context)
        { }

        public DocumentRepository(GetMapperDelegate<TalrefenDataContext, IDocument, DataContext.Document> getMapperDelegate)
        :base(getMapperDelegate)
        { }

        public DocumentRepository(GetMapperDelegate<TalrefenDataContext, IDocument, DataContext.Document> getMapperDelegate, TalrefenDataContext context)
            : base(getMapperDelegate, context)
        { }
        #endregion



        #region implementation

        protected override IQueryable<DataContext.Document> ExecuteQuery(DataContext.TalrefenDataContext context, TalrefenDocumentQueryParam query)
        {
            IQueryable<DataContext.Document> dbResult = context.Documents.AsQueryable();

            // ReturnEmpty true returns nothing before any filter is built.
            if (query.ReturnEmpty.HasValue && query.ReturnEmpty.Value)
            {
                return Enumerable.Empty<DataContext.Document>().AsQueryable();
            }
            
            if(query.FileName.IsNullEmptyOrWhiteSpace().Not())
            {
                dbResult = dbResult.Where(c => c.FileName == query.FileName);
            }

            if (query.RelatedConnectionsIdentifiers != null)
            {
                // Compared against the connection's string identifier; an empty list matches no
                // document.
                dbResult = dbResult.Where(c => query.RelatedConnectionsIdentifiers.Contains(c.Connection.Identifier)); 
            }

           

            if (query.IsDirty != null)
            {
                // GetHashCode on an enum returns its underlying integer, which is what State
                // holds. A draft (Created) is dirty; IsDirty false keeps every other state.
                var dirtyState = LANBEREL.Talrefen.DAL.Enums.DocumentState.Created.GetHashCode();
                dbResult = dbResult.Where(c => (c.State == dirtyState) == query.IsDirty.Value); 
            }

            if (query.Viewed != null)
            {
                dbResult = dbResult.Where(c => c.Viewed == query.Viewed.Value);
            }

            if (query.CreatedAfter != null)
            {
                // Both date bounds are inclusive, so a document created exactly at CreatedAfter or
                // CreatedBefore is kept.
                dbResult = dbResult.Where(c => c.CreationDate >= query.CreatedAfter.Value);
            }

            if (query.CreatedBefore != null)
            {
                dbResult = dbResult.Where(c => c.CreationDate <= query.CreatedBefore.Value);
            }
            
            if (!string.IsNullOrEmpty(query.Description))
            {
                // Case-insensitive substring match on the report form name; documents without
                // ReportInfo are dropped.
                dbResult = dbResult.Where(c =>
                    c.ReportInfo != null &&
                    c.ReportInfo.FormName.ToLower().Contains(query.Description.ToLower()));
            }

            if (!string.IsNullOrEmpty(query.Identifier))
            {
                dbResult = dbResult.Where(c => c.Identifier == query.Identifier);
            }

            if (!string.IsNullOrEmpty(query.FormCode))
            {
                dbResult = dbResult.Where(c =>
                    c.ReportInfo.FormCode == query.FormCode);
            }

            if (query.Year.HasValue)
            {
                dbResult = dbResult.Where(c => c.ReportInfo.Year == query.Year.Value);
            }

            if (query.Period.HasValue)
            {
                dbResult = dbResult.Where(c => c.ReportInfo.Period == query.Period.Value);
            }            

            // ID order gives skip and take a fixed sequence even when no creation-date order is
            // asked for.
            var orderedResult = dbResult.OrderBy(x => x.ID);

            // A nullable OrderBy passes this test only when it has a value.
            if (query.OrderByCreationDate is OrderBy)
            {

                orderedResult = query.OrderByCreationDate.Value == OrderBy.Asc
                                    ? orderedResult.OrderBy(x => x.CreationDate)
                                    : orderedResult.OrderByDescending(x => x.CreationDate);
            }



            // A null, zero or negative SkipCount skips nothing.
            var qResult = (query.SkipCount != null && query.SkipCount.Value > 0) ? orderedResult.Skip(query.SkipCount.Value) : orderedResult;

            if (query.TakeCount != null)
            {
                // A negative TakeCount means no limit, 0 gives an empty result and a positive
                // value caps the count; SkipCount 40 with TakeCount 20 returns rows 41 to 60 of
                // the ordered result.
                qResult = query.TakeCount.Value > -1
                ? (
                    (query.TakeCount.Value != 0) ? qResult.Take(query.TakeCount.Value) : Enumerable.Empty<DataContext.Document>().AsQueryable()
                )
                : qResult;
            }
            
            return qResult;
        }


        #endregion

        #region
        protected override void AdditionalActionsWhenDeleting(IDocument entity)
        {
            
        }

        protected override IDocumentBuilder GetBuilder(IDocument entity)
        {
            return new DocumentBuilder(entity);
        }

        protected override IDocument GetNewBusinessEntity()
        {
            // The blank document gets a callback that does nothing.
            return new DocumentEntity(s => { });
        }

        protected override Document Find(IDocument bEntity)
        {
            string id = bEntity.Identifier.ToString();
            // Returns null when no row has the identifier's string form.
            return base.Table.FirstOrDefault(e => e.Identifier == id);
        }
        #endregion
    }
}
