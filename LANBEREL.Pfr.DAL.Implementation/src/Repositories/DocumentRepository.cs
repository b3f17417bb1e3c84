/*
 * Builds LINQ to SQL queries over the document rows of PfrDataContext and supplies the
 * document-specific hooks a generic repository base class calls. These hooks handle filtering and
 * paging, clean-up on delete, creating builders and entities, and finding a stored row. Rows are
 * matched to business entities by the string form of their Identifier.
 */
using System;
using System.Linq;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.DAL.Implementation.Repositories {
	internal class DocumentRepository : BaseLTSqlQObjRepository<IDocument, Document, IDocumentBuilder, PfrDataContext, PfrDocumentQueryParam>, IDocumentRepository {
		public DocumentRepository(Func<PfrDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator)
			: base(mapperGenerator){
		}

		public DocumentRepository(Func<PfrDataContext, IRepositoryMapper<IDocument, Document>> mapperGenerator, PfrDataContext context)
			: base(mapperGenerator, context){
		}

		public DocumentRepository(GetMapperDelegate<Content.DataContext.PfrDataContext,IDocument,Document> getMapperDelegate )
			: base(getMapperDelegate){
		}

		public DocumentRepository(GetMapperDelegate<Content.DataContext.PfrDataContext, IDocument, Document> getMapperDelegate, Content.DataContext.PfrDataContext context)
			: base(getMapperDelegate, context){
		}

		/// <summary>
		/// Narrows the Documents table by the query's optional filters, then orders and pages it,
		/// and returns the query without executing it. For example, SkipCount 20 with TakeCount 10
		/// gives rows 21 to 30 of the ordered set.
		/// </summary>
		protected override IQueryable<Document> ExecuteQuery(PfrDataContext context, PfrDocumentQueryParam query) {
			var result = context.Documents.AsQueryable();

			if (query.Identifier.IsNullEmpty().Not()) {
				result = result.Where(c => c.Identifier == query.Identifier);
			}
			if (query.DocumentType != null) {
				var type = query.DocumentType;
				// The stored document type is text, so the requested type is compared through its
				// ToString form.
				result = result.Where(d => d.DocumentType == type.ToString());
			}

			// Ordering by ID first gives paging a defined order even when no creation-date order
			// is requested.
			var ordered = result.OrderBy(x => x.ID);
			if (query.OrderByCreationDate != null) {
				ordered = query.OrderByCreationDate.Value == OrderBy.Asc
					? ordered.OrderBy(x => x.CreationDate)
					: ordered.OrderByDescending(x => x.CreationDate);
			}

			// A null, zero or negative SkipCount skips nothing.
			var skipped = query.SkipCount != null && query.SkipCount.Value > 0 ? ordered.Skip(query.SkipCount.Value) : ordered;

			IQueryable<Document> taken = skipped;
			if (query.TakeCount != null) {
				if (query.TakeCount.Value >= 0) {
					// A null or negative TakeCount leaves the result unlimited, while zero returns
					// an empty in-memory queryable without touching the table.
					taken = query.TakeCount.Value == 0 ? Enumerable.Empty<Document>().AsQueryable() : taken.Take(query.TakeCount.Value);
				}
			}
			return taken;
		}

		/// <summary>
		/// Queues deletion of the document's Store row and of every signature together with its
		/// Store row. Nothing is removed until the context submits its changes, and an identifier
		/// with no row does nothing.
		/// </summary>
		protected override void AdditionalActionsWhenDeleting(IDocument entity) {
			var document = DataContext.Documents.FirstOrDefault(d => d.Identifier == entity.Identifier.ToString());
			if (document.IsNotNull()) {
				DataContext.Stores.DeleteOnSubmit(document.Store);
				var signatures = document.Signatures;

				foreach (var signature in signatures) {
					DataContext.Signatures.DeleteOnSubmit(signature);
					DataContext.Stores.DeleteOnSubmit(signature.Store);
				}
			}
		}

		protected override IDocumentBuilder GetBuilder(IDocument entity) {
			return new DocumentBuilder(entity);
		}

		protected override IDocument GetNewBusinessEntity() {
			return new DocumentEntity();
		}

		/// <summary>
		/// Returns null when no row carries the entity's identifier.
		/// </summary>
		protected override Document Find(IDocument bEntity) {
			var identifier = bEntity.Identifier.ToString();
			return Table.FirstOrDefault(e => e.Identifier == identifier);
		}
	}
}
