/*
 * Fluent document builder: CreationDate returns the builder for chaining, and ForConnection ends
 * the chain with an IEntityBuilder.
 */
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Builders
{
    public interface IDocumentBuilder
    {
        IEntityBuilder<IDocument> ForConnection(IConnection relatedConnection);
        IDocumentBuilder CreationDate(System.DateTime creationDate);
    }
}
