/*
 * Fluent builder over an IConnection: ForCompany writes the company onto the wrapped entity and
 * returns the same builder so calls can chain.
 */
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;


namespace LANBEREL.CalviNia.DAL.Builders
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
