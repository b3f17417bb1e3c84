/*
 * A reporting period given by its ReportPeriodType and a text description.
 */
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.LogicLayer.ReportingPeriod
{
    public interface IFsgsReportingPeriod
    {
        ReportPeriodType PeriodType { get; }

        string Description { get; }
    }
}
