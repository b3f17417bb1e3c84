/*
 * Contract for document-building steps. CreationDate returns this interface, so it can be chained
 * before ForConnection, which returns the generic entity builder.
 */
using System;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsrar.DAL.Builders
{
    public interface IDocumentBuilder
    {
        IEntityBuilder<IDocument> ForConnection(IConnection connection);

        IDocumentBuilder CreationDate(DateTime creationDate);
    }
}
