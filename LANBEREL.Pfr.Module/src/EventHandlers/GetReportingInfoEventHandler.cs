using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события запроса информации об отправленных данных УПФР
    /// </summary>
    internal class GetReportingInfoEventHandler : ThreadSafetyEventHandler<GetReportingInfoEventArg>
    {
        /// <summary>
        /// Статистика сдач отчетности
        /// </summary>
        protected IPfrReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Инициализирует новый класс
        /// <see cref="GetReportingInfoEventHandler"/>
        /// </summary>
        public GetReportingInfoEventHandler(IPfrReportingStatisticRepository reportingStatistic)
        {
            _reportingStatistic = reportingStatistic;
        }

        #region Overrides of EventHandler<GetReportingInfoEventArg>

        /// <summary>
        /// Вызывает обработку в потоко-безопасном режиме.
        /// </summary>
        /// <param name="parameter">Параметр, необходимый для обработки.</param>
        protected override void ThreadSafetyHandle(GetReportingInfoEventArg parameter)
        {
            // Null target companies means a single query with a null company; an empty list adds
            // nothing.
            if (parameter.TargetCompanies != null)
            {
                foreach (var c in parameter.TargetCompanies)
                {
                    // Infos are appended per company, so several companies give several AddInfo
                    // calls on one argument.
                    parameter.AddInfo(_reportingStatistic.GetIncomingTransactionInfos(c));
                }
            }
            else
            {
                parameter.AddInfo(_reportingStatistic.GetIncomingTransactionInfos((null)));
            }
        }
        #endregion
    }
}
