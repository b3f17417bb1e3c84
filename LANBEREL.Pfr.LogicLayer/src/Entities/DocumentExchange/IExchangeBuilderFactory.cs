/*
 * Factory contract returning an exchange builder for a connection, exchange type and package
 * version.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange
{
    public interface IExchangeBuilderFactory
    {
        IDocumentExchangeBuilder GetBuilder(IConnection con, ExchangeType documentFlowType, PackageVersion version);
    }
}
