namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Класс представляющий запись из таблицы reportingData
    /// </summary>
    internal sealed class ReportingDataInfo : IReportingDataInfo
    {
        /// <summary>
        /// Immutable after construction: all three values are set once here and have only private
        /// setters.
        /// </summary>
        public ReportingDataInfo(short sourceID, string value, string groupIdentifier)
        {
            SourceID = sourceID;
            Value = value;
            GroupIdentifier = groupIdentifier;
        }

        /// <summary>
        /// Возвращает идентификатор источника из БД
        /// </summary>
        public short SourceID { get; private set; }

        /// <summary>
        /// Возвращает значение ресурса
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Возвращает идентификатор группы
        /// </summary>
        public string GroupIdentifier { get; private set; }
    }
}
