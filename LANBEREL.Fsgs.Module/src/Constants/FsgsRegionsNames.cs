/*
 * Region name constants for the fsgs module, each prefixed "fsgs:", added alongside those
 * inherited from RegionsNames.
 */
using System;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Fsgs.Module.Constants
{
    public class FsgsRegionsNames : RegionsNames
    {
        public const String FSGS_DIRTY_DOCUMENTS_FILTER_REGION = "fsgs:DirtyDocumentFilterRegion";

        public const String FSGS_EXCHANGES_FILTER_REGION = "fsgs:ExchangesFilterRegion";

        public const String FSGS_REPORTING_FILTER_REGION = "fsgs:ReportingFilterRegion";

        public const String FSGS_DECLARATION_REGION = "fsgs:FsgsDeclarationRegion";

        public const String FSGS_EXCHANGE_DETAILS_REGION = "fsgs:ExchangeDetailsRegion";

        public const String FSGS_REPORTING_LIST_FILTER_REGION = "fsgs:ReportingListFilterRegion";

        public const String FSGS_REPORT_DETAILS_REGION = "fsgs:ReportDetailsRegion";

        public const String FSGS_DOCUMENT_CHECK_REGION = "fsgs:DocumentCheckRegion";

        public const String FSGS_REPORTS_LIST_CHECK_REGION = "fsgs:ReportsListCheckRegion";

        /// <summary>
        /// This value names a check region for the dirty list, which is separate from
        /// FSGS_DIRTY_DOCUMENTS_FILTER_REGION above, so the two keys are not interchangeable.
        /// </summary>
        public const String FSGS_DIRTY_LIST_CHECK_REGION = "fsgs:DirtyListCheckRegion";
    }
}
