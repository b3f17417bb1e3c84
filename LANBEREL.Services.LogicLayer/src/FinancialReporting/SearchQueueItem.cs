/*
 * Immutable record of one server-side search being polled: the identifier returned by
 * StartSearchQuery, the certificate used for each status request, and the handlers for the result
 * and for exceptions.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Services.LogicLayer.FinancialReporting
{
    internal class SearchQueueItem
    {
        public SearchQueueItem(Int64 itemIdentifier, FinReportSearchResultHandler searchResultHandler, FinReportSearchErrorHandler errorHandler, X509Certificate2 clientCert)
        {
            ItemIdentifier = itemIdentifier;
            SearchResultHandler = searchResultHandler;
            ErrorHandler = errorHandler;
            ClientCert = clientCert;
        }

        public Int64 ItemIdentifier { get; }
        public FinReportSearchResultHandler SearchResultHandler { get; }
        public FinReportSearchErrorHandler ErrorHandler { get; }
        public X509Certificate2 ClientCert { get; }
    }
}
