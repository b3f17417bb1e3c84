using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Company repository; its queries take CompanyQueryParam and are limited to what the current
    /// user may see or change.
    /// </summary>
    public interface ICompaniesRepository : IQueryObjectRepository<ICompany, ICompanyBuilder, CompanyQueryParam>
    {
        /// <summary>
        /// Список компаний, доступных для текущего пользователя
        /// </summary>
        /// <returns></returns>
        List<ICompany> GetCompaniesAvailableForCurrentUser();

        /// <summary>
        /// Light company summaries for list views, filtered by the same query parameters as full
        /// company loads.
        /// </summary>
        IEnumerable<ShortCompanyInfo> GetShortInfos(CompanyQueryParam query);

        /// <summary>
        /// Обладает ли текущий пользователь полномочиями записи в компанию
        /// </summary>
        /// <param name="company">компания</param>
        /// <returns>true если полномочия есть</returns>
        bool HasCurrentUserWriteAccess(ICompany company);

        /// <summary>
        /// Получить GUID организаций, доступных для чтения текущему пользователю
        /// </summary>
        /// <returns>GUID организаций</returns>
        IEnumerable<string> GetReadOnlyCompaniesIdentifiers();
    }
}
