/*
 * Defines a callback-driven financial report lookup. BeginSearch takes inn, okpo, year and format,
 * then answers through either the result delegate or the error delegate. BeginDownloadResult
 * fetches a report whose content arrives as a Stream. The nullable DownloadIdentifier of a search
 * result must be unwrapped to a long before it is passed to BeginDownloadResult.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Services.DAL.Enums;

namespace LANBEREL.Services.LogicLayer.FinancialReporting {
    public delegate void FinReportSearchResultHandler(IFinReportSearchResult result);

    public delegate void FinReportSearchErrorHandler(Exception exception);

    public delegate void FinReportDownloadHandler(Stream downloadedContent);

    public enum SearchResultType {
        Success,
        Error
    }

    public interface IFinReportSearchResult {
        SearchResultType Type { get; }

        string ErrorDescription { get; }

        long? DownloadIdentifier { get; }
    }

    public interface IFinancialReportingSubsystem {
        void BeginSearch(string inn, string okpo, string year, ReportFormatType formatType, FinReportSearchResultHandler searchResultHandler, FinReportSearchErrorHandler errorHandler, X509Certificate2 clientCert);

        void StopAllSearch();

        void BeginDownloadResult(long downloadIdentifier, FinReportDownloadHandler downloadHandler, X509Certificate2 clientCert);

        void StopAllDownloads();
    }
}
