/*
 * Presents one cameral check result as three display strings and keeps the wrapped result
 * reachable through AdaptedItem.
 */
using LANBEREL.CameralCheckModel.Entities;

namespace LANBEREL.Tax.Module.Views.DocumentChecksViewUtility
{
    public interface ICameralCheckResultAdapter
    {
        string CheckDescription { get; }
        string CheckStatus { get; }
        string CheckResultDescription { get; }
        ICameralCheckResult AdaptedItem { get; }
    }
}
