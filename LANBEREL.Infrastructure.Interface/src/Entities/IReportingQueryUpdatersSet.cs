using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Коллекция обновителей данных запросов в отчетности
    /// </summary>
    public interface IReportingQueryUpdatersSet
    {
        /// <summary>
        /// Регистрация обновителя запросов
        /// </summary>
        /// <param name="updater">Регистрируемый апдейтер</param>
        void Register(IReportingQueryUpdater updater);

        /// <summary>
        /// Обновление параметров запроса на стадии его выполнения
        /// </summary>
        /// <param name="query">Параметры запроса</param>
        /// <returns>Результирующий запрос</returns>
        ReportingInformationQueryParam Update(ReportingInformationQueryParam query);
    }
}
