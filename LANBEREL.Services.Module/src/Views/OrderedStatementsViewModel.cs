/*
 * Shows one page of ordered statements from the ordered-statement repository and lets the user
 * sort, open, delete and order new ones. Every reload goes through UpdateDocumentsPerPage, which
 * runs on a worker task under _loadLock, reads through a unit-of-work scope and replaces
 * OrderedStatements. Page changes, filter events, completed orders and deletions all end in that
 * method. The filter arrives through the event aggregator as a DocumentQueryParam kept in
 * _lastQuery, and each load fills in paging and ordering on it. Sort flags only reorder the page
 * already in memory, and column visibility is read and written straight through the
 * disabled-columns repository.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Services.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Repository.CommonTypes;

namespace LANBEREL.Services.Module.Views
{
    public class OrderedStatementsViewModel : WithCommandsViewModel, IOrderedStatementsViewModel
    {
        #region Поля

        private bool _isDateSortAsc;
        private bool _isInnSortAsc;
        private bool _isOgrnSortAsc;
        private bool _isCompanyNameSortAsc;
        private bool _isBusy;
        private bool _isShowSettings;

        private ObservableCollection<IOrderedStatement> _orderedStatements;

        private IServicesUoWService _uowService;
        private IServicesDalFacade _dataFacade;
        private IEventAggregator _eventAggregator;
        private IShellExecuteHelper _externalHelper;

        private IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Source for the load currently in flight. Each new load cancels it and replaces it, so
        /// only the latest load's token decides whether results are published.
        /// </summary>
        private CancellationTokenSource _cancelToken;

        /// <summary>
        /// Serializes the worker tasks so two loads never change _lastQuery or query the repository
        /// at the same time.
        /// </summary>
        private readonly object _loadLock = new object();

        private IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;

        /// <summary>
        /// Set while an error dialog from a failed load is open and cleared by its close command,
        /// so repeated failures show one dialog rather than a stack of them.
        /// </summary>
        private Boolean ExceptionBlock;

        /// <summary>
        /// Current filter. The filter-changed event replaces it as a whole, and every load then
        /// changes its paging, ordering and WithoutContractor values.
        /// </summary>
        private DocumentQueryParam _lastQuery;

        /// <summary>
        /// One-based page index, set to 1 in the constructor.
        /// </summary>
        private Int32 _currentPageNumber;
        private Int32 _totalItemsCount;
        private Int32 _itemsPerPage;

        #endregion

        public OrderedStatementsViewModel(IServicesUoWService uowService, IServicesDalFacade dataFacade, IEventAggregator aggregator,
            IShellExecuteHelper externalHelper, IErrorsHandlerService errorsHandlerService, IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _uowService = uowService;
            _dataFacade = dataFacade;
            _eventAggregator = aggregator;
            _externalHelper = externalHelper;
            _errorsHandlerService = errorsHandlerService;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _currentPageNumber = 1;
            // Starts as an empty filter so the first load has a query to fill in before any filter
            // event arrives.
            _lastQuery = new DocumentQueryParam();

            OrderedStatements = new ObservableCollection<IOrderedStatement>();

            // Диалоги общения с нижним слоем

            UserRequest = new UserDialogRequest();

            // ErrorDialog reports failures from loads and from opening a statement, while
            // UserRequest asks the user to confirm a deletion.
            ErrorDialog = new UserDialogRequest();

            DialogRequest = new CanCloseUserDialogRequestt();

            // Конфигурирование комманд

            ConfigureCommands();

            // Подписка на события

            SubscribeEvents();
            
            // Загружаем первую страницу

            UpdateDocumentsPerPage(true);
        }

        #region IOrderedStatementViewModel

        public Boolean IsDateSortAsc
        {
            get { return _isDateSortAsc; }
            set
            {
                _isDateSortAsc = value;
                // Reorders only the statements already on the current page, in memory, and does
                // not rerun the repository query: true gives oldest first, false newest first. The
                // INN, OGRN and company-name flags below work the same way.
                OrderedStatements = SortByDate(OrderedStatements).ToObservableCollection();
                RaisePropertyChanged(() => IsDateSortAsc);
            }
        }

        public Boolean IsInnSortAsc
        {
            get { return _isInnSortAsc; }
            set 
            {
                _isInnSortAsc = value;
                OrderedStatements = SortByInn(OrderedStatements).ToObservableCollection();
                RaisePropertyChanged(() => IsInnSortAsc);
            }
        }

        public Boolean IsOgrnSortAsc
        {
            get { return _isOgrnSortAsc; }
            set 
            {
                _isOgrnSortAsc = value;
                OrderedStatements = SortByOgrn(OrderedStatements).ToObservableCollection();
                RaisePropertyChanged(() => IsOgrnSortAsc);
            }
        }

        public Boolean IsCompanyNameSortAsc
        {
            get { return _isCompanyNameSortAsc; }
            set 
            { 
                _isCompanyNameSortAsc = value;
                OrderedStatements = SortByCompanyName(OrderedStatements).ToObservableCollection();
                RaisePropertyChanged(() => IsCompanyNameSortAsc);
            }
        }

        /// <summary>
        /// The setter replaces the whole collection rather than changing its items, so bindings see
        /// one property change per load or sort.
        /// </summary>
        public ObservableCollection<IOrderedStatement> OrderedStatements
        {
            get { return _orderedStatements; }
            set
            {
                _orderedStatements = value;
                RaisePropertyChanged(() => OrderedStatements);
            }
        }

        public UserDialogRequest UserRequest { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
                
        public Boolean IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public Int32 CurrentPageNumber
        {
            get { return _currentPageNumber; }
            // Reloads the page but keeps the stored total, and raises no PropertyChanged itself.
            // Example: setting 3 with 20 items per page loads items 41 to 60.
            set 
            {
                _currentPageNumber = value;
                UpdateDocumentsPerPage(false);
            }
        }

        public Int32 TotalItemsCount
        {
            get { return _totalItemsCount; }
            set 
            {
                _totalItemsCount = value;
                RaisePropertyChanged(() => TotalItemsCount);
            }
        }

        public Int32 ItemsPerPage
        {
            get { return _itemsPerPage; }
            set 
            {
                _itemsPerPage = value;
                RaisePropertyChanged(() => ItemsPerPage);
            }
        }

        /// <summary>
        /// Saves a column flag in its own Required scope and commits it at once, so each change is
        /// stored separately.
        /// </summary>
        private void SetDisableColumn(ServiceColumns column, Boolean value)
        {
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                _dataFacade.Repositories.DisabledColumnsRepository.SetDisabledColumn(column, value);
                scope.Commit();
            }
        }

        /// <summary>
        /// Reads without committing and returns the inverse of IsColumnDisabled, so a column counts
        /// as shown unless the repository marks it disabled.
        /// </summary>
        private Boolean GetDisableColumn(ServiceColumns column)
        {
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                return !_dataFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(column);
        }

        public Boolean IsShowSettings
        {
            get { return _isShowSettings; }
            set 
            {
                _isShowSettings = value;
                RaisePropertyChanged(() => IsShowSettings);
            }
        }

        /// <summary>
        /// Visibility is not cached: every get reads the repository, and every set writes to it and
        /// then raises PropertyChanged so bindings read the value again.
        /// </summary>
        public Boolean IsShowDate
        {
            get { return GetDisableColumn(ServiceColumns.OrderStatements_Date); }
            set 
            { 
                SetDisableColumn(ServiceColumns.OrderStatements_Date, value);
                RaisePropertyChanged(() => IsShowDate);
            }
        }

        public Boolean IsShowOgrn
        {
            get { return GetDisableColumn(ServiceColumns.OrderStatements_Ogrn); }
            set 
            {
                SetDisableColumn(ServiceColumns.OrderStatements_Ogrn, value);
                RaisePropertyChanged(() => IsShowOgrn);
            }
        }

        public Boolean IsShowName
        {
            get { return GetDisableColumn(ServiceColumns.OrderStatements_Name); }
            set 
            {
                SetDisableColumn(ServiceColumns.OrderStatements_Name, value);
                RaisePropertyChanged(() => IsShowName);
            }
        }

        public Boolean IsShowInn
        {
            get { return GetDisableColumn(ServiceColumns.OrderStatements_Inn); }
            set 
            {
                SetDisableColumn(ServiceColumns.OrderStatements_Inn, value);
                RaisePropertyChanged(() => IsShowInn);
            }
        }
        #endregion

        #region Реализация INavigationAware
        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation request to its view.
        /// </summary>
        public Boolean IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion


        #region Обработчики событий шины

        private void SubscribeEvents()
        {
            // A completed order reloads the list with a fresh count, while a filter change
            // replaces the query and returns to page 1.
            _eventAggregator.GetEvent<EgrulOrderStatementCompleted>().Subscribe(OnEgrulOrderStatementCompleted);
            _eventAggregator.GetEvent<EgrulOrderStatementFilterChanged>().Subscribe(OnEgrulOrderStatementFilterChanged);
        }
        #endregion

        #region Вспомогательные методы
        private void ConfigureCommands()
        {
            // Commands are stored by key in the inherited collection, and the two statement
            // commands take the statement as their parameter.
            _commands["RemoveStatement"] = new DelegateCommand<IOrderedStatement>(HandleRemoveStatement);
            _commands["OpenStatement"] = new DelegateCommand<IOrderedStatement>(HandleOpenStatement);

            _commands["GetEgrul"] = new DelegateCommand(HandleGetEgrul);
            _commands["GetEgrip"] = new DelegateCommand(HandleGetEgrip);
        }

        /// <summary>
        /// Loads the current page on a worker task. Loads run one at a time, and a newer call
        /// cancels the older token, so an older load does not overwrite the list. When
        /// recalcItemsCount is true, the total is counted before the page is fetched.
        /// </summary>
        private void UpdateDocumentsPerPage(bool recalcItemsCount)
        {
            // Set on the calling thread before the task starts and cleared by the continuation.
            IsBusy = true;

            // Cancelling the previous source stops an older load that has not started yet. An
            // older load that is already running drops its results at the token check.
            if (_cancelToken.IsNotNull())
                _cancelToken.Cancel();

            _cancelToken = new CancellationTokenSource();
            var token = _cancelToken.Token;

            // The continuation shares the token, so for a superseded load it is cancelled and
            // IsBusy is left for the newest load to clear.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // A load blocked here waits for the previous one to finish before it reads or
                    // changes _lastQuery.
                    lock (_loadLock)
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                    {
                        var repository = _dataFacade.Repositories.OrderedStatementRepository;

                        // Forced on every load, whatever the incoming filter carried.
                        _lastQuery.WithoutContractor = true;

                        if (recalcItemsCount)
                        {
                            // Paging is cleared first so the count covers every matching
                            // statement, not just one page.
                            _lastQuery.SkipCount = null;
                            _lastQuery.TakeCount = null;

                            TotalItemsCount = (Int32)repository.QueryCount(_lastQuery);
                        }

                        // The query always orders newest first, matching the IsDateSortAsc reset
                        // below.
                        _lastQuery.OrderByCreationDate = OrderBy.Desc;
                        _lastQuery.TakeCount = ItemsPerPage;
                        // Example: page 3 with 20 items per page skips 40 and takes 20.
                        _lastQuery.SkipCount = (CurrentPageNumber-1) * ItemsPerPage;

                        var statements = repository.Query(_lastQuery).ToObservableCollection();

                        // Checked after the query, so a superseded load still does its database
                        // work but never replaces the list.
                        if (token.IsCancellationRequested)
                            return;

                        OrderedStatements = statements;

                        // Resets the date flag, whose setter reorders the new page newest first
                        // and notifies the view. The other sort flags keep their values.
                        IsDateSortAsc = false;
                    }
                }
                catch (Exception ex)
                {
                    if (!ExceptionBlock)
                    {
                        ExceptionBlock = true;

                        // The dialog is raised on the UI thread because this code runs on the
                        // worker task.
                        UIThreadDispatcher.Instance.Invoke(() =>
                        {
                            ErrorDialog.Raise(ex.Message, CommandInfo.GetInfo("utility:CloseCommand", () =>
                                {
                                    // Error reporting resumes only once the user closes the
                                    // dialog.
                                    ExceptionBlock = false;
                                }));
                        });
                    }
                }
            }, _cancelToken.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default).
            ContinueWith(t => IsBusy = false, _cancelToken.Token);
        }

        /// <summary>
        /// Each sort helper orders by one field, ascending when its flag is true and descending
        /// otherwise, using the default comparer of that field's type.
        /// </summary>
        private IEnumerable<IOrderedStatement> SortByDate(IEnumerable<IOrderedStatement> items)
        {
            return _isDateSortAsc ? items.OrderBy(i => i.CreationDate) : items.OrderByDescending(i => i.CreationDate);
        }

        private IEnumerable<IOrderedStatement> SortByInn(IEnumerable<IOrderedStatement> items)
        {
            return _isInnSortAsc ? items.OrderBy(i => i.Inn) : items.OrderByDescending(i => i.Inn);
        }

        private IEnumerable<IOrderedStatement> SortByOgrn(IEnumerable<IOrderedStatement> items)
        {
            return _isOgrnSortAsc ? items.OrderBy(i => i.Ogrn) : items.OrderByDescending(i => i.Ogrn);
        }

        private IEnumerable<IOrderedStatement> SortByCompanyName(IEnumerable<IOrderedStatement> items)
        {
            return _isCompanyNameSortAsc ? items.OrderBy(i => i.CompanyName) : items.OrderByDescending(i => i.CompanyName);
        }

        private void OnEgrulOrderStatementCompleted(object obj)
        {
            UpdateDocumentsPerPage(true);
        }

        private void OnEgrulOrderStatementFilterChanged(DocumentQueryParam query)
        {
            _lastQuery = query;
            _currentPageNumber = 1;
            // The field is set directly and the change raised by hand, because going through
            // CurrentPageNumber would start an extra load without a recount before the one below.
            RaisePropertyChanged(() => CurrentPageNumber);

            UpdateDocumentsPerPage(true);
        }

        private void HandleOpenStatement(IOrderedStatement statement)
        {
            try
            {
                // The Suppress scope runs this read outside any ambient transaction.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                {
                    // Fetches the statement again by Identifier with its content included, so the
                    // file data comes with it.
                    var t = _dataFacade.Repositories.OrderedStatementRepository.Query(new DocumentQueryParam() { Identifier = statement.Identifier }, 
                                                                                            _dataFacade.Includes.OrderStatementIncludes.IncludeContent).FirstOrDefault();

                    // A statement no longer found in the repository is ignored without a message.
                    if (t.IsNull())
                        return;

                    // The temp file is named after the OGRN, or after the INN when the OGRN is
                    // null. Its extension comes from the statement's format type.
                    var name = t.Ogrn != null ? t.Ogrn.StringRepresentation : t.Inn.StringRepresentation;
                    var extention = t.FormatType.GetStringValueFrom();

                    _externalHelper.CreateAndOpenTemp(name, extention, t.Content);
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including while writing or opening the file, is shown in the
                // error dialog instead of being thrown.
                ErrorDialog.Raise(ex.Message);
            }
        }

        private void HandleRemoveStatement(IOrderedStatement statement)
        {
            // Deletion runs only if the user confirms with the OK command. Otherwise nothing
            // changes.
            UserRequest.Raise(statement, CommandInfo.GetInfo<IOrderedStatement>("utility:OKCommand", (x) =>
            {
                Remove(statement);
            }));
        }

        private void Remove(IOrderedStatement statement)
        {
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                // The delete is committed before the reload so the recount no longer includes it.
                _dataFacade.Repositories.OrderedStatementRepository.Delete(statement);

                scope.Commit();
            }
            
            UpdateDocumentsPerPage(true);

            // Other subscribers learn of the deletion by the statement's OGRN, after the reload
            // has been started.
            _eventAggregator.GetEvent<EgrulOrderStatementDeleted>().Publish(statement.Ogrn);
        }

        private void HandleGetEgrip()
        {
            var host = _hostFactory.CreateHost();

            // The host dialog is raised first, then its region is navigated to the
            // individual-entrepreneur search filter view. HandleGetEgrul does the same with the
            // company search filter view.
            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName, ViewNames.SearchIPFilterView);
        }

        private void HandleGetEgrul()
        {
            var host = _hostFactory.CreateHost();

            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName, ViewNames.SearchFilterView);
            
        }
        #endregion
    }

}
