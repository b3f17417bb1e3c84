/*
 * Fills a next-reports request with upcoming reporting infos that the statistics repository
 * returns for the request's company. It does this by overriding ThreadSafetyHandle of its
 * ThreadSafetyEventHandler base and adding the results to the argument with AddRange.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandling
{
    public class RequestNextReportsHandle : ThreadSafetyEventHandler<RequestNextReportsArg>
    {
        protected IPfrReportingStatisticRepository _reportingStatistic;
         
        public RequestNextReportsHandle(IPfrReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        protected override void ThreadSafetyHandle(RequestNextReportsArg args)
        {
            args.AddRange(_reportingStatistic.GetNextReportingInfos(args.Company));
        }
    }
}
