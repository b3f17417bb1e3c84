/*
 * Fluent builder that sets the route, creation date, KND, version and content type on a wrapped
 * IDocument. Each setter returns the builder so calls can be chained in any order.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Builders
{
    public class DocumentBuilder : BaseEntityBuilder<IDocument>, IDocumentBuilder
    {
        public DocumentBuilder(IDocument document) : base(document)
        {
        }

        /// <summary>
        /// Unlike the other setters, this one is typed to return IEntityBuilder&lt;IDocument&gt;
        /// rather than IDocumentBuilder.
        /// </summary>
        public IEntityBuilder<IDocument> ForRoute(ITaxRoute route)
        {
            _entity.RelatedRoute = route;
            return this;
        }

        public IDocumentBuilder CreationDate(DateTime creationDate)
        {
            _entity.CreationDate = creationDate;
            return this;
        }

        public IDocumentBuilder Knd(string knd)
        {
            _entity.Knd = knd;
            return this;
        }

        public IDocumentBuilder Version(decimal version)
        {
            _entity.Version = version;
            return this;
        }

        public IDocumentBuilder WithDocumentContentType(DocumentContentType documentContentType)
        {
            _entity.ContentType = documentContentType;
            return this;
        }
    }
}
