/*
 * Outcome of a control check; FriendlyName links display names to the Pfr Text resources.
 */
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.LogicLayer.ControlChecks.CheckResult
{
    [FriendlyName(typeof(Text))]
    public enum ControlCheckStatus
    {
        Success,
        Error,
        NotExecute,
        Warning
    }
}
