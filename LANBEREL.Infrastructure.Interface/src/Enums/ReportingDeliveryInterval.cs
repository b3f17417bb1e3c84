namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Интервал представления отчетности
    /// </summary>
    public enum ReportingDeliveryInterval : byte
    {
        /// <summary>
        /// Ежемесячно
        /// </summary>
        Month = 0,
        /// <summary>
        /// Ежеквартально
        /// </summary>
        Quarter = 1,
        /// <summary>
        /// Годовой
        /// </summary>
        Year = 2
    }
}
