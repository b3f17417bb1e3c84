/*
 * Fluent builder for a connection entity: building one turns mail exchange on, and ForCompany
 * attaches the owning company and returns the builder for chaining.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Pfr.DAL.Builders
{
  public interface IConnectionBuilder : IEntityBuilder<IConnection>
  {
    IConnectionBuilder ForCompany(ICompany company);
  }

  public class ConnectionBuilder : BaseEntityBuilder<IConnection>, IConnectionBuilder
  {
    public ConnectionBuilder(IConnection connection)
      : base(connection)
    {
      // Every connection built here starts with mail exchange enabled.
      _entity.CanExchangeMail = true;
    }

    public IConnectionBuilder ForCompany(ICompany company)
    {
      _entity.Company = company;
      return this;
    }
  }
}
