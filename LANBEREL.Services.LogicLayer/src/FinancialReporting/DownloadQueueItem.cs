/*
 * Immutable record of one pending financial-report download: the server-side identifier to fetch,
 * the certificate to authenticate with, and the handler that receives the downloaded stream.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Services.LogicLayer.FinancialReporting
{
    internal class DownloadQueueItem
    {
        public DownloadQueueItem(X509Certificate2 clientCert, FinReportDownloadHandler downloadHandler, Int64 itemId)
        {
            ClientCert = clientCert;
            DownloadHandler = downloadHandler;
            ItemId = itemId;
        }

        public X509Certificate2 ClientCert { get; }
        public FinReportDownloadHandler DownloadHandler { get; }
        public Int64 ItemId { get; }
    }
}
