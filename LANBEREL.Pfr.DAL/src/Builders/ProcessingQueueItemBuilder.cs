/*
 * Fluent builder that ties a processing queue item to its connection and, when one is given, to a
 * document exchange.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Pfr.DAL.Builders
{
  public interface IProcessingQueueItemBuilder : IEntityBuilder<IProcessingQueueItem>
  {
    IProcessingQueueItemBuilder SetRelations(IConnection relatedConnection, IDocumentExchange relatedExchange);
  }

  public class ProcessingQueueItemBuilder : BaseEntityBuilder<IProcessingQueueItem>, IProcessingQueueItemBuilder
  {
    public ProcessingQueueItemBuilder(IProcessingQueueItem item) : base(item)
    {
    }

    public IProcessingQueueItemBuilder SetRelations(IConnection relatedConnection, IDocumentExchange relatedExchange)
    {
      _entity.RelatedConnectionIdentifier = relatedConnection.Identifier;
      // With no exchange, ExchangeId keeps whatever value it already had; the connection must not
      // be null.
      if (relatedExchange != null)
        _entity.ExchangeId = relatedExchange.ExchangeID;
      return this;
    }
  }
}
