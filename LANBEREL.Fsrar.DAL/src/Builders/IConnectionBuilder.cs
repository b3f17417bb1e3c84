/*
 * Contract for the connection-building step that attaches a company and hands back the generic
 * entity builder.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsrar.DAL.Builders
{
    public interface IConnectionBuilder
    {
        IEntityBuilder<IConnection> ForCompany(ICompany company);
    }
}
