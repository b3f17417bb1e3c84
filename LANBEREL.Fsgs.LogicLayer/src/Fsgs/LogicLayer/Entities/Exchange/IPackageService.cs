/*
 * Packs an exchange; the second overload packs one transaction of the exchange against an incoming
 * Package.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Packaging;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    public interface IPackageService
    {
        void PackExchange(IDocumentExchange exchange);

        void PackExchange(ITransaction transaction, IDocumentExchange exchange, Package incomingPackage);
    }
}
