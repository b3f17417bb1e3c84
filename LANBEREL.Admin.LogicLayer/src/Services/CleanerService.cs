using System;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Admin.LogicLayer.Services
{
    /// <summary>
    /// Очистка базы данных. Таблицы рассылок и писем органов, которые она удаляет, в этой сборке
    /// не описаны, поэтому очистка отказывает, ничего не меняя.
    /// </summary>
    public class CleanerService : ICleanerService
    {
        public void DatabaseCleanUp(bool isNotDistributionZendatra, bool isNotDistributionPfr, bool isNotDistributionFsgs,
            bool isNotLetterZendatra, bool isNotLetterPfr, bool isNotLetterFsgs,
            IProgressReport progress, Func<DateTime, bool> dateFilter)
        {
            throw new NotSupportedException("Очистка базы данных недоступна");
        }
    }
}
