namespace LANBEREL.Pribevio.LogicLayer.Entities
{
    /// <summary>
    /// Информация о типе отчетности
    /// </summary>
    public interface IReportingSettingInfo
    {
        /// <summary>
        /// Тип отчетности
        /// </summary>
        string ReportType { get; }

        /// <summary>
        /// Краткое имя типа отчетности, для отображения в UI
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Используется ли отчетность
        /// </summary>
        bool IsActive { get; set; }
    }
}
