/*
 * Document builder steps: CreationDate returns this interface for chaining, while ForConnection
 * returns the generic entity builder.
 */
using System;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.CalviNia.DAL.Entities;


namespace LANBEREL.CalviNia.DAL.Builders
{
    public interface IDocumentBuilder
    {
        IEntityBuilder<IDocument> ForConnection(IConnection connection);

        IDocumentBuilder CreationDate(DateTime creationDate);
    }
}
