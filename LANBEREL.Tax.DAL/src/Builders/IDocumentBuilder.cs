/*
 * Fluent builder for documents: the setters return IDocumentBuilder for chaining, while ForRoute
 * returns a generic entity builder of IDocument.
 */
using System;

using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.DAL.Builders
{
    public interface IDocumentBuilder
    {
        /// <summary>
        /// Its return type no longer exposes the setters below, so it belongs at the end of a
        /// chain.
        /// </summary>
        IEntityBuilder<IDocument> ForRoute(ITaxRoute route);
        IDocumentBuilder WithDocumentContentType(DocumentContentType documentContentType);
        IDocumentBuilder CreationDate(DateTime creationDate);
        IDocumentBuilder Knd(string knd);
        IDocumentBuilder Version(decimal version);    
    }
}
