/*
 * Supplies the tax-form store and resource names to the shared schedule repository and turns a
 * period's schedule into concrete dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.ReportingShedule;

namespace LANBEREL.Tax.FormInfrastructure.ReportingPeriod
{
    /// <summary>
    /// Репозиторий графиков представления налоговой отчетности
    /// </summary>
    public class TaxReportingPeriodSheduleRepository : ReportingPeriodSheduleRepository, ITaxReportingPeriodSheduleRepository
    {
        protected override string _storeName
        {
            get { return "LANBEREL.Tax.FormInfrastructure"; }
        }

        protected override string _datesXmlName
        {
            get { return "LANBEREL.Tax.FormInfrastructure.ReportingPeriod.ReportingSheduleDates.xml"; }
        }

        /// <summary>
        /// Returns the first day of each reporting month in the period's schedule, or an empty
        /// sequence when the code has no schedule. For year Y, month 4 marked IsForNextYear gives
        /// the first of month 4 in Y+1. A MonthNum outside 1 to 12 makes DateTime throw.
        /// </summary>
        public IEnumerable<DateTime> GetDatesValidityFor(string periodCode, int year)
        {
            var shedule = GetPeriodShedule(periodCode);
            if (shedule == null)
            {
                return Enumerable.Empty<DateTime>();
            }
            return shedule.ReportingMonths
                .Select(m => new DateTime(m.IsForNextYear ? year + 1 : year, m.MonthNum, 1))
                .ToList();
        }
    }
}
