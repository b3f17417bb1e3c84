using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Dialog for picking one employee of the connection's company from a paged, name-sorted list.
    /// The choice is returned through the callback given to Initialize.
    /// </summary>
    public class PribevioWorkersSelectionViewModel : WithCommandsViewModel, IPribevioWorkersSelectionViewModel
    {
        /// <summary>
        /// Сущность для работы с БД.
        /// </summary>
        private IPribevioDalFacade _dalFacade;
        protected IEventAggregator _eventAggregator;
        protected IRegionManager _regionManager;
		private IHostContentFactory _hostFactory;
		private readonly IWorkersDictionary _workersDictionary;
		private bool _canClose;
		private readonly ILoggerFacade _logger;
        /// <summary>
        /// Сервис по работе с Unit Of Work.
        /// </summary>
        protected IPribevioUoWService _uowService;
        private IWorkerInfo _selectedWorker;
        private List<IWorkerInfo> _workers;
        private int _totalItemsCount;
        private int _currentPageNumber;
        private List<IWorkerInfo> _currentPageItems;
        private Action<IWorkerInfo> _selectionResultAction;
        private bool _canSendRequest;


        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="regionManager"></param>
        /// <param name="hostFactory">Фабрика для создания контента в окне хоста.</param>
        /// <param name="logger"></param>
        /// <param name="dalFacade"></param>
        /// <param name="uowService">Сервис по работе с Unit Of Work.</param>
        /// <param name="workersDictionary">Справочник сотрудников.</param>
        public PribevioWorkersSelectionViewModel(
            IEventAggregator eventAggregator,
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            ILoggerFacade logger,
			IPribevioDalFacade dalFacade,
			IPribevioUoWService uowService,
			IWorkersDictionary workersDictionary
		)
        {
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _uowService = uowService;
            _logger = logger;
			_workersDictionary = workersDictionary;

			InfoDialog = new UserDialogRequest();

            ConfigureCommands();
        }

        /// <summary>
        /// Интерфейс для работы с диалогом сообщения
        /// </summary>
        public UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Список сотрудников
        /// </summary>
        public List<IWorkerInfo> Workers
        {
            get { return _workers; }
            set
            {
                _workers = value;
                RaisePropertyChanged(() => Workers);
            }
        }

        /// <summary>
        /// Общее количество элементов списка ФСГ.
        /// </summary>
        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            set
            {
                _totalItemsCount = value;
                RaisePropertyChanged(() => TotalItemsCount);
            }
        }

        /// <summary>
        /// Элементы списка, выводимые для отображения на текущей странице.
        /// </summary>
        public List<IWorkerInfo> CurrentPageItems
        {
            get { return _currentPageItems; }
            set
            {
                _currentPageItems = value;
                RaisePropertyChanged(() => CurrentPageItems);
            }
        }

        /// <summary>
        /// Номер текущей страницы.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                // No change notification is raised for the page number itself; only
                // CurrentPageItems notifies the view.
                _currentPageNumber = value;
                UpdateCurrentPageItems();
            }
        }

        /// <summary>
        /// Число элементов списка ФСГ, выводимых на одной странице.
        /// </summary>
        public int ItemsPerPage
        {
            // The page size is fixed at 11, and the slicing in UpdateCurrentPageItems relies on
            // it.
            get { return 11; }
        }

		/// <summary>
		/// Идет ли загрузка с сервера
		/// </summary>
		public bool IsBusy { get; }

		/// <summary>
		/// Инициализация данных.
		/// </summary>
		public void Initialize(IConnection selectedConnection, Action<IWorkerInfo> selectionResult)
        {
            // Must be set before any worker is selected, because HandleSelectWorker calls it
            // without a null check.
            _selectionResultAction = selectionResult;

            // selectedConnection and its Company must not be null. The short list supplies only
            // identifiers, and full data is loaded by them in one query.
            var workersShortInfo = _workersDictionary.GetWorkersShortInfo(selectedConnection.Company.InnString);
            var workersIds = workersShortInfo.Select(w => w.Identifier).ToList();

            var workerInfoParam = new WorkersDictionaryQueryParam()
            {
                WorkerIdentifiers = workersIds
            };
            // Sorting by last name, first name and patronymic fixes the order, so the same page
            // number always shows the same slice.
            var workersInfo = _workersDictionary.GetWorkersInfo(workerInfoParam).OrderBy(w => w.LastName).ThenBy(w => w.FirstName).ThenBy(w => w.Patronymic);
            Workers = workersInfo.ToList();

            TotalItemsCount = Workers.Count;
            // Setting the page number recomputes the slice, so it must come after Workers and
            // TotalItemsCount are set.
            CurrentPageNumber = 1;
        }

        private void ConfigureCommands()
        {
            _commands["Close"] = new DelegateCommand(HandleClose);
            _commands["SelectWorker"] = new DelegateCommand<IWorkerInfo>((IWorkerInfo worker) => HandleSelectWorker(worker));
        }

        private void HandleSelectWorker(IWorkerInfo worker)
        {
            // The caller receives the chosen worker before the dialog is asked to close.
            _selectionResultAction(worker);
            CanCloseDialog = true;
        }

        /// <summary>
        /// Обновление элементов для отображения на странице.
        /// </summary>
        private void UpdateCurrentPageItems()
        {
            // число элементов для отображения страницы.
            int pageItemsCount = ItemsPerPage;
            // индекс для начала страницы.
            int pageStartIndex = ItemsPerPage * (CurrentPageNumber - 1);
            // если вышли за границы массива сотрудников, корректируем число элементов для отображения страницы.
            if (pageStartIndex + pageItemsCount > TotalItemsCount)
            {
                // Trims the last page. For example, with 25 workers and page 3, start is 22, and
                // 22 + 11 = 33 > 25, so 3 items are shown.
                pageItemsCount = TotalItemsCount - pageStartIndex;
            }
            // With no workers, page 1 gives 0 items and CurrentPageItems keeps its earlier value,
            // which is null on the first Initialize.
            if (pageItemsCount == 0)
            {
                return;
            }
            CurrentPageItems = 
                Workers.Skip(pageStartIndex)
                .Take(pageItemsCount)
                .ToList();
            
        }

        private void HandleClose()
        {
            CanCloseDialog = true;
        }

        /// <summary>
        /// Setting this to true asks the view to close the dialog, either after a selection or on
        /// Close.
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the instance should be kept alive upon deactivation.
        /// </summary>
        /// <returns>
        /// This implementation always returns <see langword="false"/>.
        /// </returns>
        public bool KeepAlive
        {
            get { return false; }
        }
	}
}
