/*
 * Answers a document count request by reading the Dirty counter from the reporting statistics and
 * adding it to both the dirty and total figures of the event argument. ThreadSafetyHandle calls
 * FillInfoForCompany once per target company, so the figures accumulate. With no target list, a
 * single lookup is made with a null company.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.CalviNia.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.Prism;
using LANBEREL.CalviNia.LogicLayer.Enums;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.CalviNia.Module.EventHandling
{
    internal class GetReportingCountEventHandler : ThreadSafetyEventHandler<GetReportingCountEventArg>
    {
        private ICalviNiaReportingStatisticRepository _reportingStatistic;

        public GetReportingCountEventHandler(ICalviNiaReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        protected override void ThreadSafetyHandle(GetReportingCountEventArg parameter)
        {
            if (parameter.TargetCompanies != null)
            {
                // Each company adds its own count. For example, companies with 3 and 5 dirty
                // documents raise both dirty and total by 8.
                foreach (var company in parameter.TargetCompanies)
                    FillInfoForCompany(company, parameter);
            }
            else
                FillInfoForCompany(null, parameter);
        }

        private void FillInfoForCompany(ICompany company, GetReportingCountEventArg parameter)
        {
            var documentCount = _reportingStatistic.GetCounter(company, CounterType.Dirty);
            parameter.AddDirty(documentCount);
            parameter.AddTotal(documentCount);
        }
    }
}
