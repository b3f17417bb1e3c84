/*
 * Gathers incoming transaction info for the report screen. For each company in TargetCompanies,
 * the repository's GetIncomingTransactionInfos result is added to the event argument; when no list
 * is given, one call is made with a null company.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    class GetReportingInfoEventHandler : ThreadSafetyEventHandler<GetReportingInfoEventArg>
    {
        protected ITaxReportingStatisticRepository _reportingStatistic;

        public GetReportingInfoEventHandler(ITaxReportingStatisticRepository reportingStatistic)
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
                // A null TargetCompanies leads to a single query with a null company, not to an
                // empty result.
                parameter.AddInfo(_reportingStatistic.GetIncomingTransactionInfos(null));
            }
        }
    }
}
