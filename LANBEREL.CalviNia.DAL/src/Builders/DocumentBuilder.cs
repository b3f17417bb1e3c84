/*
 * Fluent builder over an IDocument: ForConnection links the document to a connection, and
 * CreationDate sets the date, both returning this builder.
 */
using System;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.CalviNia.DAL.Entities;


namespace LANBEREL.CalviNia.DAL.Builders
{
    public class DocumentBuilder : BaseEntityBuilder<IDocument>, IDocumentBuilder
    {
        public DocumentBuilder(IDocument document)
            : base(document)
        {
        }

        public IEntityBuilder<IDocument> ForConnection(IConnection connection)
        {
            // Stores only the connection's Guid, not the connection object itself.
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
