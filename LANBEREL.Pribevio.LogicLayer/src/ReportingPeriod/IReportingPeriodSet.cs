namespace LANBEREL.Pribevio.LogicLayer.ReportingPeriod
{
    using System.Collections.Generic;

    using LANBEREL.Repository;

    /// <summary>
    /// Интерфейс объекта для получения периодов отчетности для ФСС
    /// </summary>
    public interface IReportingPeriodSet
    {
        /// <summary>
        /// Все отчетные периоды ФСС
        /// </summary>
        IEnumerable<IPribevioReportingPeriod> AllPribevioPeriods { get; }

        /// <summary>
        /// Все периоды
        /// </summary>
        IEnumerable<IReportingPeriod> AllPeriods { get; }

        /// <summary>
        /// Периоды по заданному условию
        /// </summary>
        /// <param name="predicate">Условие</param>
        /// <returns>Выборка периодов</returns>
        IEnumerable<IPribevioReportingPeriod> PeriodsByCondition(System.Predicate<IPribevioReportingPeriod> predicate);
    }
}
