/*
 * Fluent builder over a caller-supplied IDocument. ForConnection copies only the connection's
 * Identifier into ConnectionIdentifier, and CreationDate sets the date; both return the same
 * builder.
 */
using System;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Talrefen.DAL.Builders
{
    public class DocumentBuilder : BaseEntityBuilder<IDocument>, IDocumentBuilder
    {
        public DocumentBuilder(IDocument document) : base(document)
        {
        }

        public IEntityBuilder<IDocument> ForConnection(IConnection connection)
        {
            // A null connection throws NullReferenceException here.
            _entity.ConnectionIdentifier = connection.Identifier;
            return this;
        }

        public IDocumentBuilder CreationDate(DateTime creationDate)
        {
            _entity.CreationDate = creationDate;
            return this;
        }
    }
}
