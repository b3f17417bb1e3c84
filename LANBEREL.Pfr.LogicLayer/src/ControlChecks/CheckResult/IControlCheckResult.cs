/*
 * One control check's result: check description, status and result description.
 */
namespace LANBEREL.Pfr.LogicLayer.ControlChecks.CheckResult
{
    public interface IControlCheckResult
    {
        string CheckDescription { get; }
        ControlCheckStatus CheckStatus { get; }
        string CheckResultDescription { get; }
    }
}
