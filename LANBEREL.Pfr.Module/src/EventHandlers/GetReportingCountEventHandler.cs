/*
 * Collects PFR reporting counters for each target company, or once with a null company when no
 * target list is given, and passes them to the event argument. ThreadSafetyHandle only picks the
 * companies. FillCountersForCompany reads twelve counters from the statistics repository, merges
 * some of them and derives two sums. Each company's figures go through the argument's Add methods
 * in turn, so the argument receives one set of figures per company. An empty, non-null list adds
 * nothing at all.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    using LANBEREL.Pfr.LogicLayer.Enums;
    using LANBEREL.Infrastructure.DAL.Entities;

    /// <summary>
    /// Обработчик события запроса информации об отправленных данных ПФР при подключенного модуля
    /// </summary>
    internal class GetReportingCountEventHandler : ThreadSafetyEventHandler<GetReportingCountEventArg>
    {
        /// <summary>
        /// Статистика сдач отчетности
        /// </summary>
        protected IPfrReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Инициализирует новый класс
        /// <see cref="GetReportingCountEventHandler"/>
        /// </summary>
        public GetReportingCountEventHandler(IPfrReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        #region Overrides of EventHandler<GetReportingCountEventArg>

        /// <summary>
        /// Вызывает обработку события в безопасном потоке.
        /// </summary>
        /// <param name="parameter">Параметр события</param>
        protected override void ThreadSafetyHandle(GetReportingCountEventArg parameter)
        {
            // Null and empty lists behave differently here: null reads the counters once with a
            // null company, while an empty list skips the loop and adds nothing.
            if (parameter.TargetCompanies != null)
            {
                foreach (ICompany c in parameter.TargetCompanies)
                {
                    FillCountersForCompany(c, parameter);
                }
            }
            else
            {
                FillCountersForCompany(null, parameter);
            }
        }

        #endregion

        /// <summary>
        /// Заполняет счетчики для определенной компании
        /// </summary>
        /// <param name="company">Компания</param>
        /// <param name="parameter">Параметр события</param>
        private void FillCountersForCompany(ICompany company, GetReportingCountEventArg parameter)
        {
            // All twelve counters are read before any value is passed on, because several reported
            // figures are built from more than one counter.
            long accepted = _reportingStatistic.GetCounter(company, CounterType.Accepted);
            long comingLetters = _reportingStatistic.GetCounter(company, CounterType.InComingLetters);
            long comingMailing = _reportingStatistic.GetCounter(company, CounterType.InComingMalings);
            long dirty = _reportingStatistic.GetCounter(company, CounterType.Dirty);
            long error = _reportingStatistic.GetCounter(company, CounterType.Error);
            long rejected = _reportingStatistic.GetCounter(company, CounterType.Rejected);
            long returned = _reportingStatistic.GetCounter(company, CounterType.Returned);
            long processed = _reportingStatistic.GetCounter(company, CounterType.Processed);
            long queue = _reportingStatistic.GetCounter(company, CounterType.Queue);
            long sending = _reportingStatistic.GetCounter(company, CounterType.Sending);
            long mailRejected = _reportingStatistic.GetCounter(company, CounterType.MailRejected);
            long notProcessed = _reportingStatistic.GetCounter(company, CounterType.NotProcessed);
            parameter.AddAccepted(accepted);
            parameter.AddComingLetters(comingLetters);
            parameter.AddComingMaling(comingMailing);
            parameter.AddDirty(dirty);
            parameter.AddError(error);
            // Processing is sending plus queue, and rejected is rejected plus mail-rejected; for
            // example sending 2 and queue 3 give a processing figure of 5.
            parameter.AddProcessing(sending + queue);
            parameter.AddRejected(rejected + mailRejected);
            parameter.AddNotProcessed(notProcessed);
            // Not-viewed sums accepted, both incoming kinds, processed, rejected and returned, but
            // leaves out mail-rejected and queue; for example 1 + 2 + 0 + 4 + 1 + 0 gives 8.
            long notViewed = accepted + comingLetters + comingMailing + processed + rejected + returned;
            parameter.AddNotViewed(notViewed);
            // Total adds error, dirty, sending and not-processed to not-viewed, so queue and
            // mail-rejected never reach it; for example 8 + 1 + 0 + 2 + 3 gives 14.
            long total = notViewed + error + dirty + sending + notProcessed;
            parameter.AddTotal(total);
        }
    }
}
