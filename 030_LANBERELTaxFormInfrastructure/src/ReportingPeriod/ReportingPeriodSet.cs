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
        private static readonly IReportingPeriod[] Periods =
        {
            new TaxReportingPeriod("21", "I квартал"),
            new TaxReportingPeriod("22", "II квартал"),
            new TaxReportingPeriod("23", "III квартал"),
            new TaxReportingPeriod("24", "IV квартал"),
            new TaxReportingPeriod("31", "полугодие"),
            new TaxReportingPeriod("33", "9 месяцев"),
            new TaxReportingPeriod("34", "год"),
            new TaxReportingPeriod("01", "январь"),
            new TaxReportingPeriod("02", "февраль"),
            new TaxReportingPeriod("03", "март"),
            new TaxReportingPeriod("04", "апрель"),
            new TaxReportingPeriod("05", "май"),
            new TaxReportingPeriod("06", "июнь"),
            new TaxReportingPeriod("07", "июль"),
            new TaxReportingPeriod("08", "август"),
            new TaxReportingPeriod("09", "сентябрь"),
            new TaxReportingPeriod("10", "октябрь"),
            new TaxReportingPeriod("11", "ноябрь"),
            new TaxReportingPeriod("12", "декабрь")
        };

        public IEnumerable<IReportingPeriod> AllPeriods
        {
            get { return Periods; }
        }

        public IEnumerable<IReportingPeriod> PeriodsByCondition(Predicate<IReportingPeriod> predicate)
        {
            return Periods.Where(p => predicate(p));
        }

        private sealed class TaxReportingPeriod : IReportingPeriod
        {
            public TaxReportingPeriod(string periodCode, string description)
            {
                PeriodCode = periodCode;
                Description = description;
            }

            public string PeriodCode { get; private set; }

            public string Description { get; private set; }

            public override string ToString()
            {
                return Description;
            }
        }
    }
}
