/*
 * Extends the generic entity builder for reporting-disable records with a fluent step that sets
 * the company.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.DAL.Builders
{
    public interface IDisabledReportingBuilder : IEntityBuilder<IDisabledReporting>
    {
        IDisabledReportingBuilder SetCompany(ICompany company);
    }
}
