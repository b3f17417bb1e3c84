/*
 * Holds one fixed array of period codes and names that every instance shares. AllPeriods hands out
 * the whole array, and PeriodsByCondition filters it with the caller's predicate. Both keep the
 * array's order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository;

namespace LANBEREL.Tax.FormInfrastructure.ReportingPeriod
{
    /// <summary>
    /// The codes of tax (reporting) periods that declarations carry in their period attribute:
    /// quarters and their running totals first, then the months.
    /// </summary>
    public sealed class ReportingPeriodSet : IReportingPeriodSet
    {
        /// <summary>
        /// There are 19 entries: quarters 21 to 24, then 31, 33 and 34, then months 01 to 12.
        /// Callers see periods in exactly this order.
        /// </summary>
        private static readonly IReportingPeriod[] Periods =
        {
            new LANBEREL.Repository.ReportingPeriod("21", "I квартал"),
            new LANBEREL.Repository.ReportingPeriod("22", "II квартал"),
            new LANBEREL.Repository.ReportingPeriod("23", "III квартал"),
            new LANBEREL.Repository.ReportingPeriod("24", "IV квартал"),
            new LANBEREL.Repository.ReportingPeriod("31", "полугодие"),
            new LANBEREL.Repository.ReportingPeriod("33", "9 месяцев"),
            new LANBEREL.Repository.ReportingPeriod("34", "год"),
            new LANBEREL.Repository.ReportingPeriod("01", "январь"),
            new LANBEREL.Repository.ReportingPeriod("02", "февраль"),
            new LANBEREL.Repository.ReportingPeriod("03", "март"),
            new LANBEREL.Repository.ReportingPeriod("04", "апрель"),
            new LANBEREL.Repository.ReportingPeriod("05", "май"),
            new LANBEREL.Repository.ReportingPeriod("06", "июнь"),
            new LANBEREL.Repository.ReportingPeriod("07", "июль"),
            new LANBEREL.Repository.ReportingPeriod("08", "август"),
            new LANBEREL.Repository.ReportingPeriod("09", "сентябрь"),
            new LANBEREL.Repository.ReportingPeriod("10", "октябрь"),
            new LANBEREL.Repository.ReportingPeriod("11", "ноябрь"),
            new LANBEREL.Repository.ReportingPeriod("12", "декабрь")
        };

        public IEnumerable<IReportingPeriod> AllPeriods
        {
            // The array itself is returned, so every call yields the same 19 entries in the same
            // order.
            get { return Periods; }
        }

        public IEnumerable<IReportingPeriod> PeriodsByCondition(Predicate<IReportingPeriod> predicate)
        {
            // Where is lazy, so the predicate runs only on enumeration, again for each
            // enumeration. A null predicate fails only then. A predicate that matches nothing
            // gives an empty sequence, not null.
            return Periods.Where(p => predicate(p));
        }
    }
}
