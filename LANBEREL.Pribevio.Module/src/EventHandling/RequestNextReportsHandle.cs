using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    /// <summary>
    /// Обработчик события получения информации о следующих событиях по подачи отчётов
    /// </summary>
    public class RequestNextReportsHandle : ThreadSafetyEventHandler<RequestNextReportsArg>
    {
        protected IPribevioReportingStatisticRepository _reportingStatistic;

        public RequestNextReportsHandle(IPribevioReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="args"></param>
        protected override void ThreadSafetyHandle(RequestNextReportsArg args)
        {
            args.AddRange(_reportingStatistic.GetNextReportingInfos(args.Company));
        }
    }
}
