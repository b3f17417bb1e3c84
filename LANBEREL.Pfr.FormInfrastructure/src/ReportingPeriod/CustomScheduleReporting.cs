/*
 * Pairs a year with a list of custom periods; the constructor does not create the list, so
 * CustomPeriodList stays null until it is assigned.
 */
using System.Collections.Generic;

namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
    public class CustomScheduleReporting : ICustomScheduleReporting
    {
        public CustomScheduleReporting()
        {
        }
        #region ICustomScheduleReporting Members

        public int Year { get; set; }

        public List<CustomPeriod> CustomPeriodList { get; set; }

        #endregion
    }
}
