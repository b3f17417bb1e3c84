/*
 * Contract for the connection builder step that attaches a company and returns a generic entity
 * builder.
 */
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.CalviNia.DAL.Builders
{
    public interface IConnectionBuilder
    {
        IEntityBuilder<IConnection> ForCompany(ICompany company);
    }
}
