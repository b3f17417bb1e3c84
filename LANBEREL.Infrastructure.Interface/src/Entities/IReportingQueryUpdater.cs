using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Интерфейс обновителя данных запросов в отчетности
    /// </summary>
    public interface IReportingQueryUpdater
    {
        /// <summary>
        /// Выполняет обновление параметров запроса на стадии его выполнения
        /// </summary>
        /// <param name="query">Источник запроса</param>
        /// <returns>Результирующий запрос</returns>
        ReportingInformationQueryParam Update(ReportingInformationQueryParam query);
    }
}
