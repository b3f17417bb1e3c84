/*
 * Answers a reporting-info event by asking the statistics repository for incoming transaction
 * infos and passing them to the event argument's AddInfo, once per target company, or once with a
 * null company when no target list is given.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
  /// <summary>
  /// CSCFSS-4889
  /// </summary>
  internal class GetReportingInfoEventHandler : ThreadSafetyEventHandler<GetReportingInfoEventArg>
  {
    protected IPribevioReportingStatisticRepository _reportingStatistic;

    public GetReportingInfoEventHandler(IPribevioReportingStatisticRepository reportingStatistic)
    {
      _reportingStatistic = reportingStatistic;
    }

    protected override void ThreadSafetyHandle(GetReportingInfoEventArg parameter)
    {
      if (parameter.TargetCompanies != null)
      {
        // An empty, non-null list makes no calls at all, unlike a null list.
        foreach (var company in parameter.TargetCompanies)
        {
          parameter.AddInfo(_reportingStatistic.GetIncomingTransactionInfos(company));
        }
      }
      else
      {
        parameter.AddInfo(_reportingStatistic.GetIncomingTransactionInfos(null));
      }
    }
  }
}
