/*
 * Drives a remote financial-reporting SOAP service by polling. BeginSearch starts a server query
 * and queues its identifier; a timer callback checks one queued search per tick, reporting success
 * or failure to the caller's handlers or re-queuing it while pending. The download identifier from
 * a successful search goes to BeginDownloadResult, whose queue a second timer drains by fetching
 * the file in chunks into a temporary stream. Each remote call uses a fresh client configured with
 * the item's certificate, server URL and optional proxy. Queues are locked on themselves, while a
 * separate lock per queue keeps its timer callbacks from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Services;
using LANBEREL.FinancialReportingServiceProxy.FinancialReportingService;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Services.LogicLayer.FinancialReporting
{
    public class FinancialReportingSubsystem : IFinancialReportingSubsystem
    {
        /// <summary>
        /// Creates a new service client for every remote call; each client is disposed right after
        /// use.
        /// </summary>
        private Func<FinancialReportingService> _serviceInstanceAccessor;
        /// <summary>
        /// Applies the certificate, URL and proxy to a client before its first call; defaults to
        /// ConfigureService.
        /// </summary>
        private Action<FinancialReportingService, X509Certificate2> _configureServiceMethod;

        private Queue<SearchQueueItem> _searchQueue;
        private readonly Timer _searchQueueProcessTimer;

        private Queue<DownloadQueueItem> _downloadQueue;
        private readonly Timer _downloadQueueProcessTimer;

        private IApplicationSettingsService _settings;
        private ILoggerFacade _logger;
        private readonly IApplicationDataState _appState;

        /// <summary>
        /// Held across a whole processing tick so overlapping timer callbacks handle one item at a
        /// time; separate from the queue locks, which guard only access to the queues.
        /// </summary>
        private object _searchProcessingLock = new object();
        private object _downloadProcessingLock = new object();
        
        public FinancialReportingSubsystem(
            IApplicationSettingsService settings,
            ILoggerFacade logger,
            IApplicationDataState appState,
            Func<FinancialReportingService> serviceInstanceAccessor,
            Action<FinancialReportingService, X509Certificate2> configureServiceMethod,
            Int32 searchWorkPeriodMiliseconds,
            Int32 downloadWorkPeriodMiliseconds)
            : this(settings, logger, appState, searchWorkPeriodMiliseconds, downloadWorkPeriodMiliseconds)
        {
            _serviceInstanceAccessor = serviceInstanceAccessor;
            // A null configureServiceMethod falls back to ConfigureService, but
            // serviceInstanceAccessor is taken exactly as given.
            _configureServiceMethod = configureServiceMethod ?? ConfigureService;
        }

        public FinancialReportingSubsystem(IApplicationSettingsService settings, ILoggerFacade logger, IApplicationDataState appState)
            : this(settings, logger, appState, 2000, 2000)
        {
            _serviceInstanceAccessor = () => new FinancialReportingService();
            _configureServiceMethod = ConfigureService;
        }

        public FinancialReportingSubsystem(IApplicationSettingsService settings, ILoggerFacade logger, IApplicationDataState appState, Int32 searchWorkPeriodMiliseconds, Int32 downloadWorkPeriodMiliseconds)
        {
            _settings = settings;
            _logger = logger;
            _appState = appState;

            _searchQueue = new Queue<SearchQueueItem>();
            // Both timers use a zero due time, so they start firing during construction, before
            // the chaining constructors assign the service accessor; the callbacks return before
            // using it while the queues are empty. The constructor without periods passes 2000 ms
            // for both.
            _searchQueueProcessTimer = new Timer(ProcessSearchQueue, null, TimeSpan.FromSeconds(0), TimeSpan.FromMilliseconds(searchWorkPeriodMiliseconds));

            _downloadQueue = new Queue<DownloadQueueItem>();
            _downloadQueueProcessTimer = new Timer(ProcessDownloadQueue, null, TimeSpan.FromSeconds(0), TimeSpan.FromMilliseconds(downloadWorkPeriodMiliseconds));
        }

        public void BeginSearch(
            String inn, 
            String okpo, 
            String year, 
            ReportFormatType formatType, 
            FinReportSearchResultHandler searchResultHandler, 
            FinReportSearchErrorHandler errorHandler, 
            X509Certificate2 clientCert)
        {
            // The queue lock is held across the remote StartSearchQuery call, so the search timer
            // callback waits on it until the server answers. A null certificate or unsupported
            // format throws to the caller and nothing is queued.
            lock (_searchQueue)
            {
                using (var client = _serviceInstanceAccessor.Invoke())
                {
                    _configureServiceMethod.Invoke(client, clientCert);

                    var searchItemIdentifier = client.StartSearchQuery(inn, okpo, year, ConvertFormatType(formatType));
                    var searchQueueItem = new SearchQueueItem(searchItemIdentifier, searchResultHandler, errorHandler, clientCert);
                    _searchQueue.Enqueue(searchQueueItem);
                }
            }
        }

        public void StopAllSearch()
        {
            lock (_searchQueue)
            {
                // Only items waiting in the queue are dropped; an item already taken by a running
                // callback may still reach its handlers or be re-queued afterwards.
                _searchQueue.Clear();
            }
        }

        public void BeginDownloadResult(Int64 downloadIdentifier, FinReportDownloadHandler downloadHandler, X509Certificate2 clientCert)
        {
            lock (_downloadQueue)
            {
                // No server call happens here; the download starts on a later timer tick.
                var item = new DownloadQueueItem(clientCert, downloadHandler, downloadIdentifier);
                _downloadQueue.Enqueue(item);
            }
        }

        public void StopAllDownloads()
        {
            lock (_downloadQueue)
            {
                _downloadQueue.Clear();
            }
        }

        /// <summary>
        /// Throws when clientCert is null, before the client is changed: BeginSearch passes this to
        /// its caller, search polling hands it to the item's ErrorHandler, and download processing
        /// logs it.
        /// </summary>
        private void ConfigureService(FinancialReportingService service, X509Certificate2 clientCert)
        {
            if (clientCert == null)
            {
                throw new ArgumentNullException("clientCert", "В компаниях нет подходящего сертификата  для обращения к сервису");
            }

            service.ClientCertificates.Add(clientCert);

            var serverName = _settings.GetSetting<String>("inf:ContractorsServerHost");
            var serverPort = _settings.GetSetting<String>("inf:ContractorsServerPort");
            var serviceDirectoryName = _settings.GetSetting<String>("inf:FinancialReportingServiceWebDir");
            // HTTPS URL built from the host, port and web-directory settings, read again on each
            // call so changed settings apply to the next request.
            service.Url = "https://{0}:{1}/{2}".SetParams(serverName, serverPort, serviceDirectoryName);

            // The setting is stored as an integer and cast to ProxyUsage; any value other than
            // UseCustom leaves the client's default proxy in place.
            ProxyUsage proxyUsage = (ProxyUsage)_settings.GetSetting<Int32>("inf:ProxyUsage");
            if (proxyUsage == ProxyUsage.UseCustom)
            {
                var serverHost = _settings.GetSetting<String>("inf:ProxyServerHost");
                var proxyPort = _settings.GetSetting<Int32>("inf:ProxyServerPort");
                var serverLogin = _settings.GetSetting<String>("inf:ProxyServerLogin");
                var serverPass = _settings.GetSetting<String>("inf:ProxyServerPass");
                var proxy = new WebProxy(serverHost, proxyPort);

                proxy.Credentials = new NetworkCredential(serverLogin, serverPass);
                service.Proxy = proxy;
            }
        }

        private void ProcessSearchQueue(Object state)
        {
            bool gotLock = false;
            try
            {
                // System.Threading.Timer fires on the thread pool even while a previous tick is
                // still running; a tick that cannot get the lock within one second skips its turn.
                Monitor.TryEnter(_searchProcessingLock, new TimeSpan(0, 0, 1), ref gotLock);
                if (gotLock)
                {
                    SearchQueueItem queueItem;
                    lock (_searchQueue)
                    {
                        // The early return still runs the finally block, releasing the processing
                        // lock.
                        if (_searchQueue.Count == 0)
                        {
                            return;
                        }
                        // One item per tick: with a 2000 ms period and three pending searches,
                        // each is polled about every 6 seconds, because pending ones go back to
                        // the tail.
                        queueItem = _searchQueue.Dequeue();
                    }
                    try
                    {
                        using (var client = _serviceInstanceAccessor.Invoke())
                        {
                            _configureServiceMethod.Invoke(client, queueItem.ClientCert);

                            var queryStatus = client.GetSearchQueryStatus(queueItem.ItemIdentifier);
                            switch (queryStatus.Status)
                            {
                                case FRSearchQueryStatus.Processed:
                                    // DownloadInfo is read only for Processed status; its
                                    // identifier is what callers later pass to
                                    // BeginDownloadResult.
                                    var success = FinReportSearchResult.Success(queryStatus.DownloadInfo.DownloadIdentifier);
                                    queueItem.SearchResultHandler.Invoke(success);
                                    break;

                                case FRSearchQueryStatus.Failed:
                                    var fail = FinReportSearchResult.Error(queryStatus.ProcessingDescription);
                                    queueItem.SearchResultHandler.Invoke(fail);
                                    break;

                                // Still-pending queries go back to the tail and are polled again
                                // on a later tick, with no limit on how many times.
                                case FRSearchQueryStatus.Processing:
                                case FRSearchQueryStatus.NotProcessed:
                                    lock (_searchQueue)
                                    {
                                        _searchQueue.Enqueue(queueItem);
                                    }
                                    break;

                                // An unknown status is caught below like any other failure, and
                                // the item is not re-queued.
                                default: throw new Exception("Неизвестный статус обработки запроса.");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions from the client, the status switch or the result handler all
                        // go to the item's error handler and the item is dropped; an exception
                        // thrown by the error handler is not caught here.
                        queueItem.ErrorHandler.Invoke(e);
                    }
                }
            }
            finally
            {
                if (gotLock)
                {
                    Monitor.Exit(_searchProcessingLock);
                }
            }
        }

        private void ProcessDownloadQueue(Object state)
        {
            bool gotLock = false;
            try
            {
                // Same skip-if-busy pattern as the search queue, with its own lock so searches and
                // downloads proceed independently.
                Monitor.TryEnter(_downloadProcessingLock, new TimeSpan(0, 0, 1), ref gotLock);
                if (gotLock)
                {
                    DownloadQueueItem queueItem;
                    lock (_downloadQueue)
                    {
                        if (_downloadQueue.Count == 0)
                        {
                            return;
                        }
                        queueItem = _downloadQueue.Dequeue();
                    }

                    // A failed download is logged and does not leave the timer callback; the
                    // dequeued item is dropped.
                    try
                    {
                    using (var client = _serviceInstanceAccessor.Invoke())
                    {
                        _configureServiceMethod.Invoke(client, queueItem.ClientCert);

                        // The server-reported total length sizes the temporary stream before any
                        // chunk arrives.
                        using (var stream = StreamLocator.GetTempStream(client.GetDownloadLength(queueItem.ItemId)))
                        {
                            Boolean downloadCompleted = false;
                            while (!downloadCompleted)
                            {
                                // Each request asks for data from the current stream position, so
                                // the offset advances by what was written: chunks of 4096 and 1000
                                // bytes give requests at 0 and then 4096, stopping once the server
                                // reports zero bytes remaining.
                                ContentDto download = client.DownloadResponce(queueItem.ItemId, stream.Position);
                                stream.WriteData(download.Content);
                                downloadCompleted = download.RemainingBytesCount == 0;
                            }

                            FinReportDownloadHandler handler = queueItem.DownloadHandler;
                            // Rewound so the handler reads from the start; the stream is disposed
                            // when the handler returns, so the handler must finish reading before
                            // then.
                            stream.Position = 0;
                            handler.Invoke(stream);
                        }
                    }
                    }
                    catch (Exception e)
                    {
                        _logger.Log(e.ToString(), Category.Exception, Priority.High);
                    }
                }
            }
            finally
            {
                if (gotLock)
                {
                    Monitor.Exit(_downloadProcessingLock);
                }
            }
        }

        /// <summary>
        /// Maps client formats to server formats: Excel to ExcelXML, Word to PDF, Html to XML; any
        /// other value throws before a search is started.
        /// </summary>
        private FRFormatType ConvertFormatType(ReportFormatType clientFormatType)
        {
            switch (clientFormatType)
            {
                case ReportFormatType.Excel: return FRFormatType.ExcelXML;
                case ReportFormatType.Word: return FRFormatType.PDF;
                case ReportFormatType.Html: return FRFormatType.XML;
                default: throw new Exception("Указанный формат ответа не поддерживается сервером.");
            }
        }
    }
}
