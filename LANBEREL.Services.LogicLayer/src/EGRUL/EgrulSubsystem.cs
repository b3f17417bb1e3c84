/*
 * Runs searches and statement downloads against the EGRUL service through clients that the factory
 * creates for the caller's certificate. The asynchronous methods wrap each request in a closure
 * and put it on the search queue or the download queue, each entry with a fresh GUID id. Two
 * periodic jobs, scheduled in the constructor, drain these queues, and each job starts at most one
 * worker thread at a time for its queue. The workers poll the query status every two seconds until
 * it ends as Ok, Error or TimedOut. Search failures go to weakly held error subscribers, while
 * downloads hand their bytes, or null, to the results handler.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using TORDALOR.Utility.Misc;
using LANBEREL.EgrulServiceProxy.EgrulServiceReference;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Weak;
using EgrulQueryStatus = LANBEREL.EgrulServiceProxy.EgrulServiceReference.EgrulQueryStatus;
using OgrnType = LANBEREL.Repository.Enums.OgrnType;

namespace LANBEREL.Services.LogicLayer.EGRUL
{
    public class EgrulSubsystem : IEgrulSubsystem
    {
        /// <summary>
        /// Pause between GetQueryStatus polls; a query that reports Processing twice and then Ok
        /// spends about 4000 ms sleeping.
        /// </summary>
        private const int SEARCH_SLEEP_TIME_MILLISECONDS = 2000;
        private const int DOWNLOAD_SLEEP_TIME_MILLISECONDS = 2000;

        /// <summary>
        /// The job names, each with string.Empty as the second key, register the periodic
        /// activities and are used again by the finalizer to shut the same jobs down.
        /// </summary>
        private const string SEARCH_JOB_NAME = "EgrulSubsystem.Search";
        private const string DOWNLOAD_JOB_NAME = "EgrulSubsystem.Download";

        /// <summary>
        /// The queue holds pairs of a GUID id and a closure; searchLock makes the check-and-start
        /// in ProcessSearchQueue atomic, and _activeWorkThread is the one thread running a dequeued
        /// search, which StopActiveSerachQueries aborts.
        /// </summary>
        private ConcurrentQueue<KeyValuePair<string, Action>> _searchQueue;
        private object                                        searchLock = new object();
        private Thread                                        _activeWorkThread;

        /// <summary>
        /// The download queue, downloadLock and _activeDownloadThread follow the same rules as the
        /// search fields, for ProcessDownloadQueue and StopDownloads.
        /// </summary>
        private ConcurrentQueue<KeyValuePair<string, Action>> _downloadQueue;
        private object                                        downloadLock = new object();
        private Thread                                        _activeDownloadThread;

        /// <summary>
        /// Error handlers are kept as weak delegate references, so a subscriber can be collected
        /// without unsubscribing; entries whose target is gone are pruned on every subscribe and
        /// every raise.
        /// </summary>
        private List<WeakDelegateReference> _subscribes;

        private readonly ILoggerFacade           _logger;
        private readonly IWcfFactory             _wcfFactory;
        private readonly IApplicationDataState   _appState;
        private readonly IEgrulServiceFactory _egrulServiceFactory;
        private readonly IBackgroundScheduler    _backgroundSheduler;

        public EgrulSubsystem(
            ILoggerFacade logger,
            IWcfFactory wcfFactory,
            IApplicationDataState appState,
            IEgrulServiceFactory egrulServiceFactory,
            IBackgroundScheduler backgroundSheduler)
        {
            _logger             = logger;
            _wcfFactory         = wcfFactory;
            _appState           = appState;
            _egrulServiceFactory  = egrulServiceFactory;
            _backgroundSheduler = backgroundSheduler;
            _subscribes         = new List<WeakDelegateReference>();

            // Each queue is created before its job is scheduled, so a job tick never sees a null
            // queue.
            _searchQueue = new ConcurrentQueue<KeyValuePair<string, Action>>();
            _backgroundSheduler.SchedulePeriodicalActivity(SEARCH_JOB_NAME, string.Empty,
                                                           new ActionActivity((p,c) => { ProcessSearchQueue(); }), 0, 1);

            _downloadQueue = new ConcurrentQueue<KeyValuePair<string, Action>>();
            _backgroundSheduler.SchedulePeriodicalActivity(DOWNLOAD_JOB_NAME, string.Empty,
                                                           new ActionActivity((p,c) => { ProcessDownloadQueue(); }), 0, 1);
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the instance, and stops both periodic
        /// jobs by name.
        /// </summary>
        ~EgrulSubsystem()
        {
            _backgroundSheduler.ShutdownJob(SEARCH_JOB_NAME, string.Empty);
            _backgroundSheduler.ShutdownJob(DOWNLOAD_JOB_NAME, string.Empty);
        }

        /// <summary>
        /// Maps the service status onto the local enum: Invalid and Processing both become
        /// InProcess, Ok becomes Success, TimedOut becomes Deleted and Error stays Error; any other
        /// value throws. The client exists only for this call.
        /// </summary>
        public LANBEREL.Services.LogicLayer.EGRUL.Enums.EgrulQueryStatus GetQueryStatus(long queryIdentifier, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
          using (var eService = _egrulServiceFactory.CreateEgrulService(clientCert))
          {
            var qs = eService.GetQueryStatus(queryIdentifier);
            switch (qs)
            {
              case EgrulQueryStatus.Invalid:
              case EgrulQueryStatus.Processing:
                  return LANBEREL.Services.LogicLayer.EGRUL.Enums.EgrulQueryStatus.InProcess;
              case EgrulQueryStatus.Error:
                  return LANBEREL.Services.LogicLayer.EGRUL.Enums.EgrulQueryStatus.Error;
              case EgrulQueryStatus.Ok:
                  return LANBEREL.Services.LogicLayer.EGRUL.Enums.EgrulQueryStatus.Success;
              case EgrulQueryStatus.TimedOut:
                  return LANBEREL.Services.LogicLayer.EGRUL.Enums.EgrulQueryStatus.Deleted;
              default:
                  throw new Exception("Неизвестный статус обработки запроса");
            }
          }
        }

        /// <summary>
        /// Nothing contacts the service here; the closure runs later on the search worker, and the
        /// returned GUID is the id that error subscribers receive if that run fails. INN and OGRN
        /// are passed as null.
        /// </summary>
        public string StartSearchQueryAsync(string name, string regionCode, Action<IEnumerable<ISearchQueryOrgInfo>> resultsHandler, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
            Func<IEnumerable<ISearchQueryOrgInfo>> searchFunction = () =>
            {
                return RunSearch<global::LANBEREL.EgrulServiceProxy.EgrulServiceReference.SearchQueryOrgInfo, ISearchQueryOrgInfo>(
                    e => e.Search(null, null, name, regionCode)
                    , (e, i) => e.GetSearchResults(i)
                    , x => new SearchQueryOrgInfo(x.Ogrn, x.Inn, x.FullName, x.ShortName, x.Status)
                    , clientCert
                    );
            };
            return EnqueueSearchQuery(searchFunction, resultsHandler, clientCert);
        }

        /// <summary>
        /// inn.StringRepresentation is read only when the closure runs, so a null inn fails on the
        /// worker and reaches the error subscribers with this query's id, not the caller.
        /// </summary>
        public string StartSearchQueryAsync(IInn inn, string name, string regionCode, Action<IEnumerable<ISearchQueryOrgInfo>> resultsHandler, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
            Func<IEnumerable<ISearchQueryOrgInfo>> searchFunction = () =>
            {
                return RunSearch<global::LANBEREL.EgrulServiceProxy.EgrulServiceReference.SearchQueryOrgInfo, ISearchQueryOrgInfo>(
                    e => e.Search(inn.StringRepresentation, null, name, regionCode)
                    , (e, i) => e.GetSearchResults(i)
                    , x => new SearchQueryOrgInfo(x.Ogrn, x.Inn, x.FullName, x.ShortName, x.Status)
                    , clientCert
                    );
            };
            
            return EnqueueSearchQuery(searchFunction, resultsHandler, clientCert);
        }

        /// <summary>
        /// Same as the INN overload, but the OGRN takes the second search argument and the INN is
        /// null.
        /// </summary>
        public string StartSearchQueryAsync(IOgrn ogrn, string name, string regionCode, Action<IEnumerable<ISearchQueryOrgInfo>> resultsHandler, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
            Func<IEnumerable<ISearchQueryOrgInfo>> searchFunction = () =>
            {
                return RunSearch<global::LANBEREL.EgrulServiceProxy.EgrulServiceReference.SearchQueryOrgInfo, ISearchQueryOrgInfo>(
                    e => e.Search(null, ogrn.StringRepresentation, name, regionCode)
                    , (e, i) => e.GetSearchResults(i)
                    , x => new SearchQueryOrgInfo(x.Ogrn, x.Inn, x.FullName, x.ShortName, x.Status)
                    , clientCert
                    );
            };
            return EnqueueSearchQuery(searchFunction, resultsHandler, clientCert);
        }

        /// <summary>
        /// The person search sends the first, last and middle names in that order along with the
        /// INN string, and fetches results through GetSearchByFIOResults using the same query id.
        /// </summary>
        public string StartSearchQueryAsync(
            string firstName,
            string lastName,
            string middleName,
            IInn inn,
            string regionCode,
            Action<IEnumerable<ISearchQueryPersonInfo>> resultsHandler,
            System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert
            )
        {
            Func<IEnumerable<ISearchQueryPersonInfo>> searchFunction = () =>
            {
                return RunSearch<global::LANBEREL.EgrulServiceProxy.EgrulServiceReference.SearchQueryPersonInfo, ISearchQueryPersonInfo>(
                    e => e.SearchByFIO(firstName, lastName, middleName, inn.StringRepresentation, regionCode)
                    , (e, i) => e.GetSearchByFIOResults(i)
                    , x => new SearchQueryPersonInfo(x.FirstName, x.MiddleName, x.LastName, x.Inn, x.Ogrn, x.FullName, x.EntryDate, x.GRN)
                    , clientCert
                    );
            };

            return EnqueueSearchQuery(searchFunction, resultsHandler, clientCert);
        }

        /// <summary>
        /// Same person search without an INN; null is sent in its place.
        /// </summary>
        public string StartSearchQueryAsync(
            string firstName,
            string lastName,
            string middleName,
            string regionCode,
            Action<IEnumerable<ISearchQueryPersonInfo>> resultsHandler,
            System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert
            )
        {
            Func<IEnumerable<ISearchQueryPersonInfo>> searchFunction = () =>
            {
                return RunSearch<global::LANBEREL.EgrulServiceProxy.EgrulServiceReference.SearchQueryPersonInfo, ISearchQueryPersonInfo>(
                    e => e.SearchByFIO(firstName, lastName, middleName, null, regionCode)
                    , (e, i) => e.GetSearchByFIOResults(i)
                    , x => new SearchQueryPersonInfo(x.FirstName, x.MiddleName, x.LastName, x.Inn, x.Ogrn, x.FullName, x.EntryDate, x.GRN)
                    , clientCert
                    );
            };

            return EnqueueSearchQuery(searchFunction, resultsHandler, clientCert);
        }

        /// <summary>
        /// Searches individual entrepreneurs by INN only; the OGRN argument is null.
        /// </summary>
        public string StartSearchIPQueryAsync(IInn inn, Action<IEnumerable<ISearchIPInfo>> resultsHandler, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
            Func<IEnumerable<ISearchIPInfo>> searchFunction = () =>
            {
                return RunSearch<global::LANBEREL.EgrulServiceProxy.EgrulServiceReference.SearchIPInfo, ISearchIPInfo>(
                    e => e.SearchIP(inn.StringRepresentation, null)
                    , (e, i) => e.GetSearchIPResults(i)
                    , x => new SearchIPInfo(x.FIO, x.Inn, x.Ogrn, x.OgrnDate, x.EndDate)
                    , clientCert
                    );
            };
            return EnqueueSearchQuery(searchFunction, resultsHandler, clientCert);
        }

        /// <summary>
        /// Searches individual entrepreneurs by OGRN only; the INN argument is null.
        /// </summary>
        public string StartSearchIPQueryAsync(IOgrn ogrn, Action<IEnumerable<ISearchIPInfo>> resultsHandler, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
            Func<IEnumerable<ISearchIPInfo>> searchFunction = () =>
            {
                return RunSearch<global::LANBEREL.EgrulServiceProxy.EgrulServiceReference.SearchIPInfo, ISearchIPInfo>(
                    e => e.SearchIP(null, ogrn.StringRepresentation)
                    , (e, i) => e.GetSearchIPResults(i)
                    , x => new SearchIPInfo(x.FIO, x.Inn, x.Ogrn, x.OgrnDate, x.EndDate)
                    , clientCert
                    );
            };
            return EnqueueSearchQuery(searchFunction, resultsHandler, clientCert);
        }

        /// <summary>
        /// Name-based entrepreneur search; the region code is the only filter besides the three
        /// name parts.
        /// </summary>
        public string StartSearchIPQueryAsync(
            string firstName,
            string lastName,
            string middleName,
            string regionCode,
            Action<IEnumerable<ISearchIPInfo>> resultsHandler,
            System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert
            )
        {
            Func<IEnumerable<ISearchIPInfo>> searchFunction = () =>
            {
                return RunSearch<global::LANBEREL.EgrulServiceProxy.EgrulServiceReference.SearchIPInfo, ISearchIPInfo>(
                    e => e.SearchIPByFIO(firstName, lastName, middleName, regionCode)
                    , (e, i) => e.GetSearchIPByFIOResults(i)
                    , x => new SearchIPInfo(x.FIO, x.Inn, x.Ogrn, x.OgrnDate, x.EndDate)
                    , clientCert
                    );
            };

            return EnqueueSearchQuery(searchFunction, resultsHandler, clientCert);
        }

        /// <summary>
        /// Aborts the running search, whose wrapper in EnqueueSearchQuery swallows the
        /// ThreadAbortException so no error is reported, then drops every pending search by
        /// swapping in an empty queue; their handlers never run.
        /// </summary>
        public void StopActiveSerachQueries()
        {
            if (_activeWorkThread.IsNotNull())
            {
                _activeWorkThread.Abort();
            }
            _searchQueue = new ConcurrentQueue<KeyValuePair<string, Action>>();
        }

        /// <summary>
        /// Synchronous: places a signed-statement order and returns the service's order id, which
        /// can be polled with GetQueryStatus and then fetched with
        /// DownloadStatementWithSignaturesPDF.
        /// </summary>
        public long QueryStatementWithSignaturesByInn(string inn, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
          using (var eService = _egrulServiceFactory.CreateEgrulService(clientCert))
          {
            return eService.CreateWithSignatureOrderByInn(inn);
          }
        }

        public long QueryStatementWithSignaturesByOgrn(string ogrn, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
          using (var eService = _egrulServiceFactory.CreateEgrulService(clientCert))
          {
            return eService.CreateWithSignatureOrderByOgrn(ogrn);
          }
        }

        /// <summary>
        /// Synchronous fetch of the signed statement PDF for an order id from
        /// QueryStatementWithSignaturesByInn or QueryStatementWithSignaturesByOgrn.
        /// </summary>
        public byte[] DownloadStatementWithSignaturesPDF(long queryIdentifier, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
          using (var eService = _egrulServiceFactory.CreateEgrulService(clientCert))
          {
            return eService.GetWithSignatureOrderPDF(queryIdentifier);
          }
        }

        /// <summary>
        /// An OGRN of type Individual makes RunDownload use the entrepreneur order calls; the
        /// handler receives the statement bytes, or null if the order ends without a result.
        /// </summary>
        public string DownloadStatementAsync(IOgrn ogrn, OrderedStatementFormat format, Action<byte[]> resultsHandler, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
            string queryIdentifier = Guid.NewGuid().ToString();
            Action handleAction = () => { resultsHandler(RunDownload(ogrn.StringRepresentation, format, ogrn.Type == OgrnType.Individual, clientCert)); };

            _downloadQueue.Enqueue(new KeyValuePair<string, Action>(queryIdentifier, handleAction));
            return queryIdentifier;
        }

        /// <summary>
        /// The INN length picks the kind of order: a 10-character INN gives Legal and a
        /// 12-character one gives Individual; any other length throws at once. Unlike the OGRN
        /// overload, the OGRN lookup runs synchronously here.
        /// </summary>
        public string DownloadStatementAsync(string Inn, OrderedStatementFormat format, Action<byte[]> resultsHandler, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
            if (Inn.Length == 10 || Inn.Length == 12)
            {
                OgrnType OGRN_type;
                if (Inn.Length == 10)
                    OGRN_type = OgrnType.Legal;
                else
                    OGRN_type = OgrnType.Individual;

                // This search polls on the caller's thread, so the call blocks, with 2000 ms
                // sleeps, until the lookup query finishes; an Error or TimedOut status yields an
                // empty list and so the not-found exception below.
                ISearchQueryOrgInfo info =
                    RunSearch<global::LANBEREL.EgrulServiceProxy.EgrulServiceReference.SearchQueryOrgInfo, ISearchQueryOrgInfo>(
                        e => e.Search(Inn, null, "", "")
                        , (e, i) => e.GetSearchResults(i)
                        , x => new SearchQueryOrgInfo(x.Ogrn, x.Inn, x.FullName, x.ShortName, x.Status)
                        , clientCert).FirstOrDefault();
                // The search runs on the caller's thread, so an INN that is not found is reported
                // to the caller directly and is not routed to error subscribers.
                if (info == null)
                    throw new Exception("Организация с таким ИНН не найдена");
                // If several organizations match, only the first result's OGRN is downloaded.
                string ogrn_Inn_search = info.Ogrn;

                string queryIdentifier = Guid.NewGuid().ToString();
                // The Individual flag comes from the INN length, not from the type of the
                // organization that was found.
                Action handleAction = (() => { resultsHandler(RunDownload(ogrn_Inn_search, format, (OGRN_type == OgrnType.Individual), clientCert)); });

                _downloadQueue.Enqueue(new KeyValuePair<string, Action>(queryIdentifier, handleAction));
                return queryIdentifier;
            }
            else
            {
                throw new Exception("ИНН имеет неверную длину");
            }
        }

        /// <summary>
        /// Aborts the running download and drops every queued one, so their result handlers are
        /// never called.
        /// </summary>
        public void StopDownloads()
        {
            if (_activeDownloadThread.IsNotNull())
            {
                _activeDownloadThread.Abort();
            }
            _downloadQueue = new ConcurrentQueue<KeyValuePair<string, Action>>();
        }

        /// <summary>
        /// Prunes dead entries before adding, so the list does not grow with collected subscribers.
        /// </summary>
        public void SubscribeToError(Action<Exception, string, System.Security.Cryptography.X509Certificates.X509Certificate2> onError)
        {
            RemoveDieSubscribes();
            _subscribes.Add(new WeakDelegateReference(onError));
        }

        /// <summary>
        /// Synchronous lookup through the update service proxy, copied into the repository
        /// CompanyData; a null reply gives null, and a null TaxRoutes stays null while each present
        /// route is copied field by field.
        /// </summary>
        public Repository.CompanyData GetCompanyInfoFromXMLStatement(string inn)
        {
          using (IWCFProxyHelper<UpdateServiceClient, IUpdateService> proxy = _wcfFactory.CreateUpdateServiceProxy())
          {
            TORDALOR.UpdateServiceProxy.UpdateServiceReference.CompanyData retVal = proxy.Proxy.GetCompanyInfoFromStatement(inn);
            return retVal != null
                     ? new Repository.CompanyData
                     {
                       FirstName = retVal.FirstName, 
                       PribevioRegNumbers = retVal.PribevioRegNumbers,
                       LastName = retVal.LastName,
                       MiddleName = retVal.MiddleName,
                       Ogrn = retVal.Ogrn,
                       OKPOs = retVal.OKPOs,
                       OrgFullName = retVal.OrgFullName,
                       OrgShortName =
                         retVal.OrgShortName,
                       PfrRegNumbers = retVal.PfrRegNumbers,
                       TaxRoutes = retVal.TaxRoutes != null ? retVal.TaxRoutes.Select(r => new Repository.RouteInfo { isMain = r.isMain, Kpp = r.Kpp, TaxCode = r.TaxCode }).ToList() : null
                     }
                     : null;
          }
        }

        private void RemoveDieSubscribes()
        {
            // A subscriber counts as dead once its weak reference no longer yields a target.
            _subscribes.RemoveAll(e => e.Target.IsNull());
        }

        /// <summary>
        /// Called on the search worker thread; the subscribers run one after another while the lock
        /// on the list is held.
        /// </summary>
        private void RaiseExceprion(Exception ex, string queryIdentifier, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            lock (_subscribes)
            {
                RemoveDieSubscribes();
                // The cast targets the exact delegate type that SubscribeToError accepts, which is
                // the only way entries are added.
                foreach (var action in _subscribes.Select(e => e.Target).Cast<Action<Exception, string, System.Security.Cryptography.X509Certificates.X509Certificate2>>())
                {
                    action(ex, queryIdentifier, requestCert);
                }
            }
        }

        /// <summary>
        /// Runs on every scheduler tick and returns while the queue is empty or the previous
        /// download thread is still alive, so downloads run one at a time in FIFO order; the lock
        /// keeps overlapping ticks from both starting a thread.
        /// </summary>
        private void ProcessDownloadQueue()
        {
            lock (downloadLock)
            {
                if (_downloadQueue.IsEmpty || _activeDownloadThread.IsNotNull() && _activeDownloadThread.IsAlive)
                {
                    return;
                }

                KeyValuePair<string, Action> actionToExecute;
                if (_downloadQueue.TryDequeue(out actionToExecute))
                {
                    // A new thread is created for each item, and its reference is kept so that the
                    // next tick and StopDownloads can see it.
                    _activeDownloadThread = new Thread(() =>
                        {
                            actionToExecute.Value();
                        });
                    _activeDownloadThread.Start();
                }
            }
        }

        /// <summary>
        /// Places an order, then polls every 2000 ms; Ok returns the results in the requested
        /// format, while Error or TimedOut leave the loop and return null. Exceptions inside the
        /// loop are logged and polling continues.
        /// </summary>
        private byte[] RunDownload(string ogrnString, OrderedStatementFormat format, bool isIP, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert)
        {
          using (var eService = _egrulServiceFactory.CreateEgrulService(clientCert))
          {
            // Placing the order sits outside the try, so a failure here leaves RunDownload instead
            // of being retried.
            long orderIdentifier = isIP ? eService.PutOrderIP(ogrnString) : eService.PutOrder(ogrnString);
            bool exit = false;

            while (!exit)
            {
              try
              {
                // If this call throws, exit stays false, so the failure is logged and the status
                // is polled again after the sleep.
                var status = eService.GetQueryStatus(orderIdentifier);

                switch (status)
                {
                  case EgrulQueryStatus.Error:
                    exit = true;
                    break;
                  case EgrulQueryStatus.Ok:
                    // exit is set before the results call, so if fetching the results throws, the
                    // catch logs it, the loop ends and null is returned.
                    exit = true;
                    return isIP
                             ? eService.GetOrderIPResults(orderIdentifier, ConvertToInfoFormat(format))
                             : eService.GetOrderResults(orderIdentifier, ConvertToInfoFormat(format));
                  case EgrulQueryStatus.TimedOut:
                    exit = true;
                    break;
                  case EgrulQueryStatus.Invalid:
                  case EgrulQueryStatus.Processing:
                    break;
                }
              }
              catch (Exception e)
              {
                _logger.Log(e.Message, Category.Exception, Priority.None);
              }

              if (!exit) Thread.Sleep(DOWNLOAD_SLEEP_TIME_MILLISECONDS);
            }
          }
          // Reached after Error, TimedOut or a failed results fetch.
          return null;
        }

        /// <summary>
        /// Html maps to Html; Pdf and any other value map to PDF.
        /// </summary>
        InfoFormat ConvertToInfoFormat(OrderedStatementFormat format)
        {
            switch (format)
            {
              case OrderedStatementFormat.Html:
                  return InfoFormat.Html;
              case OrderedStatementFormat.Pdf:
                  return InfoFormat.PDF;
              // Any format other than Html is requested as PDF.
              default:
                  return InfoFormat.PDF;
            }
        }

        /// <summary>
        /// Same single-worker rule as ProcessDownloadQueue: a tick starts a new search only when
        /// none is alive, and the queued searches run in the order they were enqueued.
        /// </summary>
        private void ProcessSearchQueue()
        {
            lock (searchLock)
            {
                if (_searchQueue.IsEmpty || _activeWorkThread.IsNotNull() && _activeWorkThread.IsAlive)
                {
                    return;
                }

                KeyValuePair<string, Action> actionToExecute;
                if (_searchQueue.TryDequeue(out actionToExecute))
                {
                    _activeWorkThread = new Thread(() =>
                        {
                            actionToExecute.Value();
                        });
                    _activeWorkThread.Start();
                }
            }
        }

        /// <summary>
        /// Wraps a search and its handler into one queued action keyed by a new GUID. Exceptions
        /// from either the search or the results handler go to the error subscribers with this id
        /// and the request certificate. An aborted thread is not reported, and the runtime raises
        /// ThreadAbortException again at the end of the catch, which ends the thread.
        /// </summary>
        private string EnqueueSearchQuery<TQueryResults>(Func<TQueryResults> searchFunction, Action<TQueryResults> resultsHandleAction, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            string queryIdentifier = Guid.NewGuid().ToString();
            Action handleAction = () =>
                {
                    try
                    {
                        resultsHandleAction(searchFunction());
                    }
                    catch (ThreadAbortException)
                    {
                        //нечего делать, т.к. это мы сами обвалили поток поиска
                    }
                    catch (Exception ex)
                    {
                        RaiseExceprion(ex, queryIdentifier, requestCert);
                    }
                    
                };

            _searchQueue.Enqueue(new KeyValuePair<string, Action>(queryIdentifier, handleAction));
            return queryIdentifier;
        }

        /// <summary>
        /// Starts a query with svcSearchFunc and polls its status every 2000 ms. On Ok it fetches
        /// the rows with the same query id and converts each one; Error and TimedOut end with an
        /// empty sequence, so callers see them the same as no matches. Service exceptions are not
        /// caught here. For example, the statuses Processing, Processing, Ok give two sleeps and
        /// then the converted rows.
        /// </summary>
        private IEnumerable<TQueryResult> RunSearch<TSvcResultType, TQueryResult>(
            Func<EgrulService, long> svcSearchFunc,
            Func<EgrulService, long, IEnumerable<TSvcResultType>> getFromSvcResults,
            Func<TSvcResultType, TQueryResult> resultConverter,
            System.Security.Cryptography.X509Certificates.X509Certificate2 clientCert
            ) where TSvcResultType : class
        {
          using (var eService = _egrulServiceFactory.CreateEgrulService(clientCert))
          {
            var orgInfos = new List<TQueryResult>();
            var queryId = svcSearchFunc(eService);
            var exit = false;
            while (!exit)
            {
              var status = eService.GetQueryStatus(queryId);
              switch (status)
              {
                case EgrulQueryStatus.Error:
                  exit = true;
                  break;
                case EgrulQueryStatus.Ok:
                  exit = true;
                  var orgInfo = getFromSvcResults(eService, queryId);
                  // A null result set leaves the empty list in place rather than failing in
                  // Select.
                  if (orgInfo.IsNotNull<IEnumerable<TSvcResultType>>())

                    orgInfos = orgInfo.Select(x => resultConverter(x)).ToList();
                  break;
                case EgrulQueryStatus.TimedOut:
                  exit = true;
                  break;
                case EgrulQueryStatus.Invalid:
                case EgrulQueryStatus.Processing:
                  break;
              }

              if (!exit) Thread.Sleep(SEARCH_SLEEP_TIME_MILLISECONDS);
            }

            // The list already holds TQueryResult items, so Cast only changes the static type.
            return orgInfos.Cast<TQueryResult>();
          }
        }
    }
}
