/*
 * Fluent builder that fills the IConnection held by the base entity builder. ForCompany assigns
 * the company to that entity and returns the same builder, so further calls can chain on it.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsrar.DAL.Builders
{
    public class ConnectionBuilder : BaseEntityBuilder<IConnection>, IConnectionBuilder
    {
        public ConnectionBuilder(IConnection connection)
            : base(connection)
        {
        }

        public IEntityBuilder<IConnection> ForCompany(ICompany company)
        {
            _entity.Company = company;

            return this;
        }
    }
}
