using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Specifications;
using LANBEREL.Edo.Module.Constants;
using LANBEREL.Edo.Module.Enums;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Модель представления для дерева навигации ЭДО.
    /// </summary>
    public class EdoTreeViewModel : BaseViewModel, IEdoTreeViewModel
    {
        /// <summary>
        /// Менеджер регионов.
        /// </summary>
        protected IRegionManager _regionManager;
        /// <summary>
        /// Coстав ЭДО.
        /// </summary>
        protected IEnumerable<ICompany> _companies;

        /// <summary>
        /// Агрегатор событий.
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Unit of work сервис.
        /// </summary>
        protected IEdoUoWService _uowService;


        protected IEdoDalFacade _dalFacade;

        /// <summary>
        /// Соединение для которого заполняется дерево.
        /// </summary>
        private IConnection _connection;

        /// <summary>
        /// Состояние меню навигации по документам.
        /// </summary>
        protected NavigationTreeNodes _state;

        /// <summary>
        /// Счетчики
        /// </summary>
        protected IEdoReportingStatisticRepository _reportingStatistic;

        #region счетчики

        /// <summary>
        /// Кол-во документов поступивших на обработку
        /// </summary>
        private long _attentionDocumentsCount;
        /// <summary>
        /// кол-во входящих документов
        /// </summary>
        private long _incomingCount;
        /// <summary>
        /// Кол-во исходящих документов неподписанных
        /// </summary>
        private long _outgoingCount;
        /// <summary>
        /// Кол-во исходящих документов подписанных
        /// </summary>
        private long _processingCount;
        /// <summary>
        /// Кол-во загрязнённых исходящих документов неподписанных
        /// </summary>
        private long _dirtyCount;
        /// <summary>
        /// Кол-во документов с ошибками
        /// </summary>
        private long _errorsCount;

        /// <summary>
        /// кол-во документов которые не обработаны машиной обработки входящих документов
        /// </summary>
        private long _notProcessedCount;

        #endregion


        /// <summary>
        /// Спецификации
        /// </summary>
        private ISpecificationsSets _specificationsSets;

        /// <summary>
        /// Сервис обработки ошибок
        /// </summary>
        private IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Команды
        /// </summary>
        protected ICommandCollection<NavigationTreeNodes> _commands;

        /// <summary>
        /// Команды для контекстного меню
        /// </summary>
        protected CommandCollection _contextMenuCommands;

        /// <summary>
        /// Событие изменения состояния дерева.
        /// </summary>
        private EdoTreeViewStateChanged _stateChangedEvent;

        /// <summary>
        /// Событие, уведомляющее что нужно обновить фильтр списка документов.
        /// </summary>
        private EdoDocumentsFilterChangedEvent _filterEvent;
        /// <summary>
        /// Событие, уведомляющее что нужно обновить фильтр списка грязных документов.
        /// </summary>
        private EdoDirtyDocumentsFilterChangedEvent _dirtyFilterEvent;

        /// <summary>
        /// Состояние приложения
        /// </summary>
        private IApplicationState _appState;

        private readonly IErrorListViewFactory _errorsViewFactory;
        private readonly INotProcessedListViewFactory _notProcessedViewFactory;

        /// <summary>
        /// Кол-во непросмотренных входящих документов
        /// </summary>
        private long _incomingNotViewedCount;
        /// <summary>
        /// Кол-во непросмотренных исходящих документов
        /// </summary>
        private long _outgoingNotViewedCount;
        /// <summary>
        /// Кол-во непросмотренных документов готовых к отправке
        /// </summary>
        private long _processingNotViewedCount;


        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="EdoTreeViewModel"/>.
        /// </summary>
        /// <param name="eventAggregator">Агрегатор событий.</param>
        /// <param name="regionManager"> Менеджер регионов</param>
        /// <param name="errorsHandlerService"> Сервис обработки ошибок</param>
        /// <param name="uowService"> Unit of work сервис</param>
        /// <param name="errorsViewFactory"> фабрика web-форм с ошибками</param>
        /// <param name="reportingStatistic">Сервис счетчиков</param>
        /// <param name="notProcessedViewFactory">фабрика web-форм с документами не обработанными машиной обработки входящих документов</param>
        public EdoTreeViewModel(IEventAggregator eventAggregator,
                                IRegionManager regionManager,
                                IEdoDalFacade dalFacade,
                                IEdoUoWService uowService,
                                IErrorsHandlerService errorsHandlerService, 
                                IApplicationState appState, 
                                IEdoReportingStatisticRepository reportingStatistic, 
                                IErrorListViewFactory errorsViewFactory,
                                INotProcessedListViewFactory notProcessedViewFactory)
        {
            // Specifications are read from the facade once here; they are not looked up again when
            // the facade changes later.
            _specificationsSets = dalFacade.Specifications;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _errorsHandlerService = errorsHandlerService;
            _appState = appState;
            _reportingStatistic = reportingStatistic;
            _errorsViewFactory = errorsViewFactory;
            _notProcessedViewFactory = notProcessedViewFactory;


            // Commands are built before any view binds to Commands or ContextMenuCommands, so the
            // getters never return null after construction.
            ConfigureCommands();

            // Subscriptions made here stay alive until Dispose, which unsubscribes the same
            // handlers.
            ConfigurateEvents();
        }

        /// <summary>
        /// Событие изменения счетчиков
        /// </summary>
        public event EventHandler CountChanged;

        /// <summary>
        /// Команды для контекстного меню
        /// </summary>
        public ICommandCollection ContextMenuCommands { get { return _contextMenuCommands; } }
        /// <summary>
        /// Возвращает команды модуля
        /// </summary>
        public ICommandCollection<NavigationTreeNodes> Commands
        {
            get { return _commands; }
        }

        /// <summary>
        /// Возвращает или задает состав ЭДО.
        /// </summary>
        public IEnumerable<ICompany> Companies
        {
            get { return _companies; }
            set
            {
                _companies = value;
                RaisePropertyChanged(() => Companies);
            }
        }

        /// <summary>
        /// Возвращает или задает соединение.
        /// </summary>
        public IConnection Connection
        {
            get { return _connection; }
            set
            {
                _connection = value;
                // Setting the connection starts a background counter refresh. Every query, command
                // and path string reads _connection, so it must be set before any node command
                // runs.
                RefreshCounters();
            }
        }

        /// <summary>
        /// Возвращает тип модуля, для которого предназначена эта модель представления.
        /// </summary>
        public ModuleType ModuleType
        {
            get { return ModuleType.Edo; }
        }

        public long AttentionDocumentsCount
        {
            get { return _attentionDocumentsCount; }
        }

        public void Dispose()
        {
            // Dropping subscribers stops a refresh that is still running from calling back into
            // disposed listeners after the task finishes.
            CountChanged = null;

            UnsubscribeEvents();
        }

        public long IncomingCount
        {
            get { return _incomingCount; }
           
        }

        public long OutgoingCount
        {
            get { return _outgoingCount; }          
        }

        public long ProcessingCount
        {
            get { return _processingCount; }          
        }

        public long DirtyCount
        {
            get { return _dirtyCount; }
        }

        public long ErrorsCount
        {
            get { return _errorsCount; }
        }

        public long NotProcessedCount
        {
            get { return _notProcessedCount; }
        }

        #region Фильтры
        /// <summary>
        /// Фильтр для формирования запроса для получения всех документов направленных организации.
        /// </summary>
        private EdoDocumentQueryParam DocumentsQueryForConnection
        {
            get
            {
                // Each call builds a new parameter object. The Query* properties change their own
                // copy, so one filter never leaks into another.
                return new EdoDocumentQueryParam
                {
                    RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() },
                    ShownDocuments = true
                };
            }
        }
        #endregion

        /// <summary>
        /// Сконфигурировать команды
        /// </summary>
        private void ConfigureCommands()
        {
            _commands = new CommandCollection<NavigationTreeNodes>();


            _commands[NavigationTreeNodes.IncomingNode] = new DelegateCommand(HandleIncomingCommand);
            _commands[NavigationTreeNodes.OutgoingNode] = new DelegateCommand(HandleOutgoingCommand);
            _commands[NavigationTreeNodes.ProcessingNode] = new DelegateCommand(HandleReadyToSendCommand);
            _commands[NavigationTreeNodes.DirtyNode] = new DelegateCommand(HandleDirtyCommand);
            _commands[NavigationTreeNodes.ErrorNode] = new DelegateCommand(HandleErrorCommand);
            _commands[NavigationTreeNodes.NotProcessedNote] = new DelegateCommand(HandleNotProcessedCommand);

            _contextMenuCommands = new CommandCollection();

            // The "SetViewed" action is disabled for archived companies. CanExecute reads
            // _connection, so it throws if no connection is set.
            _contextMenuCommands["SetViewed"] = new DelegateCommand<NavigationTreeNodes?>(SetViewed, x => _connection.Company.IsArchive==false);


        }

        /// <summary>
        /// Фильтр для формирования запроса для получения всех обработанных и готовых к отправке документов.
        /// </summary>
        private EdoDocumentQueryParam QueryForReadyToSend
        {
            get
            {
                var result = DocumentsQueryForConnection;

                // Only the status is narrowed here, and the direction stays open. The
                // ready-to-send list can therefore hold documents of either direction for this
                // connection.
                result.Status = EdoStatementStatus.ReadyToSend;

                return result;
            }
        }

        /// <summary>
        /// Фильтр для формирования запроса для получения всех исходящих документов.
        /// </summary>
        private EdoDocumentQueryParam QueryForOutgoing
        {
            get
            {
                var result = DocumentsQueryForConnection;

                result.Direction = TransactionDirection.Out;
                // GetDirty is set to false so dirty documents stay out of the outgoing list. They
                // get their own node and filter.
                result.GetDirty = false;                
                
                return result;

            }

        }

        /// <summary>
        /// Фильтр для формирования запроса для получения всех входящих документов.
        /// </summary>
        private EdoDocumentQueryParam QueryForIncoming
        {
            get
            {
                var result = DocumentsQueryForConnection;

                result.Direction = TransactionDirection.In;
				result.GetDirty = false;

				return result;


            }

        }

        /// <summary>
        /// Обрабатывает команду перехода к списку грязных документов.
        /// </summary>
        private void HandleDirtyCommand()
        {
            _state = NavigationTreeNodes.DirtyNode;

            // Both regions are navigated before the filter is published, so the dirty list view
            // exists to receive the filter event.
            _regionManager.RequestNavigate("edo:ContentPanelRegion", ViewNames.EdoDirtyDocumentsView);

            _regionManager.RequestNavigate("edo:DirtyDocumentFilterRegion", ViewNames.DirtyDocumentsListFilterView);

            //для грязных документов делаем отдельный фильтр
            //т.к. в них данные должны остаться именно такими какие они есть
            //при любом применении фильтра
            EdoDocumentQueryParam result = new EdoDocumentQueryParam
            {
                GetDirty = true,
                Types = LANBEREL.Edo.Repository.Constants.LetterDocTypes.ToList(),
                RelatedConnectionsIdentifiers = new List<string> { _connection.Identifier.ToString() }
            };

            _dirtyFilterEvent.Publish(new EdoDirtyFilterChangedArg(_connection, result));

            _stateChangedEvent.Publish(NavigationTreeNodes.DirtyNode);
        }

        /// <summary>
        /// Обрабатывает команду перехода к просмотру документов готовых к отправке.
        /// </summary>
        private void HandleReadyToSendCommand()
        {
            _state = NavigationTreeNodes.ProcessingNode;

            ShowExchangesList(new DocumentsFilterArgs(QueryForReadyToSend, GetNavigationPathString(_state)), _state);
        }

        /// <summary>
        /// Обрабатывает команду перехода к просмотру исходящих документов.
        /// </summary>
        private void HandleOutgoingCommand()
        {
            _state = NavigationTreeNodes.OutgoingNode;

            ShowExchangesList(new DocumentsFilterArgs(QueryForOutgoing, GetNavigationPathString(_state)), _state);
        }

        /// <summary>
        /// Обрабатывает команду перехода к просмотру входящих документов.
        /// </summary>
        private void HandleIncomingCommand()
        {
            _state = NavigationTreeNodes.IncomingNode;

            ShowExchangesList(new DocumentsFilterArgs(QueryForIncoming, GetNavigationPathString(_state)), _state);
        }

        /// <summary>
        /// Opens the error list for this connection in the content panel. It uses a factory-made
        /// view instead of region navigation, so the region is cleared first.
        /// </summary>
        private void HandleErrorCommand()
        {
            _state = NavigationTreeNodes.ErrorNode;

            var errorsView = _errorsViewFactory.GetErrorsView(_connection.Company,
                new List<string> { _connection.Identifier.ToString() },
                ModuleType.Edo,
                GetNavigationPathString(NavigationTreeNodes.ErrorNode));

            // Clearing before adding keeps exactly one view in the content panel. Without it,
            // views from earlier selections would pile up.
            _regionManager.ClearRegionSafely("edo:ContentPanelRegion");
            _regionManager.AddToRegion("edo:ContentPanelRegion", errorsView);
        }
        /// <summary>
        /// Works the same way as HandleErrorCommand, but shows documents not yet processed by the
        /// incoming processing machine.
        /// </summary>
        private void HandleNotProcessedCommand()
        {
            _state = NavigationTreeNodes.NotProcessedNote;

            var view = _notProcessedViewFactory.GetNotProcessedView(_connection.Company,
                new List<string> { _connection.Identifier.ToString() },
                ModuleType.Edo,
                GetNavigationPathString(NavigationTreeNodes.NotProcessedNote));

            _regionManager.ClearRegionSafely("edo:ContentPanelRegion");
            _regionManager.AddToRegion("edo:ContentPanelRegion", view);
        }


        /// <summary>
        /// Конфигурирует события.
        /// </summary>
        private void ConfigurateEvents()
        {
            _stateChangedEvent = _eventAggregator.GetEvent<EdoTreeViewStateChanged>();

            _dirtyFilterEvent = _eventAggregator.GetEvent<EdoDirtyDocumentsFilterChangedEvent>();

            _filterEvent = _eventAggregator.GetEvent<EdoDocumentsFilterChangedEvent>();

            _eventAggregator.GetEvent<RecalcTreeCounters>()
                .Subscribe(RecalculateTreeCounters, ThreadOption.UIThread);

            _eventAggregator.GetEvent<TreesCountersRecalsEvent>()
                .Subscribe(UpdateTreeCounters);
        }

        /// <summary>
        ///  Обрабатывает отписку от событий
        /// </summary>
        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<RecalcTreeCounters>().Unsubscribe(RecalculateTreeCounters);
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Unsubscribe(UpdateTreeCounters);
        }

        /// <summary>
        /// Обновляет счетчиков в деревве 
        /// </summary>
        private void UpdateTreeCounters(TreesCountersRecalsEvent obj)
        {
            RefreshCounters();
        }

        /// <summary>
        /// Refreshes only when the event names this tree's connection. Comparison is by identifier,
        /// not by reference.
        /// </summary>
        private void RecalculateTreeCounters(IConnection connection)
        {
            if (connection.IsNull())
            {
                return;
            }

            if (connection.Identifier == _connection.Identifier)
            {
                RefreshCounters();
            }
        }

        /// <summary>
        /// Обработчик события выбора пункта контекстного меню "Пометить все документы просмотренными"
        /// </summary>
        private void SetViewed(NavigationTreeNodes? node)
        {
            if (node == null)
            {
                return;
            }
            var docsFilter = DocumentsQueryForConnection;

            switch (node)
            {
                // Only the incoming, outgoing and ready-to-send groups can be marked viewed. Every
                // other node, including unknown values, does nothing.
                case NavigationTreeNodes.ExchangeNodes:
                case NavigationTreeNodes.AllNodes:
                case NavigationTreeNodes.DirtyNode:
                case NavigationTreeNodes.ErrorNode:
                case NavigationTreeNodes.NotProcessedNote:                
                default:
                    return;
                case NavigationTreeNodes.IncomingNode:
                    {
                        docsFilter = QueryForIncoming;
                        break;
                    }
                case NavigationTreeNodes.OutgoingNode:
                    {
                        docsFilter = QueryForOutgoing;
                        break;
                    }
                case NavigationTreeNodes.ProcessingNode:
                    {
                        docsFilter = QueryForReadyToSend;
                        break;
                    }
            }

            // Restricting to unviewed documents makes the affected count equal the number actually
            // switched. The counter decrement below depends on that.
            docsFilter.Viewed = false;// выставляем это значение чтобы выполнить отбор только непросмотренных документов

            int affectedCount = 0;

            using (var uof = _uowService.GetScope())
            {
                affectedCount = _dalFacade.Repositories.DocumentRepository.SetViewed(docsFilter);

                // The commit comes before the counters are decremented and republished, so the new
                // counters reflect persisted data.
                uof.Commit();
            }

            //уменьшаем значение счетчика количество документов ждущих обработки
            //на количество документов которое изменило значение просмотренно
            for (int i = 0; i < affectedCount; i++)
			{
                  // The counter is lowered once per changed document. For example, 5 affected
                  // documents decrement EdoMarkedViewedAll 5 times. A count of zero leaves it
                  // untouched.
                  _reportingStatistic.DecrementCounter(_connection.Company, CounterType.EdoMarkedViewedAll);

            }

            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            
            //сбрасываем флаг, чтобы получить документы из выбранной группы
            docsFilter.Viewed = null;

            // The list is reopened in the same group with the same filter but with Viewed cleared,
            // so already-viewed documents show again.
            _state = node.Value;

            //надо обновить и список документов (причем с тем же фильтром и в той же ветке, просто с новыми данными)
            ShowExchangesList(new DocumentsFilterArgs(docsFilter, GetNavigationPathString(_state)),_state);
        }

        private void RefreshCounters()
        {
            // Counters are read off the UI thread, then property change notifications are raised
            // through the UI dispatcher. Both steps are wrapped by the error handler service.
            Task.Factory.StartNew(_errorsHandlerService.CreateAction<EdoTreeViewModel>(this, "RefreshCounters",
                "Start Task", () =>
                {
                    CalcCounters();
                }
                )).ContinueWith(t => UIThreadDispatcher.Instance.Invoke(_errorsHandlerService.CreateAction<EdoTreeViewModel>(this, "RefreshCounters",
                "Continue Task", () =>
                {
                    RaiseCounters();
                })));
        }

        /// <summary>
        /// Runs on a worker thread and writes the fields without locking. Values become visible to
        /// bindings only through RaiseCounters.
        /// </summary>
        private void CalcCounters()
        {
            var company = _connection.Company;

            _incomingCount = _reportingStatistic.GetCounter(company, CounterType.Incoming);
            _outgoingCount = _reportingStatistic.GetCounter(company, CounterType.Outgoing);
            _processingCount = _reportingStatistic.GetCounter(company,CounterType.Processing);
            _dirtyCount = _reportingStatistic.GetCounter(company, CounterType.Dirty);
            _errorsCount = _reportingStatistic.GetCounter(company, CounterType.Error);
            _notProcessedCount = _reportingStatistic.GetCounter(company, CounterType.NotProcessed);
            _attentionDocumentsCount = _reportingStatistic.GetCounter(company, CounterType.EdoMarkedViewedAll);
        }

        private void RaiseCounters()
        {
            RaisePropertyChanged(() => IncomingCount);
            RaisePropertyChanged(() => OutgoingCount);
            RaisePropertyChanged(() => ProcessingCount);
            RaisePropertyChanged(() => DirtyCount);
            RaisePropertyChanged(() => ErrorsCount);
            RaisePropertyChanged(() => NotProcessedCount);
            RaisePropertyChanged(() => AttentionDocumentsCount);

            if (CountChanged != null)
                CountChanged(this, new EventArgs());
        }

        /// <summary>
        /// Показывает список документов
        /// </summary>
        /// <param name="filter">Фильтр запроса отображаемых документов</param>
        /// <param name="node">Навигационный узел</param>
        private void ShowExchangesList(DocumentsFilterArgs filter, NavigationTreeNodes node)
        {
            _regionManager.RequestNavigate("edo:ContentPanelRegion", ViewNames.EdoExchangesListView);
            _regionManager.RequestNavigate("edo:OrderedDocumentsFilter", ViewNames.DocumentsFilterView);

            // The tree state is published before the filter, so listeners know the active node
            // when the new filter arrives.
            _stateChangedEvent.Publish(node);

            _filterEvent.Publish(filter);
        }

        /// <summary>
        /// формирует текстоввую строку для последующего отображения пути до страницы
        /// </summary>
        private string GetNavigationPathString(NavigationTreeNodes node)        
        {
            var stb = new StringBuilder();

            stb.Append(_connection.Company.TitleWithComment);

            // Builds a path such as "Company/All/Incoming". None yields only the company title,
            // AllNodes ends after "All", and ExchangeNodes adds its own description.
            if (!node.Equals(NavigationTreeNodes.None))
            {
                stb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.AllNodes));

                if (node.Equals(NavigationTreeNodes.ExchangeNodes))
				{
                    stb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(NavigationTreeNodes.ExchangeNodes));
                }
                else if (!node.Equals(NavigationTreeNodes.AllNodes) && !node.Equals(NavigationTreeNodes.ExchangeNodes))
				{
                    stb.AppendFormat("/{0}", EnumDescriptionAttribute.GetEnumDescriptionFrom(node));
                }
            }
            
            return stb.ToString();
        }
    }
}
