/*
 * Report validation outcome, with default numbering and no XML names.
 */
namespace Draveno.Cyrovel.Velbevo.Reports.Validation.Reports
{
    public enum ReportValidationStatus
    {
        Valid,
        ValidWithWarnings,
        NotValid
    }
}
