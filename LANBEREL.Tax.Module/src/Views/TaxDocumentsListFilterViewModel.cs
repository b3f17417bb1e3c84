/*
 * View model for the filter panel above the tax documents list. It caches the query, navigation
 * path, connection, routes and extended-info flag from the latest navigation-tree filter event. It
 * then publishes a TaxDocumentsFilterChangedEvent with either that cached query or the cached
 * query narrowed by the panel's values. Tree-state and disabled-column events decide whether the
 * author-login filter is shown, a setting read from the repository inside a read-committed scope.
 * Two commands open modal dialogs: one unloads documents and one builds a summary report from the
 * filtered documents.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.Linq;
using System.Windows.Input;
using System.Collections.Generic;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.Module.Views
{
    internal class TaxDocumentsListFilterViewModel : FilterCommentAndRegionViewModel, ITaxDocumentsListFilterViewModel
    {
        #region private fields
        private IReportingPeriodSet _reportingPeriodSet;
        private ITaxUoWService _uowService;
        private ITaxDalFacade _dalFacade;
        /// <summary>
        /// The query last handed over by the navigation tree. FillQuery starts from it, and clear
        /// or tree changes publish it as it came.
        /// </summary>
        private TaxDocumentQueryParam _cacheQuery;
        private IEventAggregator _eventAggregator;
        private TaxDocumentsFilterChangedEvent _filterChangedEvent;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private readonly IDocInfrastructureStatusService _docStatusService;
        private readonly IDocumentInfoFactory _documentInfoFactory;
        private string _navigationPath;
        protected IConnection _connection;
        private IEnumerable<ITaxRoute> _routes;
        private bool _isNeedExtendedInfo;
        private NavigationTreeNodes _state;
        private string _userLogin;
        #endregion
        #region ctor
        public TaxDocumentsListFilterViewModel(IReportingPeriodSet reportingPeriodSet, 
                                                IEventAggregator eventAggregator, 
                                                ITaxDalFacade dalFacade, 
                                                ISerializableDictionaryService dictionariesService, 
                                                ITaxUoWService uowService, 
                                                IApplicationSettingsService appSettings, 
                                                IHostContentFactory hostFactory, 
                                                IRegionManager regionManager, 
                                                IDocInfrastructureStatusService docStatusService,
                                                IDocumentInfoFactory documentInfoFactory)
            : base(dictionariesService, appSettings)
        {
            _reportingPeriodSet = reportingPeriodSet;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _docStatusService = docStatusService;
            _documentInfoFactory = documentInfoFactory;
            // The login-filter visibility is checked against TaxOffice until a
            // TaxTreeViewStateChanged event reports another state.
            _state = NavigationTreeNodes.TaxOffice;
            _filterChangedEvent = eventAggregator.GetEvent<TaxDocumentsFilterChangedEvent>();
            _eventAggregator.GetEvent<NavigationTreeChangedFilter>().Subscribe(OnTreeFilterChanged);
            // When mail exchange completes, the filtered query is published again on the UI thread
            // so the list shows newly arrived documents.
            _eventAggregator.GetEvent<MailExchangeCompleteEvent>().Subscribe(UpdateView,ThreadOption.UIThread);

            InitPeriods();
            ConfigureInnerCommands();
            SubscribeEvents();
        }
        #endregion
        #region public properties

        /// <summary>
        /// Each read queries the repository. Change notifications for this property are raised on
        /// navigation, on tree-state changes and when the AuthorName column setting changes.
        /// </summary>
        public bool IsShowFilterUserLogin
        {
            get
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(_state, TaxColumns.AuthorName);
                }
            }
        }
        
        public NavigationTreeNodes State
        {
            get { return _state; }
            private set
            {
                _state = value;
                RaisePropertyChanged(() => State);
            }
        }
        
        public string UserLogin 
        {
            get { return _userLogin; }
            set
            {
                _userLogin = value;
                RaisePropertyChanged(() => UserLogin);
            }
        }
        /// <summary>
        /// Neither property raises notifications itself. NeedRequirementsFilter is notified in
        /// OnTreeFilterChanged, and OnlyRequirementsWithoutAnswer is notified in ClearFilter.
        /// </summary>
        public bool OnlyRequirementsWithoutAnswer { get; set; }
        public bool NeedRequirementsFilter { get; set; }
        #endregion 
        #region protected methods
        /// <summary>
        /// Apply publishes the cached query narrowed by the panel values. Clear, below, resets the
        /// panel and publishes the cached query unchanged.
        /// </summary>
        protected override void OnApplyFilter()
        {
            PublishFilterChanged(FillQuery(_cacheQuery), _navigationPath, _connection,_routes, _isNeedExtendedInfo);
        }

        protected override void OnClearFilter()
        {
            ClearFilter();
            PublishFilterChanged(_cacheQuery, _navigationPath, _connection, _routes, _isNeedExtendedInfo);
        }
        #endregion
        #region private methods
        private void UpdateView(MailExchangeCompleteEvent obj)
        {
            PublishFilterChanged(FillQuery(_cacheQuery), _navigationPath, _connection, _routes, _isNeedExtendedInfo);
        }
        private void InitPeriods()
        {
            Periods = _reportingPeriodSet.AllPeriods;
        }
        #endregion
        #region INavigation members

        /// <summary>
        /// Navigation always reuses this existing instance instead of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            return;
        }

        /// <summary>
        /// Each arrival resets and collapses the filter. It also re-evaluates login-filter
        /// visibility, because the tree state may have changed while the view was away.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            ClearFilter();
            IsFilterExpanded = false;
            IsFilterAccepted = false;
            RaisePropertyChanged(() => IsShowFilterUserLogin);
        }
        #endregion

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<TaxTreeViewStateChanged>().Subscribe(OnNavigationTreeStateChanged);
            _eventAggregator.GetEvent<TaxDisabledColumnsChangeEvent>().Subscribe(TaxDisabledColumnsChanged);
        }

        private void OnNavigationTreeStateChanged(NavigationTreeNodes arg)
        {
            State = arg;
            RaisePropertyChanged(() => IsShowFilterUserLogin);
        }

        private void TaxDisabledColumnsChanged(TaxDisabledColumnsChangeEvent obj)
        {
            if (obj.TaxColumns == TaxColumns.AuthorName)
                RaisePropertyChanged(() => IsShowFilterUserLogin);
        }

        /// <summary>
        /// A null QueryFilter keeps the previously cached query, but the path, connection, routes
        /// and flag are always replaced. NeedRequirementsFilter becomes true only when a query is
        /// present and marked as a requirement. The published query does not include the panel
        /// values.
        /// </summary>
        private void OnTreeFilterChanged(TaxFilterChangedEventArg arg)
        {
            if (arg.QueryFilter != null)
                _cacheQuery = arg.QueryFilter.Value;
            _navigationPath = arg.NavigationPath;
            _connection = arg.Connection;
            _routes = arg.Routes;
            _isNeedExtendedInfo = arg.IsNeedExtendedInfo;
            NeedRequirementsFilter = arg.QueryFilter?.IsRequirement == true;
            RaisePropertyChanged(() => NeedRequirementsFilter);
            PublishFilterChanged(_cacheQuery, _navigationPath, _connection, _routes , _isNeedExtendedInfo);
            
        }

        private void PublishFilterChanged(TaxDocumentQueryParam query, string navigationPath, IConnection connection, IEnumerable<ITaxRoute> routes, bool isNeedExtendedInfo)
        {
            _filterChangedEvent.Publish(new TaxFilterChangedEventArg(query, connection, routes, navigationPath, isNeedExtendedInfo));
        }

        /// <summary>
        /// Each panel value that is set narrows the query, and unset values leave those fields as
        /// the tree supplied them. The from-date becomes a strict greater-than restriction. The
        /// to-date is passed through ToEndDay before its less-than restriction is added.
        /// </summary>
        private TaxDocumentQueryParam FillQuery(TaxDocumentQueryParam query)
        {
            var queryFilter = query;
            if (OnlyNew)
                queryFilter.Viewed = false;

            if (FromDate != null)
                queryFilter.CreationDateRestrictions.Add(Relation.GreaterThan, FromDate.Value);

            if (ToDate != null)
                queryFilter.CreationDateRestrictions.Add(Relation.LessThan, ToDate.Value.ToEndDay());

            if (SelectedPeriod.IsNotNull())
                queryFilter.PeriodCodes = new[]{ SelectedPeriod.PeriodCode };

            if (SelectedYear != null)
                queryFilter.Year = SelectedYear.Value;

            if (!string.IsNullOrEmpty(Description))
            {
                queryFilter.Description = Description;
                // For requirements, a description that is itself a KND is used alone. Otherwise
                // the requirement attachment KNDs are kept whose names contain the text, ignoring
                // case. Text matching no name yields an empty array.
                if (NeedRequirementsFilter)
                {
                    queryFilter.AttachmentsKndsForDescription = LANBEREL.Tax.Repository.Util.IsKnd(Description) ?
                        new []{Description}
                        :
                        TORDALOR.Tax.RepositoryXml.Constants.REQUIREMENT_ATTACHMENT_KNDS
                            .ToDictionary(a => a, a => LANBEREL.FormInfrastructure.Dictionary.NameByKnd(a))
                            .Where(a => a.Value.ToLower().Contains(Description.ToLower()))
                            .Select(a => a.Key).ToArray();
                }
            }
            if(!string.IsNullOrEmpty(Comment))
                queryFilter.Comment = Comment;

            // The login is applied only while its column is enabled for the current tree state, so
            // a hidden field cannot narrow the results.
            if (IsShowFilterUserLogin && !string.IsNullOrEmpty(UserLogin))
                queryFilter.UserLogin = UserLogin;

            if (SelectedRegion != null)
                queryFilter.RegionCode = SelectedRegion.Key;

            if (IsNotShowDirty)
                queryFilter.IsDirty = false;

            if (IsNotShowMailing)
                queryFilter.IsMaling = false;

            if (OnlyRequirementsWithoutAnswer)
                queryFilter.IsAnswered = false;

            // The status mapping runs last, so it can override earlier values. For example,
            // Changed sets IsDirty to true even when IsNotShowDirty has just set it to false.
            queryFilter = FillStatusQuery(queryFilter);
            
            return queryFilter;
        }

        private TaxDocumentQueryParam FillStatusQuery(TaxDocumentQueryParam query)
        {
            // Statuses not listed here leave the query unchanged. AswerOnlyNotSign restricts the
            // results to requirements whose accept state is None.
            switch (SelectedStatus)
            {
                case StatementStatus.PartiallyAccepted:
                    query.AcceptState = DocumentAcceptState.PartiallyAccepted;
                    break;
                case StatementStatus.Confirmed:
                    query.AcceptState = DocumentAcceptState.Confirmed;
                    break;
                case StatementStatus.Rejected:
                    query.AcceptState = DocumentAcceptState.Rejected;
                    break;
                case StatementStatus.IsSending:
                    query.IsProcessing = true;
                    break;
                case StatementStatus.Changed:
                    query.IsDirty = true;
                    break;
                case StatementStatus.AswerOnlyNotSign:
                    query.IsRequirement = true;
                    query.AcceptState = DocumentAcceptState.None;
                    break;
                case StatementStatus.ReadyToSend:
                    query.IsReadyToSend = true;
                    break;
                case StatementStatus.ReturnEmpty:
                    query.ReturnEmpty = true;
                    break;
            }
            return query;
        }

        private void ConfigureInnerCommands()
        {
            this.Commands["BuildSummaryReportCommand"] = new DelegateCommand(BuildSummaryReportHandler);
            this.Commands["UnloadCommand"] = new DelegateCommand(UnloadCommandHandler);
        }

        private void UnloadCommandHandler()
        {
            // The host is published as a modal dialog before navigation. Navigation comes before
            // GetViewModel, so the region already holds the unload view whose model receives the
            // current connection and routes.
            var host = _hostFactory.CreateHost();
            _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.UnloadDocumentsFilterView);
            _regionManager.GetViewModel<IUnloadDocumentsFilterViewModel>(host.RegionName).Configure(_connection, _routes);
        }

        private void BuildSummaryReportHandler()
        {
            IEnumerable<DocumentInfoForReport> summaryReportData;
            // ToArray runs the query and builds every report row while the read-only scope is
            // open. A deferred sequence would be enumerated only after the scope ended.
            using (_uowService.GetReadonlyScope()) 
            {
                // The period description is null when the document has no tax part or no period
                // code matches. The company title comes from the cached connection, not from each
                // document.
                summaryReportData = _dalFacade.Repositories.DocumentRepository.Query(FillQuery(_cacheQuery))
                                     .Select(d=> new DocumentInfoForReport(
                                            ModuleType.Tax,
                                            d.CreationDate,
                                            _connection.Company.TitleWithComment, 
                                            d.OriginalName, 
                                            _documentInfoFactory.GetName(d),
                                            Periods.FirstOrDefault(p=>p.PeriodCode == d.Tax?.Order693PeriodCode)?.Description,
                                            d.Tax?.Year,
                                            d.RelatedRoute.TaxCode,
                                            _docStatusService.GetStatementStatusOf(d),
                                            d.Tax?.CorrectionNumber)
                                     ).ToArray();
            }

            // This uses the same dialog sequence as unloading: show the host, navigate the region,
            // then configure the summary-format view model with the prepared rows.
            var host = _hostFactory.CreateHost();
            _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
            _regionManager.RequestNavigate(host.RegionName, LANBEREL.Repository.Constants.CommonViewNames.ChooseSummaryReportFormatView);
            _regionManager.GetViewModel<IChooseSummaryReportFormatViewModel>(host.RegionName).Configure(summaryReportData);
        }
        protected override void ClearFilter()
        { 
            base.ClearFilter();
            // Resets the flag and the login defined here on top of the base reset and notifies
            // their fields.
            OnlyRequirementsWithoutAnswer = false;
            RaisePropertyChanged(() => OnlyRequirementsWithoutAnswer);
            UserLogin = null;
        }
    }
}
