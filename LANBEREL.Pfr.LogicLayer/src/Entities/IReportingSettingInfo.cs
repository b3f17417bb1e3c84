/*
 * Reporting setting entry with a read-only type and name and a settable active flag.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities
{
    public interface IReportingSettingInfo
    {
        string ReportType { get; }
        string Name { get; }
        bool IsActive { get; set; }
    }
}
