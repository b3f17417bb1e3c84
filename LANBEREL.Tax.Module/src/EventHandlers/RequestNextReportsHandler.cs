using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.Prism;
using System.Collections.Generic;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Обработчик запроса информации о следующих пока не созданных налоговых отчетов.
    /// </summary>
    public class RequestNextReportsHandler : ThreadSafetyEventHandler<RequestNextReportsArg>
    {
        /// <summary>
        /// Репозиторий статистики отчета налоговика
        /// </summary>
        protected ITaxReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="reportingStatistic">Репозиторий статистики отчета налоговика</param>
        public RequestNextReportsHandler(ITaxReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// Обработка
        /// </summary>
        protected override void ThreadSafetyHandle(RequestNextReportsArg args)
        {
            // The company is passed to the repository as is. The found entries are appended to any
            // already in the argument.
            args.AddRange(_reportingStatistic.GetNextReportingInfos(args.Company));
        }
    }
}
