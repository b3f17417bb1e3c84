/*
 * Collects message counters for the report screen from the statistic repository and writes them
 * into the event argument. ThreadSafetyHandle runs FillCountersForCompany once per company in
 * TargetCompanies, or once with a null company when no list is given. Every value goes through the
 * argument's Add methods, so several companies feed the same argument. Some figures are sums of
 * counters, and two derived values, the not-viewed count and the total, are built from the rest.
 */
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    class GetReportingCountEventHandler : ThreadSafetyEventHandler<GetReportingCountEventArg>
    {
        protected ITaxReportingStatisticRepository _reportingStatistic;

        public GetReportingCountEventHandler(ITaxReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        protected override void ThreadSafetyHandle(GetReportingCountEventArg parameter)
        {
            if (parameter.TargetCompanies != null)
            {
                foreach (var company in parameter.TargetCompanies)
                {
                    FillCountersForCompany(company, parameter);
                }
            }
            else
            {
                // With no target list, a null company is passed to every GetCounter call.
                FillCountersForCompany(null, parameter);
            }
        }

        /// <summary>
        /// Заполнание счетчиков для компании
        /// </summary>
        private void FillCountersForCompany(ICompany company, GetReportingCountEventArg parameter)
        {
            long accepted = _reportingStatistic.GetCounter(company, null, CounterType.AcceptedLetters);
            long comingLetters = _reportingStatistic.GetCounter(company, null, CounterType.DeliveryLetters);
            long comingMaling = _reportingStatistic.GetCounter(company, null, CounterType.PostcardsConfirmDelivery);
            long dirty = _reportingStatistic.GetCounter(company, null, CounterType.Dirty);
            long error = _reportingStatistic.GetCounter(company, null, CounterType.ErrorMessagesCount);
            long processed = _reportingStatistic.GetCounter(company, null, CounterType.Processed);
            long rejected = _reportingStatistic.GetCounter(company, null, CounterType.Refused);
            long requirements = _reportingStatistic.GetCounter(company, null, CounterType.NotifyRequirements);
            long complaints = _reportingStatistic.GetCounter(company, null, CounterType.NotifyComplaints);
            long specificationRequared = _reportingStatistic.GetCounter(company, null, CounterType.SpecificationRequired);
            long receipts = _reportingStatistic.GetCounter(company, null, CounterType.Receipts);
            long notifications = _reportingStatistic.GetCounter(company, null, CounterType.Notifications);
            long answers = _reportingStatistic.GetCounter(company, null, CounterType.Answers);
            long notProcessed = _reportingStatistic.GetCounter(company, null, CounterType.UnprocessedMessagesCount);

            parameter.AddAccepted(accepted);
            parameter.AddComingLetters(comingLetters);
            parameter.AddComingMaling(comingMaling);
            parameter.AddDirty(dirty);
            parameter.AddError(error);
            // The processing figure combines two counters, Processed and Sent, but only Processed
            // goes into the total below.
            parameter.AddProcessing(processed + _reportingStatistic.GetCounter(company, null, CounterType.Sent));

            // The rejected figure also counts SendingRefused. The not-viewed sum below uses only
            // Refused: with Refused 1 and SendingRefused 3, AddRejected gets 4 while notViewed
            // gains 1.
            parameter.AddRejected(rejected + _reportingStatistic.GetCounter(company, null, CounterType.SendingRefused));
            parameter.AddRequirements(requirements);
            parameter.AddComplaints(complaints);
            parameter.AddSpecificationRequared(specificationRequared);
            parameter.AddNotProcessed(notProcessed);
            parameter.AddWaitingComplaintAnswersCount(_reportingStatistic.GetCounter(company, null, CounterType.RequirementForAdditionalReceipient));

            // Receipts, Notifications and Answers are not passed on by themselves and only show up
            // here. For example, accepted 2, receipts 1 and all others 0 give notViewed 3.
            long notViewed = accepted + comingLetters + comingMaling + receipts + notifications + rejected + requirements + complaints + specificationRequared + answers;
            parameter.AddNotViewed(notViewed);

            // The total is notViewed plus the dirty, error, processed and Packing counters.
            // Continuing the example with dirty 1 and Packing 2, the total is 6.
            long result = notViewed + dirty + error + processed + _reportingStatistic.GetCounter(company, null, CounterType.Packing);
            parameter.AddTotal(result);
        }
    }
}
