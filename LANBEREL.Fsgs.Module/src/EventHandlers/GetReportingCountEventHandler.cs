using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Fsgs.Module.EventHandlers
{

    /// <summary>
    /// Adds this module's report counters into a shared argument, so other modules' handlers may
    /// contribute to the same totals.
    /// </summary>
    internal class GetReportingCountEventHandler : ThreadSafetyEventHandler<GetReportingCountEventArg>
    {
        protected IFsgsReportingStatisticRepository _reportingStatistic;

        public GetReportingCountEventHandler(IFsgsReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        #region Overrides of ThreadSafetyEventHandler<GetReportingCountEventArg>

        /// <summary>
        /// A null TargetCompanies means counts are taken once with a null company rather than per
        /// company.
        /// </summary>
        protected override void ThreadSafetyHandle(GetReportingCountEventArg parameter)
        {
            if (parameter.TargetCompanies != null)
            {
                foreach (ICompany c in parameter.TargetCompanies)
                {
                    FillInfoForCompany(c, parameter);
                }
            }
            else
            {
                FillInfoForCompany(null, parameter);
            }
        }

        #endregion

        /// <summary>
        /// Each counter is added, never assigned, so totals accumulate across companies and across
        /// handlers.
        /// </summary>
        private void FillInfoForCompany(ICompany company, GetReportingCountEventArg parameter)
        {
            long accepted = _reportingStatistic.GetCounter(company, CounterType.Accepted);
            long notViewed1 = _reportingStatistic.GetCounter(company, CounterType.InComingLetters);
            long notViewed2 = _reportingStatistic.GetCounter(company, CounterType.InComingMalings);
            long dirty = _reportingStatistic.GetCounter(company, CounterType.Dirty);
            long error = _reportingStatistic.GetCounter(company, CounterType.Error);
            long processing1 = _reportingStatistic.GetCounter(company, CounterType.Processing);
            long rejected1 = _reportingStatistic.GetCounter(company, CounterType.Rejected);
            long notViewed3 = _reportingStatistic.GetCounter(company, CounterType.OutInfoRequest);
            long processing2 = _reportingStatistic.GetCounter(company, CounterType.ProcessingOutgoingLetters);
            long rejected2 = _reportingStatistic.GetCounter(company, CounterType.RejectedLetters);
            long notProcessed = _reportingStatistic.GetCounter(company, CounterType.NotProcessed);
            parameter.AddAccepted(accepted);
            parameter.AddComingLetters(notViewed1);
            parameter.AddComingMaling(notViewed2);
            parameter.AddDirty(dirty);
            parameter.AddError(error);
            parameter.AddNotProcessed(notProcessed);
            parameter.AddProcessing(processing1 + processing2);
            parameter.AddRejected(rejected1 + rejected2);
            // Not-viewed sums accepted, first-stage rejected, both incoming kinds and
            // processing-accepted; processing-rejected is left out. Example: 2+1+3+0+4 gives 10.
            long notViewed = accepted + rejected1 + notViewed1 + notViewed2 + notViewed3;
            parameter.AddNotViewed(notViewed);
            // Total adds only first-stage processing to not-viewed, errors, dirty and
            // not-processed; processing-processing and processing-rejected are not counted here.
            long total = notViewed + error + dirty + processing1 + notProcessed;
            parameter.AddTotal(total);
        }
    }
}
