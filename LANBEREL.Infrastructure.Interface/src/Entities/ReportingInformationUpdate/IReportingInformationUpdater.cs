using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate
{
    /// <summary>
    /// Обновитель информации о состоянии отчетных документов
    /// </summary>
    public interface IReportingInformationUpdater
    {
        #region Public methods

        /// <summary>
        /// Обновить отчетную информацию
        /// </summary>
        /// <param name="reportingInfo">Отчетная информация</param>
        void Update(IReportingInformation reportingInfo);

        /// <summary>
        /// Проверка возможности обновления по типу переданного объкта
        /// </summary>
        /// <param name="reportingInfo">Объект отчетности</param>
        /// <returns>Да - возможно обновить, иначе нет</returns>
        bool CanUpdate(IReportingInformation reportingInfo);

        #endregion
    }
}
