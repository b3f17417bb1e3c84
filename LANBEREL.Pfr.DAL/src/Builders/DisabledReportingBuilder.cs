/*
 * Fluent builder for a disabled-reporting setting; SetCompany links the setting to a company by
 * copying only its identifier, then returns the builder for chaining.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Pfr.DAL.Builders
{
  public interface IDisabledReportingBuilder : IEntityBuilder<IDisabledReporting>
  {
    IDisabledReportingBuilder SetCompany(ICompany company);
  }

  public class DisabledReportingBuilder : BaseEntityBuilder<IDisabledReporting>, IDisabledReportingBuilder
  {
    public DisabledReportingBuilder(IDisabledReporting setting) : base(setting)
    {
    }

    public IDisabledReportingBuilder SetCompany(ICompany company)
    {
      // Only the Guid is kept, and a null company throws here.
      _entity.CompanyIdentifier = company.Identifier;
      return this;
    }
  }
}
