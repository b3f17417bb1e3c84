using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate
{
    /// <summary>
    /// Набор обновителей информации об отчетности
    /// </summary>
    public interface IReportingInfoUpdatersSet
    {
        #region Public methods

        /// <summary>
        /// Зарегистрировать обновителя отчетной информации
        /// </summary>
        /// <param name="updater">Регистрируемый обновитель</param>
        void Register(IReportingInformationUpdater updater);

        /// <summary>
        /// Обновить отчетную информацию
        /// </summary>
        /// <param name="reportingInformation">Отчетная информация для обновления</param>
        void Update(IReportingInformation reportingInformation);

        /// <summary>
        /// Same as Update, with a logger for the updaters to write to.
        /// </summary>
        void Update(IReportingInformation reportingInformation, ILoggerFacade loger);


        #endregion
    }
}
