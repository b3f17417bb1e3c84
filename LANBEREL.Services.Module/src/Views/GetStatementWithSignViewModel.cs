using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Category = Microsoft.Practices.Prism.Logging.Category;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.LogicLayer.EGRUL;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Services.Module.Events;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.Module.Views
{
	/// <summary>
	/// Реализация модели представления заказа выписки
	/// </summary>
	internal class GetStatementWithSignViewModel : WithCommandsViewModel, IGetStatementWithSignViewModel
	{
		#region Поля
		private readonly IEventAggregator _eventAggregator;
		private readonly IErrorsHandlerService _errorHandleService;
		private readonly IEgrulSubsystem _subSystem;
		private readonly ILoggerFacade _logger;
		private readonly IServicesDalFacade _dalFacade;
		private readonly IServicesUoWService _uowService;
		private readonly IInnFactory _innFactory;
		private readonly IOgrnFactory _ogrnFactory;

		private readonly IShellExecuteHelper _executeHelper;
		private readonly IDispatcherService _dispatcherService;
		#endregion Поля

		#region Конструкторы
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="eventAggregator">Реализация <see cref="IEventAggregator"/> механизма событий</param>
		/// <param name="errorHandleService">Сервис обработки ошибок</param>
		/// <param name="subSystem">Подсистема запросов к ЕГРЮЛ</param>
		/// <param name="logger">Логер</param>
		/// <param name="dalFacade">Подсистема для работы с локальной БД</param>
		/// <param name="uowService">Сервис единиц работы с локальной БД</param>
		/// <param name="innFactory">Фабрика для генерации ИНН</param>
		/// <param name="ogrnFactory">Фабрика для генерации ОГРН или ОГРНИП</param>
		/// <param name="executeHelper">Помощник для открытия файла выписки во внешней программе</param>
		/// <param name="dispatcherService">Сервис обработки запросов Ui потока</param>
		public GetStatementWithSignViewModel(IEventAggregator eventAggregator,
			IErrorsHandlerService errorHandleService,
			IEgrulSubsystem subSystem,
			ILoggerFacade logger,
			IServicesDalFacade dalFacade,
			IServicesUoWService uowService,
			IInnFactory innFactory,
			IOgrnFactory ogrnFactory,
			IShellExecuteHelper executeHelper,
			IDispatcherService dispatcherService
			)
		{
			_eventAggregator = eventAggregator;
			_errorHandleService = errorHandleService;
			_subSystem = subSystem;
			_logger = logger;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_innFactory = innFactory;
			_ogrnFactory = ogrnFactory;
			_executeHelper = executeHelper;
			_dispatcherService = dispatcherService;


			ErrorRequest = new UserDialogRequest();
			ConfigureCommands();
		}
		#endregion Конструкторы

		#region Свойства
        /// <summary>
        /// Свойство, говорящее, что вью-модель не перестраивается при удалении вью-области, а прячется
        /// </summary>
        public bool KeepAlive
		{
			// The instance survives navigation, so a received statement stays available for the
			// open command after the user returns.
			get { return true; }
		}
		#endregion Свойства

		#region Публичные методы
        /// <summary>
        /// Event-метод, вызываемый, когда область навигации собирается перейти в другое представление
        /// </summary>
        /// <param name="navigationContext">Navigation контекст</param>
        /// <param name="continuationCallback">Метод, вызываемый, когда происходит перемещение</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
		}

        /// <summary>
        /// Event, вызываемый когда область навигации перемещается на это представление
        /// </summary>
        /// <param name="navigationContext">Navigation контекст</param>
        /// <returns><see langword="true" />, если данное представление может принять запрос, <see langword="false" /> в противном случае</returns>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
		    return true;
		}

        /// <summary>
        /// Event, вызываемый, когда представление, в котором находится данный объект,
        /// перестает быть активным
        /// </summary>
        /// <param name="navigationContext">Navigation контекст</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
		{
            // A token passed to StartNew only stops a task that has not started yet; the polling
            // loop inside RequestStatement goes on, so the statement is still saved while the
            // user is away. Only a new Setup stops it.
            if (_cancellationTokenSource != null)
                _cancellationTokenSource.Cancel();

            _subSystem.StopActiveSerachQueries();
		}

        /// <summary>
        /// Event, который вызывается, когда представление, в котором находится данный объект,
        /// становится активным
        /// </summary>
        /// <param name="navigationContext">Navigation контекст</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}
		#endregion Публичные методы

		#region Члены IGetStatementWithSignViewModel
        /// <summary>
        /// Метод инициализации
        /// </summary>
        /// <param name="isByInn">Флаг заказа по ИНН</param>
        /// <param name="requisiteValue">Значение реквизита организации (ИНН или ОГРН)</param>
        /// <param name="certForEgrul">Сертификат для запроса-погружения в ЕГРЮЛ</param>
        public void Setup(bool isByInn, string requisiteValue, X509Certificate2 certForEgrul)
        {
            // A repeated Setup first cancels the previous token and stops earlier searches, then
            // gets a new token for this request.
            if (_cancellationTokenSource != null)
                _cancellationTokenSource.Cancel();

            _cancellationTokenSource = new CancellationTokenSource();

            _subSystem.StopActiveSerachQueries();
            IsRequestByInn = isByInn;
            RequestRequisite = requisiteValue;
            // The state is set to InProgress before any search starts, so the view shows progress
            // at once.
            RequestState = EgrulQueryStatus.InProcess;

            RaisePropertyChanged(() => IsRequestByInn);
            RaisePropertyChanged(() => RequestRequisite);
            RaisePropertyChanged(() => RequestState);

            if (IsRequestByInn)
            {
                // The parsed number's type decides between a legal-entity search and a sole-trader
                // search; the OGRN branch below does the same.
                var inn = _innFactory.Parce(RequestRequisite);
                if (inn.Type == InnType.Legal)
                    _subSystem.StartSearchQueryAsync(inn, String.Empty, String.Empty,
                        r => OnSearchOrgSuccess(r, certForEgrul), certForEgrul);
                else
                    _subSystem.StartSearchIPQueryAsync(inn,
                        r => OnSearchIPSuccess(r, certForEgrul), certForEgrul);
            }
            else
            {
                var ogrn = _ogrnFactory.Parce(RequestRequisite);
                if (ogrn.Type == OgrnType.Legal)
                    _subSystem.StartSearchQueryAsync(ogrn, String.Empty, String.Empty,
                        r => OnSearchOrgSuccess(r, certForEgrul), certForEgrul);
                else
                    _subSystem.StartSearchIPQueryAsync(ogrn,
                        r => OnSearchIPSuccess(r, certForEgrul), certForEgrul);
            }
        }

        /// <summary>
        /// Флаг запроса по ИНН
        /// </summary>
        public bool IsRequestByInn { get; private set; }

        /// <summary>
        /// Запрашиваемый реквизит организации
        /// </summary>
        public string RequestRequisite { get; private set; }

        /// <summary>
        /// Состояние запроса
        /// </summary>
        public EgrulQueryStatus RequestState { get; private set; }

        /// <summary>
        /// Запрос на диалог ошибки
        /// </summary>
        public UserDialogRequest ErrorRequest { get; private set; }
		#endregion


        /// <summary>
        /// Обработчик успешного завершения запроса, проверки состояния и получения выписки о юрлице
        /// </summary>
        /// <param name="results">Результат запроса подходящих контрагентов по заданным критериям</param>
        /// <param name="cert">Сертификат для запроса-погружения в ЕГРЮЛ</param>
        private void OnSearchOrgSuccess(System.Collections.Generic.IEnumerable<ISearchQueryOrgInfo> results, X509Certificate2 cert)
        {
            // не найден
            if (results == null || !results.Any())
            {
                // An empty or null result ends the request as Error. The dialog is raised through
                // the dispatcher because this runs in the search callback.
                RequestState = EgrulQueryStatus.Error;
                RaisePropertyChanged(() => RequestState);

                _dispatcherService.ExecuteInUIThread(() =>
                    ErrorRequest.Raise("По реквизитам подходящей выписки не найдено")
                );
                return;
            }

            // Only the first match is used to order the statement; any further matches are
            // ignored.
            var firstOrg = results.First();
            RequestStatement(_innFactory.Parce(firstOrg.Inn), _ogrnFactory.Parce(firstOrg.Ogrn), firstOrg.FullName, cert);
        }

        /// <summary>
        /// Обработчик успешного завершения запроса, проверки состояния и получения выписки об ИП
        /// </summary>
        /// <param name="results">Результат запроса подходящих ИП по заданным критериям</param>
        /// <param name="cert">Сертификат для запроса-погружения в ЕГРЮЛ</param>
        private void OnSearchIPSuccess(System.Collections.Generic.IEnumerable<ISearchIPInfo> results, X509Certificate2 cert)
        {
            // не найден
            if (results == null || !results.Any())
            {
                RequestState = EgrulQueryStatus.Error;
                RaisePropertyChanged(() => RequestState);

                _dispatcherService.ExecuteInUIThread(() =>
                    ErrorRequest.Raise("По реквизитам подходящей выписки не найдено")
                );
                return;
            }

            // Only the first entrepreneur is used; the FIO becomes the statement's company name.
            ISearchIPInfo firstIp = results.First();
            RequestStatement(_innFactory.Parce(firstIp.Inn), _ogrnFactory.Parce(firstIp.Ogrn), firstIp.FIO, cert);
        }

        /// <summary>
        /// Метод запроса выписки о юрлице/ип.
        /// </summary>
        /// <param name="inn">ИНН юрлица</param>
        /// <param name="ogrn">ОГРН юрлица</param>
        /// <param name="name">Полное название юрлица</param>
        /// <param name="cert">Сертификат для запроса-погружения в ЕГРЮЛ</param>
        private void RequestStatement(IInn inn, IOgrn ogrn, string name, X509Certificate2 cert)
        {
            // Polls the order status every 30 seconds, i.e. a 30 * 1000 = 30000 ms sleep between
            // checks.
            int secondsBetweenCheckState = 30;
            // A new Setup replaces the token source; the loop then stops without touching the
            // state of the new request.
            var requestSource = _cancellationTokenSource;
            Task.Factory.StartNew(_errorHandleService.CreateAction(this, "RequestStatementWithSignHandle", String.Empty,
                () => { },
                () =>
                {
                    try
                    {
                        // The statement is always ordered by OGRN, even for an INN request; the
                        // OGRN comes from the search result.
                        long orderId = _subSystem.QueryStatementWithSignaturesByOgrn(ogrn.StringRepresentation, cert);
                        // The status is read once before the loop, so an order that is already
                        // finished skips the wait.
                        var initialStatus = _subSystem.GetQueryStatus(orderId, cert);
                        if (_cancellationTokenSource != requestSource)
                            return;
                        RequestState = initialStatus;

                        // Any status other than InProgress ends polling. Only Ok downloads a
                        // statement; other statuses end with no dialog.
                        while (RequestState == (EgrulQueryStatus.InProcess))
                        {
                            Thread.Sleep(secondsBetweenCheckState * 1000); // ждать заданный интервал времени

                            var status = _subSystem.GetQueryStatus(orderId, cert);
                            if (_cancellationTokenSource != requestSource)
                                return;
                            RequestState = status;
                        }

                        if (RequestState == (EgrulQueryStatus.Success))
                        {
                            // загружаем выписку
                            byte[] content = _subSystem.DownloadStatementWithSignaturesPDF(orderId, cert);
                            if (_cancellationTokenSource != requestSource)
                                return;
                            using (var scope = _uowService.GetReadWriteScope(false))
                            {
                                // The statement is saved with its name, INN and OGRN, and the
                                // downloaded PDF bytes are its content.
                                _receivedStatement = _dalFacade.Repositories.OrderedStatementRepository
                                    .CreateNew()
                                    .FormatIs(OrderedStatementFormat.Pdf)
                                    .IsSignedStatement(true)
                                    .SetContent(content)
                                    .SetCompanyInfo(name, inn, ogrn)
                                    .CreatedIn(DateTime.Now)
                                    .Done();
                                _dalFacade.Repositories.OrderedStatementRepository.Save(_receivedStatement);
                                // Nothing is stored unless Commit runs; an exception before it
                                // goes to the catch block below.
                                scope.Commit();
                            }
                            // Subscribers are notified only after the statement has been
                            // committed.
                            _eventAggregator.GetEvent<EgrulOrderStatementCompleted>().Publish(null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while ordering, polling, downloading or saving is logged,
                        // shown to the user and ends the request as Error.
                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                        if (_cancellationTokenSource != requestSource)
                            return;
                        _dispatcherService.ExecuteInUIThread(() =>
                                ErrorRequest.Raise(ex.Message)
                                );
                        RequestState = EgrulQueryStatus.Error;
                    }
                    // Raised once after either outcome, so the view picks up the final state from
                    // this background thread.
                    RaisePropertyChanged(() => RequestState);
                }),
                    _cancellationTokenSource.Token);
        }

        /// <summary>
        /// Конфигурация команд модели представления
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["OpenStatemenetCommand"] = new DelegateCommand(OpenStatemenetHandle);
        }

        /// <summary>
        /// Обработчик на открытие выписки
        /// </summary>		
        private void OpenStatemenetHandle()
        {
            // Requires a statement received by RequestStatement, since the field is null before
            // that. The cast to object makes the null check a reference comparison, bypassing any
            // overloaded ==. The OGRN names the file, and the INN is used only when the OGRN is
            // null.
            var fileName = _receivedStatement.Ogrn != null ? _receivedStatement.Ogrn.StringRepresentation : _receivedStatement.Inn.StringRepresentation;
            // The file extension comes from the string value attribute on the statement's format.
            var extension = StringValueAttribute.GetStringValueFrom(_receivedStatement.FormatType);
            _executeHelper.CreateAndOpenTemp(fileName, extension, _receivedStatement.Content);
        }

        /// <summary>
        /// Токен отмены для действий группы
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Полученная выписка    
        /// </summary>
        private IOrderedStatement _receivedStatement;
	}
}
