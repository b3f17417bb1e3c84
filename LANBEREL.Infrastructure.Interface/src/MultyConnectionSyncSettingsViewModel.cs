using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Activities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using static Microsoft.Practices.Prism.Regions.RegionManagerExtensions;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// ViewModel экрана настроек синхронизации с несколькими подключениями
    /// </summary>
    /// <typeparam name="TConAdapter">Адаптер подключения, необходим для хранения состояния о синхронизации для соотв компании</typeparam>
    public abstract class MultyConnectionSyncSettingsViewModel<TConAdapter> : DelayBusyViewModel, IMultyConnectionSyncSettingsViewModel<TConAdapter>
    {
        #region DialogRequest
        /// <summary>
        /// Used by the sync checks to show messages; it is never assigned in this class, so a
        /// derived class or the view must set it.
        /// </summary>
        public UserDialogRequest InfoDialog { get; set; }

        public CanCloseUserDialogRequestt DialogRequest { get; set; }
        #endregion
        

        #region //Сервисы и пр.

        protected IEnumerable<TConAdapter> _connections;

        protected readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Для ведения лога
        /// </summary>
        protected readonly ILoggerFacade _logger;

        protected IHostContentFactory _hostFactory;

        protected IRegionManager _regionManager;

        #endregion


        public MultyConnectionSyncSettingsViewModel(
            IEventAggregator eventAggregator,
            ILoggerFacade logger,
            IHostContentFactory hostFactory,
            IRegionManager regionManager)
        {
            _eventAggregator = eventAggregator;
            _logger = logger;
            _hostFactory = hostFactory;
            _regionManager = regionManager; 
            // Captured in the constructor so that handlers for aggregated events, which may come
            // from other threads, can update bound properties.
            UiDispatcher = UIThreadDispatcher.Instance;
            DialogRequest = new CanCloseUserDialogRequestt();

            // Commands and subscriptions are created inside the base constructor, so virtual
            // overrides run before the derived constructor body.
            ConfigureCommands();
            SubscribeEvents();
        }

        #region Props

        /// <summary>
        /// Полное описание всех подключений (для привязки к представлению) настроек компании
        /// </summary>
        public IEnumerable<TConAdapter> Connections
        {
            get => _connections;
            protected set
            {
                _connections = value;
                RaisePropertyChanged(() => Connections);
            }
        }

        protected bool _isShowSyncInfo;

        public bool IsShowSyncInfo
        {
            get => _isShowSyncInfo;
            protected set
            {
                _isShowSyncInfo = value;
                RaisePropertyChanged(() => IsShowSyncInfo);
            }
        }

        /// <summary>
        ///     Поток интерфейса для синхронизации
        /// </summary>
        protected Dispatcher UiDispatcher { get; private set; }


        protected virtual void ConfigureCommands()
        {
            // The command parameter is the connection adapter bound in the view.
            _commands["DoSyncParameters"] = new DelegateCommand<TConAdapter>(DoSyncParameters);
            _commands["DoSyncExchanges"] = new DelegateCommand<TConAdapter>(DoSyncExchanges);
        }

        #endregion

        #region Commands


        /// <summary>
        /// Синхронизировать параметры для подключения
        /// </summary>
        /// <param name="connection"></param>
        protected void DoSyncParameters(TConAdapter connection)
        {
            var companyWithState = GetCompanyWithStateForSync();
            // The certificate and unsaved-changes checks come before any navigation, so a failed
            // check never opens the progress window.
            if ((companyWithState.Company.CeoCertificate).IsNull())
            {
                UiDispatcher.Invoke(() => InfoDialog.Raise("Необходимо указать сертификат компании."));
                return;
            }
            if (companyWithState.HasUnsavedChanges)
            {
                UiDispatcher.Invoke(() => InfoDialog.Raise("Необходимо сохранить изменения в компании перед синхронизацией."));
                return;
            }

            IActivity synchro;

            // The result is checked for null here, as in DoSyncExchanges; it is passed on
            // as returned.
            var conAdapter = GetConnectionForCompany(companyWithState.Company, connection);
            if (conAdapter == null)
            {
                UiDispatcher.Invoke(() => InfoDialog.Raise("Не найдено подключение ПФР для компании"));
                return;
            }
            ProgressReportNavigate();

            synchro = GetSyncParametrsActivity(conAdapter, companyWithState.Company);

            // The completion callback publishes SyncCompletedEvent, which this class itself
            // handles to reload Connections.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Синхронизация", "Синхронизация завершена",
                new Dictionary<IActivity, Action> { { synchro, () => _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(companyWithState.Company) } }));
        }


        /// <summary>
        /// Синхронизировать обмены для подключения
        /// </summary>
        /// <param name="connection"></param>
        protected void DoSyncExchanges(TConAdapter connection)
        {
            var companyWithState = GetCompanyWithStateForSync();
            if ((companyWithState.Company.CeoCertificate).IsNull())
            {
                UiDispatcher.Invoke(() => InfoDialog.Raise("Необходимо указать сертификат компании."));
                return;
            }
            if (companyWithState.HasUnsavedChanges)
            {
                UiDispatcher.Invoke(() => InfoDialog.Raise("Необходимо сохранить изменения в компании перед синхронизацией."));
                return;
            }
            // Only used as a presence check; the adapter passed in, not the one found here, goes
            // to the activity.
            if (GetConnectionForCompany(companyWithState.Company, connection) == null)
            {
                UiDispatcher.Invoke(() => InfoDialog.Raise("Не найдено подключение ПФР для компании"));
                return;
            }

            IActivity actSync;

            // The progress host must exist and be navigated before the activity is published, so
            // the run can report into it.
            ProgressReportNavigate();

            actSync = GetSyncExchangesActivity(connection, companyWithState.Company);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Синхронизация", "Синхронизация завершена",
                new Dictionary<IActivity, Action> { { actSync, () => _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(companyWithState.Company) } }));
        }

        /// <summary>
        /// Перейти к окну отчёта.
        /// </summary>
        private void ProgressReportNavigate()
        {
            // A new host is created on every call; raising the dialog first gives the region that
            // navigation targets.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Подписка на события, реагирующие на изменения в компании
        /// </summary>
        protected virtual void SubscribeEvents()
        {
            // Strong Prism subscriptions with no unsubscribe keep this view model alive as long as
            // the aggregator.
            _eventAggregator.GetEvent<CompanyEditCompleteEvent>().Subscribe(OnCompanySaved);
            _eventAggregator.GetEvent<CompanyForEditLoadedEvent>().Subscribe(OnCompanyLoaded);
            _eventAggregator.GetEvent<SyncStateChangedEvent>().Subscribe(OnAfterCompanySynced);
            _eventAggregator.GetEvent<SyncCompletedEvent>().Subscribe(OnSyncComplete);
            _eventAggregator.GetEvent<SyncAccountDeletedEvent>().Subscribe(OnSyncAccountDelete);
        }

        /// <summary>
        /// Обработка события о загрузке компании
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnCompanyLoaded(CompanyForEditLoadedEvent args)
        {
            RefreshSyncStates(args.Company, args.WorkMode);
        }

        /// <summary>
        /// Обработка события о сохранении компании
        /// </summary>
        /// <param name="args"></param>
        protected void OnCompanySaved(CompanyEditCompleteEventArgs args)
        {
            RefreshSyncStates(args.Company, args.WorkMode);
        }


        /// <summary>
        /// Обработка события об окончании последней синхронизации
        /// </summary>
        protected void OnAfterCompanySynced(ICompany company)
        {
            RefreshSyncStates(company);
        }

        /// <summary>
        /// Обработка события о полном успешном завершении синхронизации,
        /// необходимо только для открытого окна подключения, после запуска синхронизаии,
        /// с целью обновления коллекции подключений, так как необходимые для запуска синхронизации поля ServerСertificate и ServerСertificateThumbprint
        /// устанавливаются в базе у соответствующей компании только по окончанию последней из запущенных синхронизаций для всех подключений компании.
        /// </summary>
        /// <param name="company"></param>
        protected void OnSyncComplete(ICompany company)
        {
            RefreshSyncStates(company);
        }

        /// <summary>
        /// Обновить состояние ViewModel`и в соответствии с выделенной компанией.
        /// </summary>
        /// <param name="company"></param>
        protected void RefreshSyncStates(ICompany company, WorkMode? workMode = default)
        {
            // In ClosedPeriod mode, or with no company, the sync panel is hidden and Connections
            // keeps its old value.
            if (workMode != WorkMode.ClosedPeriod && company != null)
                UiDispatcher.Invoke(() =>
                {
                    // Both properties are set on the UI thread because the view binds to them.
                    Connections = GetConnectionsForCompany(company);
                    // Connections must not be null here, or Any throws.
                    IsShowSyncInfo = Connections.Any();
                });
            else
                UiDispatcher.Invoke(() => IsShowSyncInfo = false);
        }


        /// <summary>
        /// Обработка события об удалении учетной записи синхронизации
        /// </summary>
        /// <param name="company"></param>
        protected abstract void OnSyncAccountDelete(ICompany company);


        /// <summary>
        /// Получить подключения для компании 
        /// </summary>
        /// <param name="company">Компания</param>
        /// <returns></returns>
        protected abstract IEnumerable<TConAdapter> GetConnectionsForCompany(ICompany company);

        /// <summary>
        /// Получить подключение для компании 
        /// </summary>
        /// <param name="company">Компания</param>
        /// <param name="connectionAdapter">Адаптер подключения</param>
        /// <returns></returns>
        protected abstract TConAdapter GetConnectionForCompany(ICompany company, TConAdapter connectionAdapter);


        /// <summary>
        /// Получить активность синхронизации параметров 
        /// </summary>
        /// <param name="connectionAdapter">Адаптер подключения для которого получается активность</param>
        /// <param name="company">Компания для которой получается активность</param>
        /// <returns></returns>
        protected abstract IActivity GetSyncParametrsActivity(TConAdapter connectionAdapter, ICompany company);

        /// <summary>
        /// Получить активность синхронизации обменов 
        /// </summary>
        /// <param name="connectionAdapter">Адаптер подключения для которого получается активность</param>
        /// <param name="company">Компания для которой получается активность</param>
        /// <returns></returns>
        protected abstract IActivity GetSyncExchangesActivity(TConAdapter connectionAdapter, ICompany company);

        #endregion
        #region //Events

        /// <summary>
        /// Получить отметку изменения компании и текущую
        /// </summary>
        /// <returns></returns>
        protected (ICompany Company, bool HasUnsavedChanges) GetCompanyWithStateForSync()
        {
            // Publish runs subscribers synchronously by default, and they fill the request; if no
            // one answers, Company stays at its default and the callers above dereference it.
            var req = new CompanyForSyncRequest();
            _eventAggregator.GetEvent<CompanyForSyncRequest>().Publish(req);
            return (req.Company, req.HasUnsavedChanges);
        }
        #endregion

    }
}
