/*
 * Answers a reporting-count request by adding, for each target company, its dirty and unloaded
 * document counters and their sum to the event argument.
 */
using LANBEREL.Fsrar.LogicLayer.Enums;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsrar.Module.EventHandling
{
    class GetReportingCountEventHandler : ThreadSafetyEventHandler<GetReportingCountEventArg>
    {
        IFsrarReportingStatisticRepository _reportingStatistic;
        public GetReportingCountEventHandler(IFsrarReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }
        
        protected override void ThreadSafetyHandle(GetReportingCountEventArg parameter)
        {
            // With a target list, the counters are added once per listed company; an empty list
            // adds nothing.
            if (parameter.TargetCompanies != null)
            {
                foreach (var ic in parameter.TargetCompanies)
                {
                    FillInfoForCompany(ic, parameter);
                }
            }
            else
            {
                // With no target list, a single call passes a null company, and GetCounter decides
                // what that means.
                FillInfoForCompany(null, parameter);
            }
        }

        private void FillInfoForCompany(ICompany company, GetReportingCountEventArg parameter)
        {
            var dirty = _reportingStatistic.GetCounter(company, CounterType.Dirty);
            var processing = _reportingStatistic.GetCounter(company, CounterType.Unloaded);
            parameter.AddDirty(dirty);
            parameter.AddProcessing(processing);
            // Unloaded counts are reported as processing; for example, 3 dirty and 2 unloaded add
            // 3, 2 and a total of 5.
            var total = dirty + processing;
            parameter.AddTotal(total);
        }
    }

    
}
