using System;
using System.Collections.Generic;
using LANBEREL.Repository.ReportingShedule;

namespace LANBEREL.Tax.FormInfrastructure.ReportingPeriod
{
    /// <summary>
    /// Графики представления налоговой отчетности
    /// </summary>
    public interface ITaxReportingPeriodSheduleRepository : IReportingPeriodSheduleRepository
    {
        /// <summary>
        /// Dates on which the reporting for the period of the given year is filed (the first day of
        /// each month of its schedule); empty when the period has no schedule.
        /// </summary>
        IEnumerable<DateTime> GetDatesValidityFor(string periodCode, int year);
    }
}
