using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Repositories
{
    /// <summary>
    /// Репозиторий вкладок отчетности, недоступных для ввода
    /// </summary>
    public interface IDisabledReportingRepository
        : IQueryObjectRepository<IDisabledReporting, IDisabledReportingBuilder, PribevioDisabledReportingQueryParam>
    {
    }
}
