using LANBEREL.CameralCheckModel.Enums;

namespace LANBEREL.CameralCheckModel.Entities
{
    /// <summary>
    /// Result of one control ratio of a declaration.
    /// </summary>
    public interface ICameralCheckResult
    {
        /// <summary>
        /// Number of the ratio, e.g. "1.2".
        /// </summary>
        string CheckNumber { get; }

        ControlCheckStatus CheckStatus { get; }

        string ResultDescription { get; }
    }
}
