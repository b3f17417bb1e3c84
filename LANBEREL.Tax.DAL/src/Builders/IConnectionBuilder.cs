/*
 * Extends the generic entity builder for connections with a fluent step that binds the connection
 * to a company.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.DAL.Builders
{
    public interface IConnectionBuilder : IEntityBuilder<IConnection>
    {
        IConnectionBuilder ForCompany(ICompany company);
    }
}
