/*
 * Contract for linking a document being built to a connection and setting its creation date.
 */
using System;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Talrefen.DAL.Builders
{
    public interface IDocumentBuilder
    {
        IEntityBuilder<IDocument> ForConnection(IConnection connection);
        IDocumentBuilder CreationDate(DateTime creationDate);
    }
}
