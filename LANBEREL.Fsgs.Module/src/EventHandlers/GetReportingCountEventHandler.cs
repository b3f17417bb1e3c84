/*
 * Answers a request for FSGS reporting counters by reading them from the reporting-statistic
 * repository and feeding them, plus derived sums, into the event argument. When target companies
 * are given, FillInfoForCompany runs once per company, so the argument's Add methods are called
 * once for each. Without targets it runs once with a null company.
 */
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Fsgs.Module.EventHandlers
{

    internal class GetReportingCountEventHandler : ThreadSafetyEventHandler<GetReportingCountEventArg>
    {
        protected IFsgsReportingStatisticRepository _reportingStatistic;

        public GetReportingCountEventHandler(IFsgsReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        #region Overrides of ThreadSafetyEventHandler<GetReportingCountEventArg>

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
                // A null company is passed straight to GetCounter for every counter.
                FillInfoForCompany(null, parameter);
            }
        }

        #endregion

        /// <summary>
        /// Reads eleven counters and reports some as combined figures: processing includes outgoing
        /// letters in processing, and rejected includes rejected letters. NotViewed and total use
        /// the plain counters only. For example, accepted 2, rejected 1, incoming letters 3,
        /// mailings 0 and info requests 4 give notViewed 10; with error 1, dirty 0, processing 5
        /// and not processed 2, the total is 18.
        /// </summary>
        private void FillInfoForCompany(ICompany company, GetReportingCountEventArg parameter)
        {
            long accepted = _reportingStatistic.GetCounter(company, CounterType.Accepted);
            long incomingLetters = _reportingStatistic.GetCounter(company, CounterType.InComingLetters);
            long incomingMailings = _reportingStatistic.GetCounter(company, CounterType.InComingMalings);
            long dirty = _reportingStatistic.GetCounter(company, CounterType.Dirty);
            long error = _reportingStatistic.GetCounter(company, CounterType.Error);
            long processing = _reportingStatistic.GetCounter(company, CounterType.Processing);
            long rejected = _reportingStatistic.GetCounter(company, CounterType.Rejected);
            long outInfoRequests = _reportingStatistic.GetCounter(company, CounterType.OutInfoRequest);
            long processingOutgoingLetters = _reportingStatistic.GetCounter(company, CounterType.ProcessingOutgoingLetters);
            long rejectedLetters = _reportingStatistic.GetCounter(company, CounterType.RejectedLetters);
            long notProcessed = _reportingStatistic.GetCounter(company, CounterType.NotProcessed);
            parameter.AddAccepted(accepted);
            parameter.AddComingLetters(incomingLetters);
            parameter.AddComingMaling(incomingMailings);
            parameter.AddDirty(dirty);
            parameter.AddError(error);
            parameter.AddNotProcessed(notProcessed);
            parameter.AddProcessing(processing + processingOutgoingLetters);
            parameter.AddRejected(rejected + rejectedLetters);
            long notViewed = accepted + rejected + incomingLetters + incomingMailings + outInfoRequests;
            parameter.AddNotViewed(notViewed);
            long total = notViewed + error + dirty + processing + notProcessed;
            parameter.AddTotal(total);
        }
    }
}
