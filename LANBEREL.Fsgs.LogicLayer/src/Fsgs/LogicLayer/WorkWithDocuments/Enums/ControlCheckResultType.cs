/*
 * The outcome of running a control check, covering success, errors, warnings, parse failures, an
 * unknown result and a missing previous report.
 */
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    [FriendlyName(typeof(Text))]
    public enum ControlCheckResultType
    {
        Success,
        Error,
        Unknown,
        ParsingError,
        NoPreviousReport,
        Warning
    }
}
