/*
 * Fluent builder that wraps a caller-supplied IConnection and sets its Company, returning itself
 * so that further entity-builder calls can be chained.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Talrefen.DAL.Entities;

namespace LANBEREL.Talrefen.DAL.Builders
{
    public class ConnectionBuilder : BaseEntityBuilder<IConnection>, IConnectionBuilder
    {
        public ConnectionBuilder(IConnection connection) : base(connection)
        {
        }

        public IEntityBuilder<IConnection> ForCompany(ICompany company)
        {
            _entity.Company = company;
            return this;
        }
    }
}
