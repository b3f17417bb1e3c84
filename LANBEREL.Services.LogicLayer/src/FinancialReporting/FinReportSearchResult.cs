/*
 * Immutable outcome of a financial-report search, built through two factories: Success carries a
 * download identifier and an empty error description, Error carries a description and a null
 * identifier.
 */
using System;

namespace LANBEREL.Services.LogicLayer.FinancialReporting
{
    public class FinReportSearchResult : IFinReportSearchResult
    {
        public static IFinReportSearchResult Success(Int64 downloadIdentifier)
        {
            return new FinReportSearchResult(SearchResultType.Success, String.Empty, downloadIdentifier);
        }

        public static IFinReportSearchResult Error(String errDescription)
        {
            return new FinReportSearchResult(SearchResultType.Error, errDescription, null);
        }

        private FinReportSearchResult()
        {
        }

        /// <summary>
        /// Type tells which of ErrorDescription or DownloadIdentifier is meaningful, so callers
        /// should check it before reading the nullable identifier's value.
        /// </summary>
        private FinReportSearchResult(SearchResultType type, String errDescription, Int64? downloadIdentifier)
        {
            Type = type;
            ErrorDescription = errDescription;
            DownloadIdentifier = downloadIdentifier;
        }

        public SearchResultType Type { get; private set; }
        public String ErrorDescription { get; private set; }
        public Int64? DownloadIdentifier { get; private set; }
    }
}
