using System.Collections.Generic;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
    /// <summary>
    /// Вид ПФ не имеет данных имеет список произвольных отчетных периодов
    /// </summary>
    public interface IPfrCustomScheduleReporting : IPfrReportingInfo
    {
        /// <summary>
        /// Произвольные отчетных периодов
        /// </summary>
        List<CustomScheduleReporting> CustomScheduleReportingList { get; }
    }
}
