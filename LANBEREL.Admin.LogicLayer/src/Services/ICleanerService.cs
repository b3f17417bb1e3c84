using System;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Admin.LogicLayer.Services
{
    /// <summary>
    /// Очистка базы данных от рассылок и писем выбранных контролирующих органов.
    /// </summary>
    public interface ICleanerService
    {
        /// <summary>
        /// Удаляет рассылки и письма отмеченных органов, дата создания которых проходит фильтр.
        /// </summary>
        void DatabaseCleanUp(bool isNotDistributionZendatra, bool isNotDistributionPfr, bool isNotDistributionFsgs,
            bool isNotLetterZendatra, bool isNotLetterPfr, bool isNotLetterFsgs,
            IProgressReport progress, Func<DateTime, bool> dateFilter);
    }
}
