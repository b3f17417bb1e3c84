/*
 * Backs the FSGS reporting filter panel by turning its filter fields into a
 * ReportingInformationQueryParam and publishing it as ReportingFilterChangedEvent. The query is
 * kept in _query. A ChangedDocumentsFilterEvent replaces it with a fresh query built from the
 * incoming document filter. FilterQuery then writes the panel's current values into that same
 * field each time it is read. A finished mail exchange republishes the stored query. A
 * disabled-columns change re-evaluates whether the user-login filter is shown. The summary-report
 * command reads matching records through the infrastructure data layer and opens them in a modal
 * report-format dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingPeriod;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.DictionaryRepository;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.Module.Views
{
    class FsgsReportingFilterViewModel : FilterCommentAndRegionWithoutMalingViewModel, IFsgsReportingFilterViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IReportingInfoUpdatersSet _reportingInfoUpdaters;
        private readonly IReportingQueryUpdatersSet _reportingQueryUpdaters;
        private readonly IInfrastructureUoWService _infUowService;
        private readonly IInfrastructureDalFacade _infDalFacade;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// A struct, so never null: it holds default values until a ChangedDocumentsFilterEvent
        /// with a non-null argument arrives, and FilterQuery writes into it.
        /// </summary>
        private ReportingInformationQueryParam _query;
        /// <summary>
        /// Backing field for UserLogin. It is reset to null whenever the filter is cleared or the
        /// view is navigated to.
        /// </summary>
        private string _userLogin;

        #region Конструктор

        /// <summary>
        /// The fields are assigned before commands are configured and events subscribed, so a
        /// handler that runs right after subscription already sees every dependency.
        /// </summary>
        public FsgsReportingFilterViewModel(IEventAggregator eventAggregator, 
            IReportingPeriodSet reportingPeriodSet,
            ISerializableDictionaryService dictionariesService,
            IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IApplicationSettingsService appSettings,
            IReportingInfoUpdatersSet reportingInfoUpdaters,
            IReportingQueryUpdatersSet reportingQueryUpdaters,
            IInfrastructureUoWService infUowService, IInfrastructureDalFacade infDalFacade,
            IHostContentFactory hostFactory, IRegionManager regionManager)
            : base(dictionariesService, appSettings)
        {
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingInfoUpdaters = reportingInfoUpdaters;
            _reportingQueryUpdaters = reportingQueryUpdaters;
            _infDalFacade = infDalFacade;
            _infUowService = infUowService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;

            // The period list comes from the injected period set, not from the dictionary service
            // passed to the base class.
            Periods = reportingPeriodSet.AllPeriods;

            ConfigureInnerCommands();
            SubscribeEvents();
        }

        #endregion

        /// <summary>
        /// Opens its own FSGS unit-of-work scope on every read and asks the disabled-columns
        /// repository about the user-login column of the statements list.
        /// FsgsDisabledColumnsChanged raises a change for this property, so bindings read it again.
        /// </summary>
        public bool IsShowFilterUserLogin
        {
            get
            {
                using (_uowService.GetScope())
                {
                    return !_dalFacade.Repositories.DisabledColumnsRepository.IsColumnDisabled(NavigationTreeNodes.RepReportingStatementsList,
                                                                                FsgsColumns.UserLogin);
                }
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
        /// Выполняет фильтрцию загруженных записей по условиям фильтра
        /// </summary>
        protected override void OnApplyFilter()
        {
            // Reading FilterQuery copies the current filter fields into _query before it is
            // published.
            _eventAggregator.GetEvent<ReportingFilterChangedEvent>().Publish(FilterQuery);
        }

        /// <summary>
        /// Сбрасывает условия фильтра на значения по умолчанию
        /// </summary>
        protected override void OnClearFilter()
        {
            // The base filter fields and UserLogin are reset before FilterQuery is read, so the
            // published query carries the default values.
            ClearFilter();
            UserLogin = null;
            _eventAggregator.GetEvent<ReportingFilterChangedEvent>().Publish(FilterQuery);
        }

        /// <summary>
        /// Определяет, следует ли использовать этот экземпляр представления, или создавать новый при каждом запросе навигации в регион.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes the region reuse this instance on every navigation instead of
            // creating a new view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Обрабатывает событие перехода к представлению (сбрасывает значения фильтра для дефолтных значений и скрывает сам фильтр)
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Unlike OnClearFilter, this resets the fields without publishing a query, and it also
            // collapses the filter and marks it as not accepted.
            ClearFilter();
            UserLogin = null;

            IsFilterExpanded = false;
            IsFilterAccepted = false;
        }

        #region Распределение событий

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<ChangedDocumentsFilterEvent>()
                .Subscribe(HandleDocumentsFilterChangedEvent);


            // Republishes the stored _query as it stands, without reading the current filter
            // fields again. The handler is marshalled to the UI thread.
            _eventAggregator.GetEvent<MailExchangeCompleteEvent>()
                .Subscribe(a =>
                    _eventAggregator.GetEvent<ReportingFilterChangedEvent>()
                        .Publish(_query), ThreadOption.UIThread);

            _eventAggregator.GetEvent<FsgsDisabledColumnsChangeEvent>().Subscribe(FsgsDisabledColumnsChanged);
        }

        private void HandleDocumentsFilterChangedEvent(IReportingFilter arg)
        {
            // A null filter is ignored, and the previous _query stays in place.
            if (arg == null)
                return;

            _query = new ReportingInformationQueryParam();
            _query.Statuses = arg.States;
            // Companies are copied only when present; otherwise the default of the freshly created
            // query is kept.
            if (arg.Companies != null)
            {
                _query.ForCompanies = arg.Companies;
            }
            // FilterQuery later replaces Statuses and ForModules with its own single-item lists,
            // so these values last only until the panel's filter is next read.
            _query.ForModules.Add(ModuleType.Fsgs);

            _query.Identifier = arg.DocumentIdentifier;
            _query.Viewed = arg.Viewed;
            _query.ShowArchived = arg.ShowArchived;

            // The new query is published at once, without the panel's filter fields, which are
            // applied only when FilterQuery is read.
            _eventAggregator.GetEvent<ReportingFilterChangedEvent>().Publish(_query);
        }

        /// <summary>
        /// Обработка собыия <see cref="FsgsDisabledColumnsChangeEvent"/>
        /// </summary>
        private void FsgsDisabledColumnsChanged(FsgsDisabledColumnsChangeEvent obj)
        {
            // Only a change to the UserLogin column matters here; changes to other columns are
            // ignored.
            if (obj.FsgsColumns == FsgsColumns.UserLogin)
            {
                RaisePropertyChanged(() => IsShowFilterUserLogin);
            }
        }

        #endregion

        #region Команды

        /// <summary>
        /// Источник данных для фильтрации
        /// </summary>
        private ReportingInformationQueryParam FilterQuery
        {
            get
            {
                // Statuses becomes a one-item list holding the selected status, replacing whatever
                // the incoming document filter supplied.
                _query.Statuses = new List<StatementStatus> { SelectedStatus };
                _query.StartDate = FromDate;
                _query.Year = SelectedYear;
                _query.ReportingPeriod = SelectedPeriod;
                _query.Description = Description;
                _query.ForModules = new List<ModuleType> { ModuleType.Fsgs };
                // EndDate is moved to the end of the chosen day, so records from that whole day
                // are included. A cleared ToDate clears EndDate.
                _query.EndDate = ToDate?.ToEndDay();
                // Viewed is written only when OnlyNew is set, so a value written earlier stays in
                // _query until HandleDocumentsFilterChangedEvent replaces the query.
                if (OnlyNew)
                {
                    _query.Viewed = false;
                }
                _query.Comment = Comment;
                // With no region selected, RegionCode is null.
                _query.RegionCode = SelectedRegion != null ? SelectedRegion.Key : null;
                _query.IsShowDirty = IsNotShowDirty == false;
                _query.UserLogin = UserLogin;

                return _query;
            }
        }

        private void ConfigureInnerCommands()
        {
            // The command is registered under a string key in the base class's Commands
            // collection, and the view binds to it by that key.
            Commands["BuildSummaryReportCommand"] = new DelegateCommand(BuildSummaryReportHandler);
        }

        private void BuildSummaryReportHandler()
        {
            // The query is passed through the query updaters first. ForModules is then set again
            // to FSGS alone, so the update cannot widen the search to other modules.
            var query = _reportingQueryUpdaters.Update(FilterQuery);
            query.ForModules = new List<ModuleType> { ModuleType.Fsgs };

            List<IReportingInformation> actualReportingInfos;
            // ToList materializes the results inside the infrastructure scope, before the scope is
            // disposed.
            using (_infUowService.GetScope())
            {
                actualReportingInfos = _infDalFacade.Repositories.ReportingInfoRepository.Query(query).ToList();
            }

            // Each loaded record goes through the info updaters after the scope is closed and
            // before it is mapped for the report.
            actualReportingInfos.ForEach(r => _reportingInfoUpdaters.Update(r));

            // The records are projected into report rows. ReportingPeriod?.Description yields null
            // for a record without a period.
            var documents = actualReportingInfos.Select(
                r => new DocumentInfoForReport(r.ModuleType, r.CreationDate, r.CompanyName, r.FileName,
                                               r.Description, r.ReportingPeriod?.Description, r.ReportingYear, 
                                               r.DepartmentCode, r.Status, r.CorrectionNumber)).ToArray();

            // The host is published as a modal dialog first, so its region exists for the
            // navigation that follows.
            var host = _hostFactory.CreateHost();
            _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);

            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ChooseSummaryReportFormatView);

            // Configure is called after RequestNavigate, so the view model taken from the host
            // region is the one for the report-format view just navigated to.
            _regionManager.GetViewModel<IChooseSummaryReportFormatViewModel>(host.RegionName)
                .Configure(documents);
        }

        #endregion Команды
    }
}
