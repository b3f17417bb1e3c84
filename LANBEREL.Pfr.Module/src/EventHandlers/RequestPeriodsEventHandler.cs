using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события RequestPeriodsEvent
    /// </summary>
    internal class RequestPeriodsEventHandler : IPracticesEventHandler<RequestPeriodsEventArg>
    {
        /// <summary>
        /// Создает новый класс RequestPeriodsEventHandler
        /// </summary>
        public RequestPeriodsEventHandler(IReportingPeriodSet periodSet)
        {
            _periodSet = periodSet;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter">Параметр события</param>
        public void Handle(RequestPeriodsEventArg parameter)
        {
            // Every known period is returned regardless of the request's contents.
            parameter.Add(_periodSet.AllPeriods);
        }
        private IReportingPeriodSet _periodSet;
    }
}
