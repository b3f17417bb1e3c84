namespace LANBEREL.Pribevio.LogicLayer.ReportingPeriod
{
    using LANBEREL.Pribevio.DAL.Enums;

    /// <summary>
    /// Интерфейс для отчетных периодов ФСС, чтобы отличить от других периодов
    /// </summary>
    public interface IPribevioReportingPeriod
    {
        /// <summary>
        /// Тип периода
        /// </summary>
        PribevioReportingPeriodType PeriodType { get; }

        /// <summary>
        /// Описание (текстовое представление) периода
        /// </summary>
        string Description { get; }
    }
}
