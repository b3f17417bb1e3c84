/*
 * Builds a connection entity. The constructor marks the entity as able to exchange mail and gives
 * it a new sync-info object. ForCompany attaches a company and returns the same builder for
 * chaining.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Edo.DAL.Builders
{
    internal class ConnectionBuilder : BaseEntityBuilder<IConnection>, IConnectionBuilder
    {
        public ConnectionBuilder(IConnection connection) : base(connection)
        {
            _entity.CanExchangeMail = true;
            _entity.SyncInfo = new ConnectionSyncInfo();
        }

        public IConnectionBuilder ForCompany(ICompany company)
        {
            _entity.Company = company;
            return this;
        }
    }
}
