/*
 * Fills a reporting info request with incoming transaction statistics from the reporting statistic
 * repository, adding one result for each target company the request names.
 */
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
	internal class GetReportingInfoEventHandler : ThreadSafetyEventHandler<GetReportingInfoEventArg>
	{
		protected IFsgsReportingStatisticRepository _reportingStatistic;

		public GetReportingInfoEventHandler(IFsgsReportingStatisticRepository reportingStatistic)
		{
			_reportingStatistic = reportingStatistic;
		}

		protected override void ThreadSafetyHandle(GetReportingInfoEventArg parameter)
		{
			if (parameter.TargetCompanies != null)
			{
				foreach (var company in parameter.TargetCompanies)
				{
					parameter.AddInfo(_reportingStatistic.GetIncomingTransactionInfos(company));
				}
			}
			else
			{
				// A null company list asks the repository once with a null company, while an empty
				// list adds nothing at all.
				parameter.AddInfo(_reportingStatistic.GetIncomingTransactionInfos(null));
			}
		}
	}
}
