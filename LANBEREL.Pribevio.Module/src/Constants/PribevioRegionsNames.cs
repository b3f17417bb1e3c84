/*
 * Collects the string keys for this module's UI regions on a class derived from the shared
 * RegionsNames, so the inherited names and these are reached through one type. Because const
 * values are copied into the code that uses them, changing one here takes effect elsewhere only
 * after those users are rebuilt.
 */
namespace LANBEREL.Pribevio.Module.Constants
{
  /// <summary>
  /// Region names are prefixed with "pribevio:" so they cannot clash with the region names inherited
  /// from the common base.
  /// </summary>
  public class PribevioRegionsNames : LANBEREL.Infrastructure.Interface.RegionsNames
  {
    public const string PRIBEVIO_DIRTY_DOCUMENTS_FILTER_REGION = "pribevio:DirtyDocumentFilterRegion";
    public const string PRIBEVIO_EXCHANGES_FILTER_REGION = "pribevio:ExchangesFilterRegion";
    public const string PRIBEVIO_REPORTING_FILTER_REGION = "pribevio:ReportingFilterRegion";
    public const string PRIBEVIO_EXCHANGE_DETAILS_REGION = "pribevio:ExchangeDetailsRegion";
    public const string PRIBEVIO_DECLARATION_REGION = "pribevio:DeclarationRegion";

    public const string PRIBEVIO_REPORTING_LIST_FILTER_REGION = "pribevio:ReportingListFilterRegion";
    public const string PRIBEVIO_REPORT_DETAILS_REGION = "pribevio:ReportDetailsRegion";
    public const string PRIBEVIO_DISABILITY_SHEET_DETAILS_REGION = "pribevio:DisabilitySheetDetailsRegion";
    public const string PRIBEVIO_DOCUMENT_CHECK_REGION = "pribevio:DocumentCheckRegion";
    public const string PRIBEVIO_LIST_CHECKS_REGION = "pribevio:ListChecksRegion";
    public const string PRIBEVIO_DIRTY_CHECK_REGION = "pribevio:DirtyCheckRegion";
    /// <summary>
    /// Unlike the shorter values around it, this one repeats the module word inside the name after
    /// the prefix, so it must be used exactly as written.
    /// </summary>
    public const string PRIBEVIO_INFO_REQUEST_PARAMS_REGION = "pribevio:PribevioInfoRequestParamsRegion";
    public const string PRIBEVIO_ELN_CHECK_REGION = "pribevio:ElnCheckRegion";
  }
}
