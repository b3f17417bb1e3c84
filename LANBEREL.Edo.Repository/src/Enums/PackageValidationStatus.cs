/*
 * Two-state package validation outcome: Correct is 0 and Error is 1.
 */
namespace LANBEREL.Edo.Repository.Enums
{
    public enum PackageValidationStatus
    {
        Correct,
        Error
    }
}
