/*
 * Answers a reporting count request by reading the dirty counter from the statistic repository and
 * adding it to the event argument. This happens once per target company, or once with a null
 * company when no targets are given.
 */
namespace LANBEREL.Talrefen.Module.EventHandling
{
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Talrefen.LogicLayer.Enums;
    using LANBEREL.Talrefen.LogicLayer.ReportingStatistic;
    using LANBEREL.Utility.Prism;

    internal class GetReportingCountEventHandler : ThreadSafetyEventHandler<GetReportingCountEventArg>
    {
        private ITalrefenReportingStatisticRepository _reportingStatistic;

        public GetReportingCountEventHandler(ITalrefenReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        protected override void ThreadSafetyHandle(GetReportingCountEventArg parameter)
        {
            if (parameter.TargetCompanies != null)
            {
                // An empty collection adds nothing, whereas a null collection falls through to the
                // single call below.
                foreach (var company in parameter.TargetCompanies) 
                {
                    FillInfoForCompany(company, parameter);
                }
            }
            else
            {
                FillInfoForCompany(null, parameter);
            }
        }

        private void FillInfoForCompany(ICompany company, GetReportingCountEventArg parameter)
        {
            long dirty = _reportingStatistic.GetCounter(company, CounterType.Dirty);
            parameter.AddDirty(dirty);

            // The dirty count also goes into the total, so a company with 5 dirty items passes 5
            // to both AddDirty and AddTotal.
            parameter.AddTotal(dirty);
        }
    }
}
