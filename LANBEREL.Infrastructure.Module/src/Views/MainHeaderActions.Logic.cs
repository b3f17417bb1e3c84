/*
 * Backs the main header's action bar. It opens the news, support and mail windows as hosted
 * dialogs, shows and then clears a stored startup error, and tracks busy, ready-to-send and
 * new-mail state. Checking mail first picks the companies to process. For each company it
 * publishes a request event whose callbacks let handlers queue mail activities and shared
 * preparation activities, then hands the combined set to the progress-report event. New-mail
 * counts arrive through aggregator events and are kept per company and module; they feed the
 * header counter, are re-published as per-company totals and answer queries for companies with
 * unread messages.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
    using LANBEREL.Infrastructure.DAL;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Facade;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Enums;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Events.Args;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Infrastructure.Interface.Utility;
    using LANBEREL.Infrastructure.Module.Constants;
    using LANBEREL.Infrastructure.Module.Events;
    using LANBEREL.Repository;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Constants;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Resources;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Helpers;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF.Commands;

    /// <summary>
    ///     ViewModel для <see cref="MainHeaderActionsView" />.
    /// </summary>
    public class MainHeaderActionsViewModel : WithCommandsViewModel, IMainHeaderActionsViewModel
    {
        #region Fields

        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;
        protected IEventAggregator _eventAggregator;
        /// <summary>
        /// Activities gathered for the company being processed at the moment. It is replaced with
        /// an empty queue before each company's request and again after a mail check finishes.
        /// </summary>
        protected ConcurrentQueue<IForCompanyActivity> _activities;
        /// <summary>
        /// Preparation activities keyed by string id and collected across all companies of one mail
        /// check. If several companies register the same id, only the last one stored is kept.
        /// </summary>
        protected ConcurrentDictionary<string, IActivity> _prepareActivities;
        /// <summary>
        /// Maps a company identifier to its per-module new-mail counts. Each count is the last
        /// value reported for that module, not a running total.
        /// </summary>
        protected IDictionary<Guid, IDictionary<ModuleType, int>> _companiesNewMails;
        protected int _newMailCount;
        protected bool _hasReadyToSendDocuments;
        protected bool _isAllCompaniesSelected;

        private bool _isBusy;
        private IInfrastructureDalFacade _dalFacade;
        private IInfrastructureUoWService _uowService;
        private IApplicationState _appState;
        private IVariableResources _varRes;
        private readonly IWcfFactory _wcfFactory;
        private readonly ILoggerFacade _logger;
        private readonly IApplicationSettingsService _settings;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///     Конструктор для контрола <see cref="MainHeaderActionsView" />
        /// </summary>
        /// <param name="regionManager"><see cref="IRegionManager" />.</param>
        /// <param name="hostFactory"><see cref="IHostContentFactory" />.</param>
        public MainHeaderActionsViewModel(
            IRegionManager regionManager, 
            IHostContentFactory hostFactory, 
            IEventAggregator eventAggregator, 
            IInfrastructureDalFacade dalFacade, 
            IInfrastructureUoWService uowService, 
            IApplicationState appState, 
            IVariableResources varRes,
            IWcfFactory wcfFactory,
            ILoggerFacade logger,
            IApplicationSettingsService settings
            )
        {
            this._regionManager = regionManager;
            this._hostFactory = hostFactory;
            this._eventAggregator = eventAggregator;
            this._dalFacade = dalFacade;
            this._uowService = uowService;
            this._wcfFactory = wcfFactory;
            this._appState = appState;
            this._varRes = varRes;
            this._logger = logger;
            this._settings = settings;

            this._activities = new ConcurrentQueue<IForCompanyActivity>();
            this._companiesNewMails = new Dictionary<Guid, IDictionary<ModuleType, int>>();
            this._prepareActivities = new ConcurrentDictionary<string, IActivity>();

            // No current company means "all companies" mode. The same rule is applied again when
            // the page or the selected company changes.
            this.IsAllCompaniesSelected = this._appState.CurrentSelectedCompany == null;
            this.ConfigureEvents();
            this.ConfigureCommands();
        }

        #endregion Constructors

        #region Properties

        #region DialogRequests

        /// <summary>
        /// Окно новостей.
        /// </summary>
        public CanCloseUserDialogRequestt NewsDialogRequest { get; } = new CanCloseUserDialogRequestt();

        /// <summary>
        /// Окно письма в поддержку.
        /// </summary>
        public CanCloseUserDialogRequestt SupportDialogRequest { get; } = new CanCloseUserDialogRequestt();

        /// <summary>
        /// Окно почты.
        /// </summary>
        public CanCloseUserDialogRequestt MailDialogRequest { get; } = new CanCloseUserDialogRequestt();

        /// <summary>
        ///     Сообщение об ошибке.
        /// </summary>
        public UserDialogRequest ErrorDialog { get; } = new UserDialogRequest();

        #endregion DialogRequests

        /// <summary>
        ///     Количество новых сообщений.
        /// </summary>
        public int NewMailCount
        {
            get
            {
                return this._newMailCount;
            }
            set
            {
                this._newMailCount = value;
                this.RaisePropertyChanged(() => this.NewMailCount);
                // The description is formatted from NewMailCount, so it must be re-announced
                // whenever the count changes.
                this.RaisePropertyChanged(() => NewMailCountDescription);
            }
        }

        public string NewMailCountDescription
        {
            get { return string.Format(LANBEREL.Resources.Infrastructure.Text.NewMessagesCount, NewMailCount); }
        }

        /// <summary>
        ///     Флаг, указывающий на то есть ли сформированные документы к отправке.
        /// </summary>
        public bool HasReadyToSendDocuments
        {
            get
            {
                return this._hasReadyToSendDocuments;
            }

            private set
            {
                this._hasReadyToSendDocuments = value;
                this.RaisePropertyChanged(() => this.HasReadyToSendDocuments);
            }
        }

        /// <summary>
        ///     Выбрана опция "Все предприятия".
        /// </summary>
        public bool IsAllCompaniesSelected
        {
            get
            {
                return this._isAllCompaniesSelected;
            }

            private set
            {
                this._isAllCompaniesSelected = value;
                this.RaisePropertyChanged(() => this.IsAllCompaniesSelected);
            }
        }

        /// <summary>
        /// Проверка ошибки запуска
        /// </summary>
        public bool HasRunError
        {
            // True while the stored startup error text is non-empty. ShowRunErrorHandler empties
            // it, which turns this flag off.
            get { return !string.IsNullOrEmpty(_settings.GetSetting<string>("inf:RunErrorText")); }
        }

        /// <summary>
        /// Количество новостей не просмотренных пользователем.
        /// </summary>
        public int NotReadedNewsCount { get; protected set; }


        #endregion Properties

        #region Configuration

        private void ConfigureCommands()
        {
            // CanCheckMail returns true unconditionally, so the delegate itself never disables
            // mail checking; IsBusy is exposed separately for the view.
            this._commands["CheckMail"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCheckMail, CanCheckMail));

            this._commands["OpenViewLetterToSupport"] = new DelegateCommand(HandleViewLetterToSupport);
            this._commands["ShowRunErrorCommand"] = new DelegateCommand(ShowRunErrorHandler);
            this._commands["OpenNewsCommand"] = new DelegateCommand(OpenNewsHandler);
        }

        private void OpenNewsHandler()
        {
            //Если окно новостей не открыто
            if (!this._regionManager.Regions.Any(r => r.Views.Any(v => v.GetType() == typeof(NewsView))))
            {
                BaseCanCloseContent host = this._hostFactory.CreateHost();
                this.NewsDialogRequest.Raise(host);
                // The news view is navigated into the region named by the host that was just
                // created and raised as the dialog.
                this._regionManager.RequestNavigate(host.RegionName, ViewNames.NewsView);
            }
        }

        private void HandleViewLetterToSupport()
        {
            //Если окно письма в поддержку не открыто
            if (!this._regionManager.Regions.Any(r => r.Views.Any(v => v.GetType() == typeof(SupportView))))
            {
                BaseCanCloseContent host = this._hostFactory.CreateHost();
                this.SupportDialogRequest.Raise(host);
                this._regionManager.RequestNavigate(host.RegionName, ViewNames.SupportView);
            }
        }

        /// <summary>
        /// Обработчик ошибки запуска
        /// </summary>
        private void ShowRunErrorHandler()
        {
            this.ErrorDialog.Raise(string.Format("При запуске была обнаружена ошибка:{0}{1}", Environment.NewLine, this._settings.GetSetting<string>("inf:RunErrorText")));
            _settings.SaveSetting("inf:RunErrorText", string.Empty);
            // Clearing the setting changes HasRunError, so bindings are told to re-read it.
            RaisePropertyChanged(() => HasRunError);
        }

        private bool CanCheckMail()
        {
            return true;
        }

        #region IsBisy

        /// <summary>
        /// Показывает выполняется ли команда отправки/проверки почты
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }

            set
            {
                // Setting the same value again raises no notification.
                if (this._isBusy == value)
                {
                    return;
                }

                this._isBusy = value;
                this.RaisePropertyChanged(() => this.IsBusy);
            }
        }
        #endregion

        private void HandleCheckMail()
        {
            IEnumerable<ICompany> companies;
            // Single-company mode applies only when "all companies" is off and a current company
            // actually exists; otherwise the else branch queries all companies.
            if (!this.IsAllCompaniesSelected && this._appState.CurrentSelectedCompany.IsNotNull())
            {
                // An archived selected company aborts the whole check with an error before any
                // dialog or activity is created.
                if (this._appState.CurrentSelectedCompany.IsArchive)
                {
                    ErrorDialog.Raise(LANBEREL.Resources.Common.Text.ErrSendArchiveCompany);
                    return;
                }
                // The selected company plus the available companies it represents. Example: if A
                // is selected, B has RepresentedBy A and C has RepresentedBy D, the list is [A,
                // B]; Union keeps A only once even if A also matches the filter.
                companies =
                    new[] { this._appState.CurrentSelectedCompany }.Union(this._appState.CompaniesAvailableForCurrentUser.Where(c =>
                        c.RepresentedBy != null &&
                        c.RepresentedBy.Identifier ==
                        this._appState.CurrentSelectedCompany.Identifier)).ToList();
            }
            else
            {
                // All-companies mode takes every non-archived, available company. ToList runs the
                // query while the unit-of-work scope is still open.
                using (this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    companies =
                        this._dalFacade.Repositories.CompaniesRepository.Query(new CompanyQueryParam
                                                                               {
                                                                                   IsArchive = false,
                           IsAvailable = true
                                                                               })
                                                                               .ToList();
                }
            }

            var host = this._hostFactory.CreateHost();
            this.MailDialogRequest.Raise(host);

            // The progress view is shown inside the new mail dialog before any activities are
            // gathered or published.
            this._regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

            IDictionary<IActivity, Action> activities = new Dictionary<IActivity, Action>();
            foreach (var company in companies)
            {
                // Union over key/value pairs drops exact duplicates. Every value is null, so an
                // activity returned for two companies appears only once and ToDictionary does not
                // hit a duplicate key.
                activities = activities.Union(this.GetActivitiesForCompany(company))
                    .ToDictionary(k => k.Key, v => v.Value);
            }
            // Preparation activities, deduplicated by id across all companies, are placed first in
            // the union, ahead of the per-company mail activities. They have no completion action
            // either.
            activities = this._prepareActivities.Select(k => k.Value).ToDictionary(k => k, x => (Action)null).Union(activities)
                .ToDictionary(k => k.Key, v => v.Value);

            // After the progress view closes, a tree-counter recalculation event is published with
            // a null argument.
            this._eventAggregator.GetEvent<ActivityRunReportingEvent>()
                .Publish(new ActivityRunReportingEventArg("Отправка/проверка почты", "Отправка/проверка успешно завершена.", activities)
                {
                    AfterProgressViewClosed = () => this._eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null)
                });

            // Both collections are reset so the next mail check starts with no leftovers from this
            // one.
            this._prepareActivities = new ConcurrentDictionary<string, IActivity>();
            this._activities = new ConcurrentQueue<IForCompanyActivity>();
        }

        private IDictionary<IActivity, Action> GetActivitiesForCompany(ICompany company)
        {
            // The queue is cleared per company, so the dictionary returned below holds only this
            // company's activities.
            this._activities = new ConcurrentQueue<IForCompanyActivity>();
            // The event carries callbacks instead of a result. Only activities enqueued through
            // AddMailActivity or AddMailActivities while Publish runs are read by the loop that
            // follows.
            this._eventAggregator.GetEvent<MailActivityRequestEvent>()
                .Publish(new MailActivityRequestEvent(this.AddMailActivity, this.AddMailActivities, this.AddPrepareActivity, company));
            foreach (IForCompanyActivity activity in this._activities)
            {
                // Each queued activity is bound to the company after all handlers have added
                // theirs.
                activity.ForCompany(company);
            }

            return this._activities.ToDictionary(x => (IActivity)x, x => (Action)null);
        }

        private void AddPrepareActivity(string activityId, IActivity prepareActivity)
        {
            // The indexer overwrites an existing id, so a repeated registration replaces the
            // earlier activity and never throws.
            this._prepareActivities[activityId] = prepareActivity;
        }

        private void AddMailActivity(IForCompanyActivity mailActivity)
        {
            // Appends to whichever queue is current, meaning the one GetActivitiesForCompany
            // created for the company being processed.
            this._activities.Enqueue(mailActivity);
        }

        private void AddMailActivities(IEnumerable<IForCompanyActivity> activities)
        {
            foreach (IForCompanyActivity activity in activities)
            {
                this._activities.Enqueue(activity);
            }
        }

        private void ConfigureEvents()
        {
            // The progress-report work flag drives IsBusy.
            this._eventAggregator.GetEvent<ProgressReportWorkEvent>().Subscribe(this.OnProgressReportWork);
            // Handled on the UI thread because it updates the bound NewMailCount.
            this._eventAggregator.GetEvent<NewMailCountChangedEvent>().Subscribe(this.HandleCheckNewMail, ThreadOption.UIThread);

            this._eventAggregator.GetEvent<ReadyToSendChangedEvent>().Subscribe(x =>
            {
                // Any ready-to-send change triggers a fresh query through RequestReadyToSendEvent
                // rather than using the event payload.
                this.UpdateHasReadyToSend();
            });

            this._eventAggregator.GetEvent<MainPageChangedEvent>().Subscribe(x =>
            {
                this.UpdateSelectedCompaniesState(x.Page);
            });

            // A company change reuses the currently selected header part to decide whether the
            // "all companies" flag is recomputed.
            this._eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Subscribe(s => this.UpdateSelectedCompaniesState(this._appState.SelectedPart));

            // запрос предприятий, по которым есть новые письма от Комитета
            this._eventAggregator.GetEvent<CompaniesWithNotReceivedMessagesRequestEvent>().Subscribe(CompaniesWithNotReceivedMessagesRequestHandle);

            //Обновления количества не просмотренных новостей.
            //Реакция на событие от контрола новостей.
            this._eventAggregator.GetEvent<NotReadedNewsChangedEvent>()
                .Subscribe(NotReadedNewsChangedHandler);

        }

        private void NotReadedNewsChangedHandler(int arg)
        {
            NotReadedNewsCount = arg;
            RaisePropertyChanged(()=>NotReadedNewsCount);
        }

        private void CompaniesWithNotReceivedMessagesRequestHandle(CompaniesWithNotReceivedMessagesRequestEventArg arg)
        {
            // The requester supplies the list to fill. With no target module, a company qualifies
            // if its counts summed over all modules are positive. Example: X{Mail:2, Reports:0}
            // and Y{Mail:0} add only X.
            if (!arg.TargetModule.HasValue)
            {
                arg.CompaniesIdentifiers.AddRange(_companiesNewMails.Where(c => c.Value.Sum(m => m.Value) > 0).Select(c => c.Key));
            }
            else
            {
                // With a target module, only that module's count matters. In the example above,
                // asking for Reports adds nothing, and a company with no entry for the module is
                // skipped.
                arg.CompaniesIdentifiers.AddRange(_companiesNewMails.Where(c => c.Value.ContainsKey(arg.TargetModule.Value) && c.Value[arg.TargetModule.Value] > 0).Select(c => c.Key));
            }
        }

        private void UpdateSelectedCompaniesState(HeaderPartsNames selectedTab)
        {
            // Only the first group of pages recomputes the "all companies" flag from the current
            // selection.
            switch (selectedTab)
            {
                case HeaderPartsNames.МойОрганизация:
                case HeaderPartsNames.Журналы:
                case HeaderPartsNames.ЗагрузкаДокументов:
                case HeaderPartsNames.Документы:
                case HeaderPartsNames.Управление:
                case HeaderPartsNames.Отчеты:
                case HeaderPartsNames.БД_ФРУ:
                    this.IsAllCompaniesSelected = this._appState.CurrentSelectedCompany == null;
                    break;
                case HeaderPartsNames.Отчетность:
                case HeaderPartsNames.Реестры:
                case HeaderPartsNames.Информация:
                case HeaderPartsNames.Администрирование:
                case HeaderPartsNames.Сервис:
                    // These pages leave IsAllCompaniesSelected at its previous value.
                    break;
            }
            //по выбору сохраненной вкладки показывать ошибку запуска почты или нет
            RaisePropertyChanged(() => HasRunError);
        }

        private void UpdateHasReadyToSend()
        {
            // Request/response through a mutable argument: handlers set HasReadyToSendDocuments on
            // args during Publish, and the value is read once Publish returns.
            RequestReadyToSendEventArg args = new RequestReadyToSendEventArg();
            this._eventAggregator.GetEvent<RequestReadyToSendEvent>().Publish(args);
            this.HasReadyToSendDocuments = args.HasReadyToSendDocuments;
        }

        private void OnProgressReportWork(bool IsWork)
        {
            this.IsBusy = IsWork;
        }

        // Получение списка предприятий, по которым есть новые письма от комитета
        private void HandleCheckNewMail(NewMailCountChangedArg arg)
        {
            // Each report covers one module. The counts reported for it replace the stored values
            // for those companies, and companies not named in the report keep their old counts.
            foreach (var info in arg.Info)
            {
                // Example: stored X{Mail:3}; a Mail report with X=1 gives X{Mail:1}. A Reports
                // report with X=2 then gives X{Mail:1, Reports:2}.
                if (this._companiesNewMails.ContainsKey(info.Company.Identifier))
                {
                    var company = this._companiesNewMails[info.Company.Identifier];
                    if (company.ContainsKey(arg.ModuleType))
                    {
                        company[arg.ModuleType] = info.CountMail;
                    }
                    else
                    {
                        company.Add(arg.ModuleType, info.CountMail);
                    }
                }
                else
                {
                    // A company seen for the first time gets a new inner dictionary holding just
                    // this module's count.
                    this._companiesNewMails.Add(info.Company.Identifier,
                                                new Dictionary<ModuleType, int>() { { arg.ModuleType, info.CountMail } });
                }
            }

            // Список предприятий, по которым есть новые письма (сгруппированный по модулям)
            this._eventAggregator.GetEvent<CompanyNewMailCountChangedEvent>()
                                      .Publish(this._companiesNewMails.Select(c => new KeyValuePair<Guid, int>(c.Key, c.Value.Sum(m => m.Value)))
                                                                      .ToDictionary(k => k.Key, v => v.Value));
            // Grand total over all companies and modules; X{Mail:1, Reports:2} and Y{Mail:0} give
            // 3. The per-company totals published just before still list companies whose total is
            // zero.
            this.NewMailCount =
                this._companiesNewMails.Sum(c => c.Value.Sum(m => m.Value));

        }

        #endregion Configuration
    }
    
}
