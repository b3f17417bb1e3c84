/*
 * Fluent builder for the IDocument held by the base entity builder. ForConnection links the
 * document by copying only the connection's identifier. CreationDate sets the date. Each returns
 * this builder for chaining.
 */
using System;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsrar.DAL.Builders
{
    public class DocumentBuilder : BaseEntityBuilder<IDocument>, IDocumentBuilder
    {
        public DocumentBuilder(IDocument document)
            : base(document)
        {
        }

        public IEntityBuilder<IDocument> ForConnection(IConnection connection)
        {
            // A null connection throws a NullReferenceException here, because only its Identifier
            // is read.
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
