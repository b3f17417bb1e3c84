using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Repositories
{
    /// <summary>
    /// Reports (RDLC) of a company whose export to Excel is disabled.
    /// </summary>
    public interface IDisabledReportingRepository : IQueryObjectRepository<IDisabledReporting, IDisabledReportingBuilder, TaxDisabledReportingQueryParam>
    {
    }
}
