/*
 * Selects between the general and inner reporting period modes, numbered 0 and 1.
 */
namespace LANBEREL.Fsgs.LogicLayer.Enums
{
    public enum ReportingPeriodMode
    {
        General = 0,
        Inner = 1,
    }
}
