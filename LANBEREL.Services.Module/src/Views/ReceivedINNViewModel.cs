/*
 * Pages through received INN records from the infrastructure repository. It reloads on filter
 * changes, on RequestInnCompleted, on navigation to the view, and whenever the page number or page
 * size changes. The constructor loads nothing, so the first page appears on navigation or when the
 * view sets ItemsPerPage. Each load reads the total and the page within one read-only scope and
 * wraps each record in ReceivedInnAdapter. Requesting an INN opens a hosted dialog and navigates
 * its region to the request view; a completed request then refreshes the current page through the
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Services.Module.Events;
using LANBEREL.Services.Module.Views.ReceivedINN.Adapters;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Постраничный список полученных ИНН физических лиц; обновляется при смене фильтра и после
    /// каждого успешного запроса ИНН.
    /// </summary>
    internal class ReceivedINNViewModel : WithCommandsViewModel, IReceivedINNViewModel
    {
        private readonly IInfrastructureDalFacade _dalFacade;
        private readonly IInfrastructureUoWService _uowService;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;

        /// <summary>
        /// Never null: it starts empty, and a null filter is replaced with an empty one. UpdatePage
        /// writes paging values into this same object.
        /// </summary>
        private ReceivedInnQueryParam _lastQuery = new ReceivedInnQueryParam();
        private List<IReceivedInnAdapter> _currentPageItems = new List<IReceivedInnAdapter>();
        private int _totalItemsCount;
        /// <summary>
        /// While this is 0 or less, UpdatePage leaves the query's paging values as they are.
        /// </summary>
        private int _itemsPerPage;
        private int _currentPageNumber = 1;
        private bool _isBusy;
        private bool _canClose;

        public ReceivedINNViewModel(IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService, IEventAggregator eventAggregator,
            IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _regionManager = regionManager;
            _hostFactory = hostFactory;

            ErrorDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();

            _commands["RequestINN"] = new DelegateCommand(HandleRequestInn);
            _commands["Close"] = new DelegateCommand(() => CanCloseDialog = true);

            eventAggregator.GetEvent<ReceivedInnFilterChanged>().Subscribe(OnFilterChanged);
            // After a completed request the page number is kept and only the data reloads.
            eventAggregator.GetEvent<RequestInnCompleted>().Subscribe(o => UpdatePage());
        }

        public UserDialogRequest ErrorDialog { get; private set; }
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public List<IReceivedInnAdapter> CurrentPageItems
        {
            get { return _currentPageItems; }
            private set
            {
                _currentPageItems = value;
                RaisePropertyChanged(() => CurrentPageItems);
            }
        }

        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            private set
            {
                _totalItemsCount = value;
                RaisePropertyChanged(() => TotalItemsCount);
            }
        }

        public int ItemsPerPage
        {
            get { return _itemsPerPage; }
            set
            {
                _itemsPerPage = value;
                RaisePropertyChanged(() => ItemsPerPage);
                UpdatePage();
            }
        }

        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                _currentPageNumber = value;
                RaisePropertyChanged(() => CurrentPageNumber);
                UpdatePage();
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation is always confirmed by calling the callback with true.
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
            // Every arrival at the view reloads the current page from the repository.
            UpdatePage();
        }

        private void OnFilterChanged(ReceivedInnQueryParam query)
        {
            // A null filter is treated as having no conditions.
            _lastQuery = query ?? new ReceivedInnQueryParam();
            // The field is set directly and the change is announced by hand, because the
            // CurrentPageNumber setter would run one more load before the reload below.
            _currentPageNumber = 1;
            RaisePropertyChanged(() => CurrentPageNumber);
            UpdatePage();
        }

        /// <summary>
        /// Загружает текущую страницу по последнему фильтру.
        /// </summary>
        private void UpdatePage()
        {
            IsBusy = true;
            try
            {
                using (_uowService.GetReadonlyScope())
                {
                    var repository = _dalFacade.Repositories.ReceivedInnRepository;
                    // The total is read with GetTotalCount on every refresh, before the page
                    // itself is loaded.
                    TotalItemsCount = repository.GetTotalCount();
                    if (ItemsPerPage > 0)
                    {
                        _lastQuery.TakeCount = ItemsPerPage;
                        // Example: page 2 with 25 items per page sets TakeCount 25 and SkipCount
                        // 25, which returns records 26 to 50.
                        _lastQuery.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;
                    }
                    // Each record is wrapped in ReceivedInnAdapter and cast to the interface. The
                    // list is replaced as a whole, so CurrentPageItems raises its notification.
                    CurrentPageItems = repository.GetReceivedInns(_lastQuery)
                        .Select(i => (IReceivedInnAdapter)new ReceivedInnAdapter(i))
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                // Errors show only as a dialog, the previous page stays shown, and IsBusy is still
                // cleared in finally.
                ErrorDialog.Raise(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void HandleRequestInn()
        {
            // A new host is created for each request; the dialog is raised with that host, and
            // then the host's region is navigated to RequestINNView.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.RequestINNView);
        }
    }
}
