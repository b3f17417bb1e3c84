using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Repositories
{
    /// <summary>
    /// Репозиторий блокировки документов
    /// </summary>
    public interface IDisabledReportingRepository :
        IQueryObjectRepository<IDisabledReporting, IDisabledReportingBuilder, PfrDisabledReportingQueryParam>
    {
    }
}
