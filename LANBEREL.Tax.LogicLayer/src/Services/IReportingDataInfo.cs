namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Аналитическая модель источника, представляемого партнерами.
    /// </summary>
    public interface IReportingDataInfo
    {
        /// <summary>
        /// Уникальный идентификатор источника.
        /// </summary>
        short SourceID { get; }
        
        /// <summary>
        /// Значение поля, из источника, который будет записываться в табличную часть отчетной формы.
        /// </summary>
        string Value { get; }

        /// <summary>
        /// Группирующий идентификатор <see cref="IReportingDataSearcher"/>.
        /// </summary>
        string GroupIdentifier { get; }
    }
}
