/*
 * Fluent builder for a document exchange that starts every new exchange in the Created status with
 * the Combined feature, then lets callers set its exchange type and owning connection in any
 * order.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Pfr.DAL.Builders
{
  public interface IDocumentExchangeBuilder : IEntityBuilder<IDocumentExchange>
  {
    IDocumentExchangeBuilder SetType(ExchangeType type);

    IDocumentExchangeBuilder ForConnection(IConnection relatedConnection);
  }

  public class DocumentExchangeBuilder : BaseEntityBuilder<IDocumentExchange>, IDocumentExchangeBuilder
  {
    public DocumentExchangeBuilder(IDocumentExchange document) : base(document)
    {
      // The defaults are written before any chained setter runs, so later calls can still
      // overwrite them.
      document.Status = DocumentExchangeStatus.Created;
      document.FeatureEnum = PFRVersionFeature.Combined;
    }

    public IDocumentExchangeBuilder ForConnection(IConnection relatedConnection)
    {
      _entity.RelatedConnectionIdentifier = relatedConnection.Identifier;
      return this;
    }

    public IDocumentExchangeBuilder SetType(ExchangeType type)
    {
      _entity.Type = type;
      return this;
    }
  }
}
