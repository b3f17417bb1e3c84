using System;
using System.Collections.Generic;
using LANBEREL.Repository;

namespace LANBEREL.Tax.FormInfrastructure.ReportingPeriod
{
    /// <summary>
    /// Набор налоговых (отчетных) периодов
    /// </summary>
    public interface IReportingPeriodSet
    {
        /// <summary>
        /// Все периоды набора
        /// </summary>
        IEnumerable<IReportingPeriod> AllPeriods { get; }

        /// <summary>
        /// Периоды, удовлетворяющие условию
        /// </summary>
        IEnumerable<IReportingPeriod> PeriodsByCondition(Predicate<IReportingPeriod> predicate);
    }
}
