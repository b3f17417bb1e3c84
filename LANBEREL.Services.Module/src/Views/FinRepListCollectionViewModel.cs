/*
 * Shows stored financial statements that have no contractor, one page at a time, with ordering and
 * paging built into the repository query. Filter conditions arrive through the
 * FinancialReportingFilterChanged event and replace the current query. A
 * FinancialReportDownloadCompletedEvent, a removal or the constructor triggers a reload that also
 * recounts the total. Changing the page, the page size or a sort column reloads only the page.
 * Every load goes through UpdatePage inside a unit-of-work scope, which sets IsBusy around it and
 * sends any exception message to ErrorDialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.DAL;
using LANBEREL.Services.DAL.FinancialReporting;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Постраничный список полученной бухгалтерской отчетности, не привязанной к контрагенту;
    /// сортировка и фильтр применяются в запросе к хранилищу.
    /// </summary>
    internal class FinRepListCollectionViewModel : WithCommandsViewModel, IFinRepListCollectionViewModel
    {
        private readonly IServicesUoWService _uowService;
        private readonly IServicesDalFacade _dalFacade;
        private readonly IShellExecuteHelper _externalHelper;
        private readonly IDispatcherService _dispatcherService;

        /// <summary>
        /// Holds the latest filter conditions; UpdatePage reads it on every load and fills in the
        /// contractor flag, ordering and paging before querying.
        /// </summary>
        private FinancialStatementQueryParam _lastQuery;
        /// <summary>
        /// Sort flags, of which at most one is non-null after SetSort: true means ascending, false
        /// means descending, and null means that column adds no ordering.
        /// </summary>
        private bool? _isDateSortAsc;
        private bool? _isInnSortAsc;
        private bool? _isReportingTypeSortAsc;
        /// <summary>
        /// One-based page index, so page 1 skips nothing.
        /// </summary>
        private int _currentPageNumber = 1;
        private int _totalItemsCount;
        /// <summary>
        /// Stays 0 until the view sets it; while it is 0 or less, UpdatePage adds no take or skip
        /// of its own, so the constructor's first load returns every matching row.
        /// </summary>
        private int _itemsPerPage;
        private bool _isBusy;
        private ObservableCollection<IFinancialStatement> _financialReportings = new ObservableCollection<IFinancialStatement>();

        public FinRepListCollectionViewModel(IServicesUoWService uowService, IServicesDalFacade dalFacade, IEventAggregator eventAggregator,
            IShellExecuteHelper externalHelper, IDispatcherService dispatcherService)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _externalHelper = externalHelper;
            _dispatcherService = dispatcherService;
            _lastQuery = new FinancialStatementQueryParam();
            // The default ordering is by creation date, descending, because false maps to
            // OrderBy.Desc.
            _isDateSortAsc = false;

            UserRequest = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            _commands["OpenReport"] = new DelegateCommand<IFinancialStatement>(HandleOpenReport);
            _commands["RemoveReport"] = new DelegateCommand<IFinancialStatement>(HandleRemoveReport);

            // Both events are subscribed before the first load; a completed download reloads with
            // a recount because the number of matching rows may have grown.
            eventAggregator.GetEvent<FinancialReportingFilterChanged>().Subscribe(OnFilterChanged);
            eventAggregator.GetEvent<FinancialReportDownloadCompletedEvent>().Subscribe(e => UpdatePage(true));

            // The initial load recalculates the total, and with ItemsPerPage still 0 it fetches
            // without paging.
            UpdatePage(true);
        }

        public bool? IsDateSortAsc
        {
            get { return _isDateSortAsc; }
            // Each sort setter goes through SetSort, which clears the other two columns.
            set { SetSort(value, null, null); }
        }

        public bool? IsInnSortAsc
        {
            get { return _isInnSortAsc; }
            set { SetSort(null, value, null); }
        }

        public bool? IsReportingTypeSortAsc
        {
            get { return _isReportingTypeSortAsc; }
            set { SetSort(null, null, value); }
        }

        public UserDialogRequest UserRequest { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }

        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                // The page is stored and reloaded without a recount, because moving between pages
                // leaves the total unchanged.
                _currentPageNumber = value;
                UpdatePage(false);
            }
        }

        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            set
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
                // Changing the page size reloads the current page number with the new size and
                // without recounting.
                _itemsPerPage = value;
                RaisePropertyChanged(() => ItemsPerPage);
                UpdatePage(false);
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

        public ObservableCollection<IFinancialStatement> FinancialReportings
        {
            get { return _financialReportings; }
            private set
            {
                _financialReportings = value;
                RaisePropertyChanged(() => FinancialReportings);
            }
        }

        /// <summary>
        /// Сортировка только по одному столбцу: остальные флаги сбрасываются в null.
        /// </summary>
        private void SetSort(bool? byDate, bool? byInn, bool? byType)
        {
            // Example: setting IsInnSortAsc to true calls SetSort(null, true, null), so the date
            // and type flags become null and the query orders by INN ascending only. All three
            // notifications are raised because two bindings change besides the one that was set.
            _isDateSortAsc = byDate;
            _isInnSortAsc = byInn;
            _isReportingTypeSortAsc = byType;
            RaisePropertyChanged(() => IsDateSortAsc);
            RaisePropertyChanged(() => IsInnSortAsc);
            RaisePropertyChanged(() => IsReportingTypeSortAsc);
            // Sorting reloads without a recount, since ordering does not change how many rows
            // match.
            UpdatePage(false);
        }

        private static OrderBy? ToOrder(bool? isAsc)
        {
            // Maps true to OrderBy.Asc, false to OrderBy.Desc and null to null, which leaves that
            // column unordered in the query.
            return isAsc.HasValue ? (isAsc.Value ? OrderBy.Asc : OrderBy.Desc) : (OrderBy?)null;
        }

        private void OnFilterChanged(FinancialStatementQueryParam query)
        {
            // The new conditions replace the old ones as a whole.
            _lastQuery = query;
            // The field is set directly instead of through CurrentPageNumber, whose setter would
            // run an extra reload without a recount before the one below.
            _currentPageNumber = 1;
            UpdatePage(true);
        }

        /// <summary>
        /// Загружает текущую страницу; при recalcItemsCount сначала пересчитывает общее число.
        /// </summary>
        private void UpdatePage(bool recalcItemsCount)
        {
            IsBusy = true;
            try
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    var repository = _dalFacade.Repositories.FinancialStatementRepository;
                    var query = _lastQuery;
                    // Only statements not tied to a contractor are listed, whatever the filter
                    // contains.
                    query.WithoutContractor = true;

                    if (recalcItemsCount)
                    {
                        // Paging is cleared before counting so that QueryCount covers every
                        // matching row and not just the previous page; ordering is applied only
                        // after the count.
                        query.SkipCount = null;
                        query.TakeCount = null;
                        TotalItemsCount = (int)repository.QueryCount(query);
                    }

                    query.OrderByCreationDate = ToOrder(_isDateSortAsc);
                    query.OrderByInn = ToOrder(_isInnSortAsc);
                    query.OrderByFormatType = ToOrder(_isReportingTypeSortAsc);
                    if (ItemsPerPage > 0)
                    {
                        query.TakeCount = ItemsPerPage;
                        // Example: page 3 with 20 items per page gives TakeCount 20 and SkipCount
                        // 40, which is rows 41 to 60. When ItemsPerPage is 0 or less this block is
                        // skipped, and take and skip keep whatever values the query already
                        // carried.
                        query.SkipCount = (CurrentPageNumber - 1) * ItemsPerPage;
                    }

                    // The result replaces the whole collection, so the FinancialReportings
                    // notification rebinds the list.
                    FinancialReportings = repository.Query(query).ToObservableCollection();
                }
            }
            catch (Exception ex)
            {
                // A failure shows only as a dialog with the exception message, and the previous
                // page stays in FinancialReportings.
                ErrorDialog.Raise(ex.Message);
            }
            finally
            {
                // Resetting in finally clears the busy state on both success and failure.
                IsBusy = false;
            }
        }

        private void HandleOpenReport(IFinancialStatement statement)
        {
            if (statement == null)
                return;
            try
            {
                // The reload runs in a scope opened with Suppress and commits nothing. Reload is
                // asked to include Content, which is passed on below, and a null result opens
                // nothing.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                {
                    var reloaded = _dalFacade.Repositories.FinancialStatementRepository.Reload(statement, _dalFacade.Includes.FinancialStatementIncludes.IncludeContent);
                    if (reloaded == null)
                        return;
                    // The INN and the string value of the format type are passed together with the
                    // content to CreateAndOpenTemp.
                    _externalHelper.CreateAndOpenTemp(reloaded.Inn, reloaded.FormatType.GetStringValueFrom(), reloaded.Content);
                }
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private void HandleRemoveReport(IFinancialStatement statement)
        {
            if (statement == null)
                return;
            // Nothing is deleted at this point: the delete sits in the callback that is passed
            // with the statement to UserRequest for utility:OKCommand, and it runs only when that
            // callback is invoked.
            UserRequest.Raise(statement, CommandInfo.GetInfo<IFinancialStatement>("utility:OKCommand", x =>
            {
                // The delete commits in its own Required scope, and the page reloads after the
                // scope is disposed, with a recount because the total drops by one.
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    _dalFacade.Repositories.FinancialStatementRepository.Delete(statement);
                    scope.Commit();
                }
                UpdatePage(true);
            }));
        }
    }
}
