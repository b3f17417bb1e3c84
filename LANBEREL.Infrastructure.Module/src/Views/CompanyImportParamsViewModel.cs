/*
 * Collects per-connection import parameter views for a company and closes itself when no routes
 * are left to import. Initialize publishes a CompanyParamsImportEvent whose argument the
 * subscribers fill with their views. It puts those views into ConnectionsParamsViews, initializes
 * each view's view model with the company and listens for RoutesCount changes. Closing detaches
 * those listeners and sets CanCloseDialog, whether it comes from the command, from all counts
 * reaching zero or from the end of AddAll. ConnectionsParamsViews is read and written through the
 * dispatcher service's UI-thread call, and failures are logged and shown through ErrorDialog.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.ControlViews;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.Exceptions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;

    internal class CompanyImportParamsViewModel : DelayBusyViewModel, ICompanyImportParamsViewModel
    {
        #region Fields

        protected readonly IEventAggregator _eventAggregator;
        protected readonly ILoggerFacade _logger;
        protected readonly IDispatcherService _dispatcherService;
        protected readonly IRegionManager _regionManager;
        #endregion

        #region Constructors and destructors

        public CompanyImportParamsViewModel(
            IEventAggregator eventAggregator,
            ILoggerFacade logger,
            IDispatcherService dispatcherService,
            IRegionManager regionManager)
        {
            ErrorDialog = new UserDialogRequest();
            ConnectionsParamsViews = new ObservableCollection<IConnectionImportParamsView>();

            _eventAggregator = eventAggregator;
            _logger = logger;
            _dispatcherService = dispatcherService;
            _regionManager = regionManager;

            EnterMillisecondsTimeout = LeaveMillisecondsTimeout = 100;
            ConfigureCommands();
        }

        #endregion

        #region ICompanyImportParamsViewModel Members

        public UserDialogRequest ErrorDialog { get; }

        public ObservableCollection<IConnectionImportParamsView> ConnectionsParamsViews { get; }

        #region Implementation of IRegionMemberLifetime

        /// <summary>
        /// False lets the Prism region remove the view once it is deactivated instead of keeping it
        /// alive.
        /// </summary>
        public bool KeepAlive => false;

        #endregion

        #region Implementation of INotifyCanCloseChanged

        /// <summary>
        /// Starts false and is set true only by CloseHandler, which announces the change by hand
        /// because this setter raises nothing.
        /// </summary>
        public bool CanCloseDialog { get; protected set; }

        #endregion

        public void Initialize(ICompany company)
        {
            // Without a CEO certificate nothing happens, so views from an earlier call are not
            // even cleared; a null company throws here.
            if (company.CeoCertificate == null)
                return;
            RunBusy(() =>
            {
                // очищаем список
                _dispatcherService.ExecuteInUIThread(() => { ConnectionsParamsViews.Clear(); });
                // отправляем событие что бы сервис подтвредил свое присутствие
                var eventArg = new CompanyParamsImportEventArg();
                try
                {
                    // Subscribers must add their views to eventArg.ParamsViews while Publish runs,
                    // because the list is read right after it returns.
                    _eventAggregator.GetEvent<CompanyParamsImportEvent>().Publish(eventArg);
                    IConnectionImportParamsViewModel[] viewModels = null;
                    // заполняем список
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        ConnectionsParamsViews.AddRange(eventArg.ParamsViews);
                        // получаем список view models
                        viewModels = eventArg.ParamsViews
                            .Select(v => v.ViewModel).ToArray();
                    });

                    // viewModels is read right after the dispatcher call, so this relies on
                    // ExecuteInUIThread finishing its delegate before it returns.
                    foreach (var vm in viewModels)
                    {
                        vm.Initialize(company);
                        // Each view model gets the company before its RoutesCount changes are
                        // watched, so changes raised during Initialize do not trigger closing.
                        vm.PropertyChanged += ConnectionViewModel_PropertyChanged;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        ErrorDialog.Raise(string.Format("Ошибка получения параметров с сервера: {0}", ex.Message));
                    });
                }
            });
        }

        void ConnectionViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only RoutesCount matters, and the total covers every listed view: counts 3 and 0
            // that become 0 and 0 sum to 0 and close the dialog.
            if (e.PropertyName == "RoutesCount")
            {
                IConnectionImportParamsViewModel[] viewModels = null;
                _dispatcherService.ExecuteInUIThread(() =>
                {
                    viewModels = ConnectionsParamsViews.Select(v => v.ViewModel).ToArray();
                });
                if (viewModels.Sum(v => v.RoutesCount) == 0)
                {
                    CloseHandler();
                }
            }
        }

        #endregion

        #region Commands

        private void ConfigureCommands()
        {
            // CloseCommand closes without adding anything; AddAllCommand adds every connection's
            // routes and then closes.
            Commands["CloseCommand"] = new DelegateCommand(CloseHandler);
            Commands["AddAllCommand"] = new DelegateCommand(AddAllHandler);
        }

        private void CloseHandler()
        {
            IConnectionImportParamsViewModel[] viewModels = null;
            _dispatcherService.ExecuteInUIThread(() =>
            {
                viewModels = ConnectionsParamsViews.Select(v => v.ViewModel).ToArray();
            });
            // Listeners are removed first, so later RoutesCount changes from these view models no
            // longer reach this one.
            foreach (var vm in viewModels)
            {
                vm.PropertyChanged -= ConnectionViewModel_PropertyChanged;
            }

            CanCloseDialog = true;
            RaisePropertyChanged(() => CanCloseDialog);
        }

        private void AddAllHandler()
        {
            RunBusy(() =>
            {
                try
                {
                    IConnectionImportParamsViewModel[] viewModels = null;
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        viewModels = ConnectionsParamsViews.Select(v => v.ViewModel).ToArray();
                    });

                    // AddAll runs on each view model in list order; an exception from one skips
                    // the rest and the close and goes to the log and ErrorDialog.
                    foreach (var vm in viewModels)
                    {
                        vm.AddAll();
                    }

                    // The close comes only after every AddAll has returned and runs through the
                    // UI-thread call.
                    _dispatcherService.ExecuteInUIThread(CloseHandler);
                }
                catch (Exception ex)
                {
                    _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        ErrorDialog.Raise(string.Format("Ошибка добавления маршрутов: {0}", ex.Message));
                    });
                }
            });
        }

        #endregion
    }
}
