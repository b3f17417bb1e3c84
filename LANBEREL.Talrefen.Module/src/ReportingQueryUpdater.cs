using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Talrefen.Module
{
    ///<summary>
    /// Модификатор запросов, которые создает инфраструктурный модуль. Добавляет данные РПН в запросы
    ///</summary>
    internal class ReportingQueryUpdater : IReportingQueryUpdater
    {
        ///<summary>
        /// Модифицировать запрос - добавить данные РПН
        ///</summary>
        ///<param name="query">Начальный запрос</param>
        ///<returns>Обновленный запрос</returns>
        public ReportingInformationQueryParam Update(ReportingInformationQueryParam query)
        {
            // The check keeps the module list free of duplicates when the updater runs more than
            // once on the same query; the query is changed in place and also returned.
            if (!query.ForModules.Contains(ModuleType.Talrefen))
            {
                query.ForModules.Add(ModuleType.Talrefen);
            }
            return query;
        }
    }
}
