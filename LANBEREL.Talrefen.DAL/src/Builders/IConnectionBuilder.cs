/*
 * Contract for attaching a company to a connection being built, returning a chainable entity
 * builder.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Talrefen.DAL.Entities;

namespace LANBEREL.Talrefen.DAL.Builders
{
    public interface IConnectionBuilder
    {
        IEntityBuilder<IConnection> ForCompany(ICompany company);
    }
}
