/*
 * Immutable pair of a delivery interval and an optional index; the one-argument constructor leaves
 * Index null, which ReportingPeriodInfoService uses for yearly periods.
 */
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public class DeliveryIntervalInfo
    {
        public DeliveryIntervalInfo(ReportingDeliveryInterval deliveryInterval) : this(deliveryInterval, null)
        {
        }

        public DeliveryIntervalInfo(ReportingDeliveryInterval deliveryInterval, int? value)
        {
            DeliveryInterval = deliveryInterval;
            Index = value;
        }

        /// <summary>
        /// Интервал сдачи
        /// </summary>
        public ReportingDeliveryInterval DeliveryInterval { get; private set; }
        /// <summary>
        /// Значение интервала
        /// </summary>
        public int? Index { get; private set; }
    }
}
