/*
 * Supplies the exchange list with details for each exchange and with deferred actions.
 * GetInfoAbout gathers status, company, description and reporting period. The open, send, check
 * and delete methods return delegates that reload the exchange by identifier inside a unit-of-work
 * scope only when invoked, then pass it to an activity from the activity set. Descriptions come
 * from the exchange type, direction, categories and the document types of the first transaction,
 * and periods come from form settings or the reporting-period set. GetConnectionForExchange caches
 * connections per identifier under a lock, and a timer empties that cache every minute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments.Implement;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.StringExtensions;

namespace LANBEREL.Pfr.Module.Factories
{
    /// <summary>
    /// Предоставляет информацию об обменах документами
    /// </summary>
    public class DocumentExchangeInfoService : IDocumentExchangeInfoService
    {
        /// <summary>
        /// This lock pairs cache reads in GetConnectionForExchange with the timer-driven
        /// ClearAllCaches, so a clear cannot fall between the key check and the read of the entry.
        /// </summary>
        private readonly object thisLockObject = new object();
        /// <summary>
        /// Период, в течении которого проверяется актулаьность кэша с экземплярами IConnection
        /// </summary>
        private const int CacheClearPeriodInSeconds = 60;
        private readonly IDocumentStatusDetector _statusDetector;
        private readonly IPfrUoWService _uowService; 
        private readonly IPfrDalFacade _dalFacade;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPfrReportingStatisticRepository _reportingStatistic;
        private readonly IHostContentFactory _hostFactory;
        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        private readonly IReportingPeriodSet _periodsSet;

        /// <summary>
        /// Connections are keyed by their identifier, filled lazily by GetConnectionForExchange and
        /// emptied all at once by the timer, so cached company data is roughly one clear period old
        /// at most.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<Guid, IConnection> _connectionsCache;
        /// <summary>
        /// The timer is held in a field so it stays referenced for as long as the service lives.
        /// </summary>
        private System.Threading.Timer _cacheClearTimer;

        /// <summary>
        /// Репозиторий форм
        /// </summary>
        private readonly IPfrFormInfoRepository _formRepository;

        private readonly IDocumentCheckService _documentCheckService;
        private readonly IPfrActivitiesSet _activitySet;

        /// <summary>
        /// Конструктор. Инициализирует экземпляр класса.
        /// </summary>
        /// <param name="dalFacade">Фасад по работе с доступом к хранилищу ДО СЭД</param>
        /// <param name="uowService">Единица работы текщуего приложения с ДО СЭД</param>
        /// <param name="regionManager">Поведение областей пользовательского интерфейса</param>
        /// <param name="eventAggregator">Сервис событий</param>
        /// <param name="formRepository">Репозиторий форм</param>
        /// <param name="statusDetector">Сервис статуса документов</param>
        /// <param name="reportingStatistic">Сервис кэширующий статистику </param>
        /// <param name="documentCheckService">Сервис проведения ФЛК</param>
        /// <param name="activitySet">Набор активностей с документами</param>
        /// <param name="hostFactory">Фабрика объектов связанных с хостом</param>
        /// <param name="periodsSet">Сервис подбора периода сдачи</param>
        /// <param name="checkNeedRereleaseCertificate">Сервис проверки необходимости перевыпуска сертификата</param>
        public DocumentExchangeInfoService(
            IPfrDalFacade dalFacade, IPfrUoWService uowService,
            IRegionManager regionManager, IEventAggregator eventAggregator,
            IPfrFormInfoRepository formRepository, IDocumentStatusDetector statusDetector,
            IPfrReportingStatisticRepository reportingStatistic, IDocumentCheckService documentCheckService,
            IPfrActivitiesSet activitySet, IHostContentFactory hostFactory, IReportingPeriodSet periodsSet,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate)
        {
            _dalFacade = dalFacade;
            _statusDetector = statusDetector;
            _uowService = uowService;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _formRepository = formRepository;
            _reportingStatistic = reportingStatistic;
            _documentCheckService = documentCheckService;
            _activitySet = activitySet;
            _hostFactory = hostFactory;
            _periodsSet = periodsSet;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _connectionsCache = new System.Collections.Concurrent.ConcurrentDictionary<Guid, IConnection>();
            // The first clear fires one second after construction, then every
            // CacheClearPeriodInSeconds (60 s), on a thread-pool thread.
            _cacheClearTimer = new System.Threading.Timer(ClearAllCaches, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(CacheClearPeriodInSeconds));
        }

        /// <summary>
        /// Получить подробную информацию об обменном документе
        /// </summary>
        /// <param name="exchange">Обменный документ.</param>
        public IDocumentInfo GetInfoAbout(IDocumentExchange exchange)
        {
            // The connection comes from the cache, so exchanges of the same connection hit the
            // repository once per clear period.
            var status = _statusDetector.Get(exchange);
            var mon = GetConnectionForExchange(exchange);
            if (status == StatementStatus.Dirty) 
                mon.Company.IsArchive.ToString();
            // A period is looked up only when both the code and the year are present; for example,
            // code "3" with no year gives null.
            var period = string.IsNullOrEmpty(exchange.PeriodCode) || !(exchange.Year.HasValue)
                                               ? null
                                               : this.GetPeriod(
                                                   exchange.MainDocument.DocumentType,
                                                   exchange.PeriodCode, exchange.Year.Value);
            
            // The open delegate captures this exchange and builds a fresh view activity on each
            // call, while the description is computed now rather than at open time.
            var info = new PfrDocumentInfo(exchange, status, mon.Company,
                                           delegate(Action<string> action, bool isView, Action callback)
                                           {
                                               var viewActivity = _activitySet.GetViewExchangeActivity(exchange);
                                               viewActivity.SetOpenModalAction(isView);
                                               viewActivity.SetOpenModalAction(action);
                                               viewActivity.Run(
                                                   new LANBEREL.Repository.ProgressReport.ProgressReportBackground());
                                           },
                                           GetDescription(exchange),
                                           period
                                          );
            return info;
        }

        /// <summary>
        /// Получить действие на открытие отчета
        /// </summary>
        /// <param name="repInfo">Отчет, для которого необходимо получить действие открытия</param>
        /// <param name="isView">Необходимо ли просматривать</param>
        /// <returns>Действие на открытие отчета</returns>
        public Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView)
        {
            // Nothing is loaded until the returned delegate runs, and each call reloads the
            // exchange by identifier so it reflects the current stored state.
            return delegate(Action<string> openAction)
                   {
                       var action = new Action<string>(openAction);
                       IDocumentExchange exchange;
                       // The scope covers only the query; the activity runs after the scope is
                       // disposed.
                       using (_uowService.GetScope())
                       {
                           exchange =
                               _dalFacade.Repositories.ExchangeRepository.Query(
                                   new PfrExchangeQueryParam { Identifier = repInfo.Identifier.ToString() })
                                         .FirstOrDefault();
                           // A missing exchange means it was removed after the list was built, and
                           // the exception carries the message shown to the user.
                           if (exchange == null) throw (new Exception("Документ удален другим пользователем"));
                       }
                       var viewActivity = _activitySet.GetViewExchangeActivity(exchange);
                       // The flag selects view-only mode and the string action is how the activity
                       // opens a view; both are set before Run.
                       viewActivity.SetOpenModalAction(isView);
                       viewActivity.SetOpenModalAction(action);
                       viewActivity.Run(new LANBEREL.Repository.ProgressReport.ProgressReportBackground());
                   };
        }

        /// <summary>
        /// Returns a factory that, when invoked, reloads the exchange and its connection and yields
        /// an express-send activity, or null when the company's CEO certificate cannot be used for
        /// signing.
        /// </summary>
        public Func<ReportConfirmViewDelegate, IDocumentSendActivity> SendActivity(IReportingInformation repInfo)
        {
            return delegate(ReportConfirmViewDelegate confirmAction)
                   {
                       IDocumentExchange exchange;
                       IConnection connection;
                       GetExchangeAndConnectionByReportingInfo(repInfo, out exchange, out connection);
                       if (_checkNeedRereleaseCertificate.CanSign(connection.Company.CeoCertificate))
                           return _activitySet.GetExpressSendActivity(exchange, connection);
                       return null;
                   };
        }

        public Func<ReportOpenViewDelegate, IDocumentCheckActivity> CheckAction(IReportingInformation repInfo)
        {
            return delegate(ReportOpenViewDelegate openAction)
                   {
                       IDocumentExchange exchange;
                       using (_uowService.GetScope())
                       {
                           exchange =
                               _dalFacade.Repositories.ExchangeRepository.Query(
                                   new PfrExchangeQueryParam { Identifier = repInfo.Identifier.ToString() })
                                         .FirstOrDefault();
                       }

                       // On completion the check view is requested first, and only then is
                       // ShowCheckResultEvent published with the result.
                       Action<IPFRCheckable> callback = delegate(IPFRCheckable checkResult)
                                                        {
                                                            openAction(ViewNames.PfrCheckView);
                                                            _eventAggregator.GetEvent
                                                                <ShowCheckResultEvent> ().Publish(
                                                                    new ShowCheckResultEvent
                                                                        { Result = checkResult });
                                                        };

                       return _activitySet.GetCheckExhangeActivity(exchange, callback);
                   };
        }

        public Func<ReportConfirmViewDelegate, IActivity> DeleteActionFor(IReportingInformation repInfo)
        {
            // Only exchanges still in the Dirty status get a delete factory; for any other status
            // the caller receives null.
            if (repInfo.Status != StatementStatus.Dirty) return null;
            return delegate(ReportConfirmViewDelegate confirmAction)
                   {
                       IDocumentExchange exchange;
                       IConnection connection;
                       // The exchange and connection are loaded when the factory is invoked, not
                       // when it is created.
                       GetExchangeAndConnectionByReportingInfo(repInfo, out exchange, out connection);
                       return _activitySet.GetRemoveExchangeActivity(exchange, connection);
                   };
        }

        /// <summary>
        /// Получить описание записи на основе коллекции типов Parameters
        /// </summary>
        /// <param name="type">Тип обменного документа</param>
        /// <param name="isIncoming">Входящий ли обменный документ</param>
        /// <param name="category">Категория обменного документа</param>
        /// <param name="docsTypesNames">Коллекция наименований типов документов обмена</param>
        /// <returns>Описание обменного документа</returns>
        public string GetDescription(ExchangeType type, bool isIncoming, DocumentExchangeCategories category, IEnumerable<string> docsTypesNames)
        {
            // Если это запросы, выдаем напрямую в описание.
            if (type != ExchangeType.Notification)
            {
                // Non-notification exchanges start from the friendly name of their type, and
                // requests return that name unchanged.
                var exchangeTypeExecution = type.FriendlyName();
                if (type.IsRequest())
                    return exchangeTypeExecution;
                if (docsTypesNames.Any())
                {
                    // When document names exist, the type name is discarded and the names are
                    // joined instead; for example, ["A", "B", "C"] gives "A, B, C" and ["A"] gives
                    // "A".
                    exchangeTypeExecution = string.Empty;
                    int i = 0;
                    foreach (var item in docsTypesNames)
                    {
                        // Count() runs on every pass and re-enumerates the sequence, so a
                        // materialized list keeps this cheap. An empty name in a list of several
                        // is appended with no separator, so ["A", "", "C"] gives "A, C".
                        if (docsTypesNames.Count() > 1 &&
                           !item.IsNullEmpty())
                            exchangeTypeExecution += i == (docsTypesNames.Count() - 1) ? item : item + ", ";
                        else
                            exchangeTypeExecution += item;
                        i++;
                    }
                    return UpdateResultDescription(exchangeTypeExecution);
                }
            }
            // Notifications, and non-request types with no document names, fall through to a
            // description chosen by direction and categories.
            if (isIncoming)
            {
                // For incoming exchanges the ParameterCorrect flag is checked before the exact
                // Invalid match, and any other category gets the generic incoming caption.
                if (category.HasFlag(DocumentExchangeCategories.ParameterCorrect))
                    return Text.RetroConversion;

                if (category == DocumentExchangeCategories.Invalid)
                {
                  return "Рассылка"; 
                }
                else
                {
                  return "Письмо из ПФР";
                }
            }
            // Outgoing exchanges get the reply text only when ParameterCorrectReply is set.
            if (category.HasFlag(DocumentExchangeCategories.ParameterCorrectReply))
                return Text.RetroConvertionReply;
            return "Письмо в ПФР";
        }

        /// <summary>
        /// Получить описание записи для IDocumentExchange
        /// </summary>
        /// <param name="exchange">Обменный документ</param>
        public string GetDescription(IDocumentExchange exchange)
        {
            // Only the documents of the first transaction are used. An exchange with no
            // transactions passes an empty list, which leads to the direction-based description
            // unless its type is a request.
            IEnumerable<IDocument> exchangeDocs = !(exchange.Transactions.Any()) ? new List<IDocument>() : exchange.Transactions.First().Documents;
            var docTypeStrings = new List <string>();
            foreach (IDocument doc in exchangeDocs)
            {
                docTypeStrings.Add(doc.DocumentType.FriendlyName());
            }            
            return GetDescription(exchange.Type, (exchange.Direction == Direction.Incoming), exchange.Categories, docTypeStrings);
        }

        /// <summary>
        /// Получить отчетный период 
        /// </summary>
        /// <param name="reportType">Тип формы</param>
        /// <param name="periodCode">Код периода</param>
        /// <param name="reportYear">Год отчетного периода</param>
        public IReportingPeriod GetPeriod(PFRDocumentType reportType, string periodCode, int reportYear)
        {
            // An empty code returns null before any form lookup.
            if (string.IsNullOrEmpty(periodCode)) return null;
            // пытаемся получить период из информации о форме
            var form = _formRepository.GetAll().FirstOrDefault(e => e.DocumentType == reportType);
            // The first form whose document type matches decides the rule; with no form or no
            // reporting info, the period set is used.
            if (form != null && form.ReportingInfo != null)
            {
                // если это ежемесячный отчет, формируем период на основе кода и его имени
                if (form.ReportingInfo.IsMonthlyReport)
                {
                    // The code is read as a month number and named in the current culture, so "3"
                    // gives that culture's third month. A non-numeric code makes int.Parse throw,
                    // and GetMonthName rejects numbers outside 1–13.
                    return new ReportingPeriod(periodCode,
                                               System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.
                                                   GetMonthName(int.Parse(periodCode)));
                }
                // если это отчет с кастомным расписанием получаем описание периода из
                // информации о форме, которая была сохранена при генерации пачки в ДО.
                var reportingInfo = form.ReportingInfo as IPfrCustomScheduleReporting;
                // Custom-schedule forms with an empty schedule list, and forms of any other
                // reporting kind, fall through to the period set.
                if (reportingInfo != null)
                {
                    if(reportingInfo.CustomScheduleReportingList.Any())
                    {
                        // Periods are filtered to the requested year first, then matched by
                        // numeric code across all of that year's schedules, and the first hit
                        // wins.
                        var code = int.Parse(periodCode);
                        var period = reportingInfo.CustomScheduleReportingList.Where(p => p.Year == reportYear).SelectMany(
                            p => p.CustomPeriodList).FirstOrDefault(p => p.Code == code);
                        // A missing match returns null here without consulting the period set.
                        if(period==null) return null;

                        return new ReportingPeriod(periodCode, period.Name);
                    }
                }
            }

            // Во всех остальных случаях 
            return _periodsSet.GetPeriodFrom(periodCode);
        }

        private string UpdateResultDescription(string resultDescription)
        {
            // Every occurrence of the fixed phrase is replaced with its other form, and text
            // without it is returned unchanged.
            return resultDescription.Replace("Пачка ИС", "Пачки ИС");
        }

        private void GetExchangeAndConnectionByReportingInfo(IReportingInformation repInfo, out IDocumentExchange exchange,
            out IConnection connection)
        {
            // Both queries share one unit-of-work scope. The connection query reads
            // RelatedConnectionIdentifier from the exchange just found, and if no connection
            // matches, the connection is null.
            using (_uowService.GetScope())
            {
                var paramQuery = new PfrExchangeQueryParam
                {
                    Identifier = repInfo.Identifier.ToString()
                };
                exchange = _dalFacade.Repositories.ExchangeRepository.Query(paramQuery).FirstOrDefault();
                connection = _dalFacade.Repositories.ConnectionRepository.Query(
                    new PfrConnectionQueryParam
                    {
                        ConnectionIdentifiers = new[] { exchange.RelatedConnectionIdentifier }
                    }).FirstOrDefault();
            }
        }

        /// <summary>
        /// Очищает кеш подключений
        /// </summary>
        private void ClearAllCaches(object state)
        {
            // This takes the same lock as GetConnectionForExchange, so a clear waits for any
            // lookup already in progress.
            lock (thisLockObject)
            _connectionsCache.Clear();
        }

        /// <summary>
        /// Возвращает информацию о текущем(том который запущен сейчас) подключении (организации)
        /// </summary>
        /// <param name="exchange">Обменный документ</param>
        /// <returns>Экземпляр подключения</returns>
        private IConnection GetConnectionForExchange(IDocumentExchange exchange)
        {
            // The repository query runs while the lock is held, so lookups are serialized even for
            // different connections.
            lock (thisLockObject)
                {
                    if (!_connectionsCache.ContainsKey(exchange.RelatedConnectionIdentifier))
                    {
                        using (_uowService.GetScope())
                        {
                            // First() throws when no connection matches, and nothing is cached in
                            // that case.
                            IConnection mon = _dalFacade.Repositories.ConnectionRepository.Query(
                                new PfrConnectionQueryParam
                                {
                                    ConnectionIdentifiers = new[] { exchange.RelatedConnectionIdentifier }
                                }).First();

                            _connectionsCache[exchange.RelatedConnectionIdentifier] = mon;
                        }
                    }

                    // The entry is read under the same lock that guards the insert, so it cannot
                    // be cleared between the check above and this read.
                    return _connectionsCache[exchange.RelatedConnectionIdentifier];
                }
        }
    }
}
