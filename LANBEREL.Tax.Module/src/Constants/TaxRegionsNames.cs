/*
 * Extends the inherited region names with this module's region keys, each value prefixed with
 * "tax:".
 */
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Tax.Module.Constants
{
    /// <summary>
    /// Because static and const members are inherited by name, callers can reach both the base
    /// region names and these through TaxRegionsNames.
    /// </summary>
    public class TaxRegionsNames : RegionsNames
    {
        public const string TAX_EXCHANGE_DETAILS_REGION                       = "tax:ExchangeDetailsRegion";
        public const string TAX_DOCUMENT_CHECK_REGION                         = "tax:DocumentCheckRegion";
        public const string TAX_INCLUDE_DOCUMENT_CHECK_REGION                 = "tax:IncludeDocumentCheckRegion";
        public const string TAX_DOCUMENTS_FILTER_REGION                       = "tax:DocumentFilterRegion";
        public const string TAX_DIRTY_DOCUMENTS_FILTER_REGION                 = "tax:DirtyDocumentFilterRegion";
        /// <summary>
        /// The key is the value, not the constant's name: this one resolves to
        /// "tax:ProcessDocumentFilterRegion", so anything registering or navigating that region
        /// must use this string.
        /// </summary>
        public const string TAX_READYTOSEND_DOCUMENTS_FILTER_REGION           = "tax:ProcessDocumentFilterRegion";
        public const string TAX_DIRTY_CHECK_REGION                            = "tax:DirtyCheckRegion";
        public const string TAX_READY_TO_SEND_CHECK_REGION                    = "tax:ReadyToSendCheckRegion";
        public const string TAX_DOCUMENT_ATTACHMENTS_REGION                   = "tax:DocumentAttachmentsRegion";
        public const string TAX_DISTRIBUTION_ATTACHMENTS_REGION               = "tax:DistributionAttachmentsRegion";
        public const string TAX_LIST_CHECKS_REGION                            = "tax:ListChecksRegion";
    }
}
