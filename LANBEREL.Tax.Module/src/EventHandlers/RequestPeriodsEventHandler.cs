/*
 * Answers a request for the reporting periods used by the tax system by adding every period from
 * the injected period set to the event argument, with no filtering.
 */
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Обработчик запроса списка отчетных периодов (расписаний), используемых налоговой системой
    /// </summary>
    class RequestPeriodsEventHandler : IPracticesEventHandler<LANBEREL.Infrastructure.Interface.Events.RequestPeriodsEventArg>
    {
        private LANBEREL.Tax.FormInfrastructure.ReportingPeriod.IReportingPeriodSet _periodSet;

        /// <summary>
        /// Конструктор
        /// </summary>
        public RequestPeriodsEventHandler(LANBEREL.Tax.FormInfrastructure.ReportingPeriod.IReportingPeriodSet periodSet)
        {
            _periodSet = periodSet;
        }

        /// <summary>
        /// Обработка
        /// </summary>
        public void Handle(LANBEREL.Infrastructure.Interface.Events.RequestPeriodsEventArg parameter)
        {
            // AllPeriods is added as a whole, whatever the request asks for.
            parameter.Add(_periodSet.AllPeriods);
        }
    }
}
