using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Хранилище информации для окна контроля успешности передачи отчетности.
    /// </summary>
    public interface IReportingInformationRepository : IReadonlyQueryObjectRepository<IReportingInformation, ReportingInformationQueryParam>
    {
        /// <summary>
        /// Получение всех организаций которые содержат в себе новые документы.
        /// </summary>
        /// <returns></returns>
        List<string> GetCompaniesWithNotViewed();
    }
}
