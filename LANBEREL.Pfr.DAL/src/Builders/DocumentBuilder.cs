/*
 * Fluent builder for a document entity. ForConnection and SetTypeAndVersion return
 * IDocumentBuilder so they can be chained. CreationDate returns only the base IEntityBuilder, so
 * through this interface it has to be the last step of a chain.
 */
using System;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Pfr.DAL.Builders
{
  public interface IDocumentBuilder
  {
    IDocumentBuilder ForConnection(IConnection relatedConnection);

    IEntityBuilder<IDocument> CreationDate(DateTime creationDate);

    IDocumentBuilder SetTypeAndVersion(PFRDocumentType documentType, decimal version);
  }

  public class DocumentBuilder : BaseEntityBuilder<IDocument>, IDocumentBuilder
  {
    public DocumentBuilder(IDocument document) : base(document)
    {
    }

    public IDocumentBuilder ForConnection(IConnection relatedConnection)
    {
      // Only the connection's identifier is stored, not the connection object, and a null
      // connection throws.
      _entity.RelatedConnectionIdentifier = relatedConnection.Identifier;
      return this;
    }

    public IEntityBuilder<IDocument> CreationDate(DateTime creationDate)
    {
      _entity.CreationDate = creationDate;
      return this;
    }

    public IDocumentBuilder SetTypeAndVersion(PFRDocumentType documentType, decimal version)
    {
      _entity.DocumentType = documentType;
      _entity.Version = version;

      return this;
    }
  }
}
