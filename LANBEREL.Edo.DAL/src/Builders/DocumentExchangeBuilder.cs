/*
 * Two-step builder for a document exchange. Configure stamps the current UTC time as CreationDate
 * and sets status, type and exchange id. It then returns a stage whose only step,
 * AssociateWithConnection, links the connection and returns the plain entity builder.
 */
using LANBEREL.Repository.DAL.Builders;
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Builders
{
    public class DocumentExchangeBuilder :
        BaseEntityBuilder<IDocumentExchange>,
        IDocumentExchangeBuilder,
        IConfiguredDocExchange
    {
        public DocumentExchangeBuilder(IDocumentExchange doc)
            : base(doc)
        {
        }

        public IConfiguredDocExchange Configure(DocumentExchangeStatus status, DocumentExchangeType type, string exchangeId)
        {
            _entity.CreationDate = DateTime.UtcNow;
            _entity.Status = status;
            _entity.Type = type;
            _entity.ExchangeGuid = exchangeId;
            return this;
        }

        public IEntityBuilder<IDocumentExchange> AssociateWithConnection(IConnection conn)
        {
            _entity.AssociatedConnection = conn;
            return this;
        }
    }
}
