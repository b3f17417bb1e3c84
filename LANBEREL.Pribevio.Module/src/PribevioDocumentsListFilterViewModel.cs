/*
 * Tracks the exchanges filter panel and turns it into exchange queries for the document list.
 * Navigation-tree events supply a base query, a path and a company, which are cached and
 * republished right away. Applying the filter overlays the panel criteria and a
 * status-to-exchange-status mapping on a copy of the cached query before publishing. Clearing, and
 * each finished mail exchange, republish the cached tree query unchanged. The summary-report
 * command runs the same combined query and shows the result in a modal dialog.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Pribevio.Module
{
    /// <summary>
    /// Holds the filter panel state and republishes the combined tree-and-panel query as
    /// PribevioDocumentsFilterChangedEvent for the exchanges list.
    /// </summary>
    internal class PribevioDocumentsListFilterViewModel : BaseDocumentFilterWithoutMaling,
        IPribevioDocumentsListFilterViewModel
    {
        private readonly IReportingPeriodSet _reportingPeriodSet;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        /// <summary>
        /// The last query sent by the navigation tree. Panel criteria are written onto a copy of it
        /// before each publish, and clearing republishes it.
        /// </summary>
        private PribevioExchangeQueryParam _cacheExchangeQuery;
        /// <summary>
        /// Fetched once in the constructor and reused for every publish.
        /// </summary>
        private PribevioDocumentsFilterChangedEvent _filterChangedEvent;
        private IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private readonly IExchangeStatusDetector _statusDetector;
        /// <summary>
        /// Path and company are replaced on each tree change and sent with every publish.
        /// </summary>
        private string _navigationPath;
        protected ICompany _company;
        /// <summary>
        /// The current tree node, used to look up whether the UserLogin column is disabled.
        /// </summary>
        private NavigationTreeNodes _state;
        private string _userLogin;

        public PribevioDocumentsListFilterViewModel(IReportingPeriodSet reportingPeriodSet,
            IEventAggregator eventAggregator, IPribevioDalFacade dalFacade, IPribevioUoWService uowService,
            IApplicationSettingsService appSettings,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IExchangeStatusDetector statusDetector) : base(appSettings)
        {
            _reportingPeriodSet = reportingPeriodSet;
            _dalFacade = dalFacade;
            _uowService = uowService;
            // Stays None until the tree reports a state.
            _state = NavigationTreeNodes.None;
            _filterChangedEvent = eventAggregator.GetEvent<PribevioDocumentsFilterChangedEvent>();
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _statusDetector = statusDetector;

            // Subscribing in the constructor means tree events are cached even before this view is
            // navigated to.
            SubscribeEvents();
            InitPeriods();
            ConfigureInnerCommands();
        }

        public bool IsShowFilterUserLogin
        {
            get
            {
                // A unit-of-work scope is opened on every read. The value is true when the
                // UserLogin column is not disabled for the current tree node.
                using (_uowService.GetScope())
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, PribevioColumns.UserLogin);
            }
        }

        public NavigationTreeNodes State
        {
            get
            {
                return _state;
            }
            private set
            {
                _state = value;
                RaisePropertyChanged(() => State);
            }
        }

        public string UserLogin
        {
            get => _userLogin;
            set
            {
                _userLogin = value;
                RaisePropertyChanged(() => UserLogin);
            }
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<NavigationTreeChangedFilter>()
                .Subscribe(OnTreeFilterChanged);

            _eventAggregator.GetEvent<PribevioTreeViewStateChanged>()
                .Subscribe(OnNavigationTreeStateChanged);

            _eventAggregator.GetEvent<PribevioDisabledColumnsChangeEvent>()
                .Subscribe(PribevioDisabledColumnsChanged);

            // ThreadOption.UIThread makes Prism dispatch this handler onto the UI thread.
            _eventAggregator.GetEvent<MailExchangeCompleteEvent>()
                .Subscribe(UpdateView,ThreadOption.UIThread);
        }

        private void UpdateView(MailExchangeCompleteEvent obj)
        {
            // Republishes the cached tree query without any panel criteria.
            PublishFilterChanged(_cacheExchangeQuery, _navigationPath);
        }

        private void InitPeriods()
        {
            Periods = _reportingPeriodSet.AllPeriods;
        }

        private void OnTreeFilterChanged(CompoundSpecificationFilterArg arg)
        {
            // The cached query is replaced only when the argument carries one. Path and company
            // are updated either way.
            if (arg.ContainsExchangeFilterQuery)
            {
                _cacheExchangeQuery = arg.ExchangesFilterQuery.Value;
            }
            _navigationPath = arg.NavigationPath;
            _company = arg.Company;
            PublishFilterChanged(_cacheExchangeQuery, _navigationPath);
        }

        private void PublishFilterChanged(PribevioExchangeQueryParam exQuery, string navigationPath)
        {
            // The company from the last tree change travels with every query.
            _filterChangedEvent.Publish(new CompoundSpecificationFilterArg(exQuery, navigationPath, _company));
        }

        private void OnNavigationTreeStateChanged(NavigationTreeNodes arg)
        {
            State = arg;
            // Login filter visibility depends on State, so it is re-notified after State changes.
            RaisePropertyChanged(() => IsShowFilterUserLogin);
        }

        private void PribevioDisabledColumnsChanged(PribevioDisabledColumnsChangeEvent obj)
        {
            // Only a change to the UserLogin column affects whether the login filter is shown.
            if (obj.PribevioColumns == PribevioColumns.UserLogin)
            {
                RaisePropertyChanged(() => IsShowFilterUserLogin);
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for every navigation request.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each arrival resets the panel and collapses it, without publishing. The list is
            // driven by tree events instead.
            ClearFilter();
            UserLogin = null;

            IsFilterExpanded = false;
            IsFilterAccepted = false;
        }

        protected override void OnApplyFilter()
        {
            // Panel criteria are laid over a copy of the cached tree query.
            PublishFilterChanged(FillExchangeQuery(_cacheExchangeQuery), _navigationPath);
        }

        protected override void OnClearFilter()
        {
            ClearFilter();
            UserLogin = null;
            // After the panel is reset, the unmodified tree query is sent again.
            PublishFilterChanged(_cacheExchangeQuery, _navigationPath);
        }


        /// <summary>
        /// Writes panel values into the copy passed in (the query is a struct), so the cached query
        /// keeps only the criteria sent by the tree.
        /// </summary>
        private PribevioExchangeQueryParam FillExchangeQuery(PribevioExchangeQueryParam filter)
        {
            // Only criteria the user set overwrite the tree's values, and unset ones leave them as
            // they are. For example, when OnlyNew is false, Viewed keeps whatever the tree sent.
            // It is never set to true here.
            PribevioExchangeQueryParam specification = filter;
            if (OnlyNew)
            {
                specification.Viewed = false;
            }

            if (SelectedPeriod.IsNotNull())
            {
                specification.PeriodCode = SelectedPeriod.PeriodCode;
            }
            if (SelectedYear.HasValue)
            {
                specification.Year = SelectedYear.Value;
            }
            if (FromDate.HasValue)
            {
                specification.StartAfterDate = FromDate.Value;
            }
            if (ToDate.HasValue)
            {
                // Unlike the lower bound, which is used as picked, the upper bound is the picked
                // day passed through ToEndDay.
                specification.StartBeforeDate = ToDate.Value.ToEndDay();
            }
            if (!string.IsNullOrEmpty(Description))
            {
                specification.Description = Description;
            }
            // Login is applied only while its filter is shown, so text left in a hidden field does
            // not narrow the results.
            if (IsShowFilterUserLogin && !string.IsNullOrEmpty(UserLogin))
            {
                specification.UserLogin = UserLogin;
            }

            // Status handling runs last and may replace Statuses or set ReturnEmpty.
            specification = FillExchangeStatusQuery(specification);

            return specification;
        }

        private PribevioExchangeQueryParam FillExchangeStatusQuery(PribevioExchangeQueryParam filter)
        {
            // Panel statuses map to exchange statuses. A mapped case replaces any Statuses list
            // from the tree. For example, Processing gives Sent and ConfirmationSent, while
            // Adopted gives only ConfirmationSent. So an exchange in ConfirmationSent matches
            // both. All and unlisted values keep the tree's Statuses.
            switch (SelectedStatus)
            {
                case StatementStatus.Incoming:
                    filter.Statuses = new List<DocumentExchangeStatus>
                    {
                        DocumentExchangeStatus.Delivered,
                        DocumentExchangeStatus.ConfirmationReceived,
                        DocumentExchangeStatus.ReportReceived
                    };
                    break;
                case StatementStatus.Adopted:
                    filter.Statuses = new List<DocumentExchangeStatus>
                    {
                        DocumentExchangeStatus.ConfirmationSent,
                    };
                    break;
                case StatementStatus.Error:
                    // Error has no exchange-status list and sets ReturnEmpty instead.
                    filter.ReturnEmpty = true;
                    break;
                case StatementStatus.HasNotBeenSent:
                    filter.Statuses = new List<DocumentExchangeStatus>
                    {
                        DocumentExchangeStatus.NotDelivered
                    };
                    break;
                case StatementStatus.Processing:
                    filter.Statuses = new List<DocumentExchangeStatus>
                    {
                        DocumentExchangeStatus.Sent,
                        DocumentExchangeStatus.ConfirmationSent
                    };
                    break;
                case StatementStatus.Rejected:
                // These statuses also map to no exchange status and set ReturnEmpty.
                case StatementStatus.ReadyToSend:
                case StatementStatus.Sent:
                    filter.ReturnEmpty = true;
                    break;
                case StatementStatus.All:
                default:
                    break;
            }

            return filter;
        }

        private void ConfigureInnerCommands()
        {
            // The command is stored in the base Commands dictionary under this key, so callers
            // must use the same string.
            Commands["BuildSummaryReportCommand"] = new DelegateCommand(BuildSummaryReportHandler);
        }

        private void BuildSummaryReportHandler()
        {
            IEnumerable<DocumentInfoForReport> report;
            // ToArray runs the query inside the read-only scope. Enumerating lazily after the
            // scope is disposed would run outside it.
            using (_uowService.GetReadonlyScope())
            {
                report = _dalFacade.Repositories
                    .ExchangeRepository.Query(FillExchangeQuery(_cacheExchangeQuery))
                    .Select(exchange => new DocumentInfoForReport(ModuleType.Pribevio,
                        exchange.CreateDate,
                        _company.TitleWithComment,
                        exchange.Transactions.First().MainDocument?.FileName,
                        exchange.Transactions.First().MainDocument?.Title,
                        exchange.Quart.HasValue ? exchange.Quart.Value.ToStringValue() : null,
                        exchange.Year,
                        "Шлюз ФСС",
                        _statusDetector.Get(exchange),
                        exchange.Transactions.First().MainDocument?.CorrectionNumber)).ToArray();
            }

            // The order matters: the host is created, then shown as a modal, then navigated to the
            // format view. Only after that is the view model read from the host's region and given
            // the report.
            var host = _hostFactory.CreateHost();
            _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ChooseSummaryReportFormatView);

            _regionManager.GetViewModel<IChooseSummaryReportFormatViewModel>(host.RegionName).Configure(report);
        }
    }
}
