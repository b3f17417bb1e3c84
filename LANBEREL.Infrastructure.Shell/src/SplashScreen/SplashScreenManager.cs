/*
 * Runs the splash window on its own STA thread with its own dispatcher and drives what its content
 * region shows while the application starts. Callers on other threads reach the window through
 * RunInSplashUIContext, which waits for the splash thread to run the action; most content changes
 * are skipped until ShowSplash has created the window. WaitWhileProcessActivity runs an activity
 * on the calling thread with this object as its progress report, and announces Started and
 * Completed through ProcessStateChangedEvent. An error switches the content to the error view and
 * blocks the reporting thread until the error view's Skip releases it and publishes Continue.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Infrastructure.Interface.SplashScreen;
using LANBEREL.Infrastructure.Module;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Infrastructure.Shell.SplashScreen.Contents;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace LANBEREL.Infrastructure.Shell.SplashScreen
{
    /// <summary>
    /// Управляет заставкой.
    /// </summary>
    public class SplashScreenManager : ISplashScreenManager, IProgressReport
    {
        #region Поля

        private IUnityContainer _container;

        private IEventAggregator _eventAggregator;
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Текущее представление заставки.
        /// </summary>
        private SplashView _splash;

        /// <summary>
        /// Текущее выполняемое задание
        /// </summary>
        private IActivity _currentActivity;

        /// <summary>
        /// Блокировщик ожидания
        /// </summary>
        private AutoResetEvent _creationWaiter;
        /// <summary>
        /// Handle for the current error pause. Each OnError replaces it, and it is released by a
        /// view model that received it through SkipProcessEvent.
        /// </summary>
        private AutoResetEvent _waiter;

        /// <summary>
        /// True while the module list, not the loading message, is in the content region;
        /// ShowModulesInfo sets it and ShowLoadingInsteadModules clears it.
        /// </summary>
        private bool _isModulesLoading;
        /// <summary>
        /// The last module list shown. Once set it is never cleared, so Continue after an error
        /// returns to the module list rather than to the loading message.
        /// </summary>
        private IEnumerable<IModuleLoadInfo> _modules;

        #endregion Поля

        #region .ctor

        /// <summary>
        /// Создает экземпляр "менеджера заставки".
        /// </summary>
        public SplashScreenManager(IUnityContainer container, IEventAggregator eventAggregator, ILoggerFacade logger)
        {
            _container = container;
            _eventAggregator = eventAggregator;
            _logger = logger;

            SubscribeEvents();
        }

        #endregion .ctor

        #region ISplashScreenManager

        /// <summary>
        /// Показывает заставку приложения.
        /// </summary>
        public void ShowSplash()
        {
            // A second call reuses the window already built on the splash thread and shows it
            // there through the splash dispatcher.
            if (null != _splash)
            {
                RunInSplashUIContext(() => _splash.Show());
            }
            else
                CreateAndShowSplash();
        }

        /// <summary>
        /// Закрывает заставку приложения.
        /// </summary>
        public void CloseSplash()
        {
            // BeginInvoke queues the close on the splash thread without waiting, so the window may
            // still be open when this returns.
            if (null != _splash)
                _splash.Dispatcher.BeginInvoke(new Action(_splash.Close));
        }

        /// <summary>
        /// Максимально информационное сопровождение процесса.
        /// </summary>
        public void WaitWhileProcessActivity(IActivity updateActivity)
        {
            // Captured before ShowLoadingInsteadModules clears the flag, so the finally block
            // knows whether to bring the module list back.
            var isModulesLoading = _isModulesLoading;
            ShowLoadingInsteadModules();
            try
            {
                _currentActivity = updateActivity;

                _eventAggregator.GetEvent<ProcessStateChangedEvent>().Publish(
                    new ProcessStateChangedEventArgs(ProcessState.Started));

                // Runs synchronously on the calling thread, and the activity reports back through
                // this object's IProgressReport methods. If it throws, Completed is not published
                // here, but the module list is still restored.
                _currentActivity.Run(this); // Запуск процесса

                _currentActivity = null; // ... процесс закончился

                _eventAggregator.GetEvent<ProcessStateChangedEvent>().Publish(
                    new ProcessStateChangedEventArgs(ProcessState.Completed));
            }
            finally
            {
                if (isModulesLoading) ShowModulesInfo(_modules);
            }
        }
        /// <summary>
        /// Максимально информационное сопровождение процесса.
        /// </summary>
        public void WaitWhileProcessActivity(IActivity activity, Action<Exception> exceptionHandler)
        {
            try
            {
                WaitWhileProcessActivity(activity);
            }
            catch (Exception ex)
            {
                // Exceptions from the activity go to the handler instead of the caller, after the
                // inner finally has already restored the module list.
                exceptionHandler(ex);
            }

            // Процесс завершен
            _currentActivity = null;
            // Completed is published whether or not the activity threw. On success it follows the
            // one already published by the inner call, so subscribers see it twice.
            _eventAggregator.GetEvent<ProcessStateChangedEvent>().Publish(new ProcessStateChangedEventArgs(ProcessState.Completed));
        }

        public void ShowModulesInfo(IEnumerable<IModuleLoadInfo> modules)
        {
            // State is recorded on the calling thread before the splash thread switches views, so
            // that Continue and WaitWhileProcessActivity can restore this list later.
            _isModulesLoading = true;
            _modules = modules;
            _logger.Log("Отображение прогресса...", Category.Debug, Priority.Low);
            RunInSplashUIContext(() =>
            {
                _logger.Log("Навигация представления...", Category.Debug, Priority.Low);
                // A failed navigation is only logged, and the code below still asks the region for
                // its view model.
                _splash.ViewModel.RegionManager.NavigateView<ModulesLoadingView>("inf:SplashScreenContent",
                    navigationResult =>
                    {
                        if (navigationResult.Result != true)
                            _logger.Log("Ошибка навигации: " + navigationResult.Error, Category.Debug, Priority.Low);
                    });
                _logger.Log("Конфигурация модели представления...", Category.Debug, Priority.Low);
                var viewModel = _splash.ViewModel.RegionManager.GetViewModel<IModulesLoadingViewModel>("inf:SplashScreenContent");
                viewModel.SetModules(modules);
            });
        }

        #endregion ISplashScreenManager

        #region IProgressReport

        /// <summary>
        /// Репортит прогресс выполняемого процесса.
        /// </summary>
        /// <param name="progress">Описание прогресса и/или результата действия.</param>
        public void ReportProgress(string progress)
        {
            // Any text report swaps the module list for the loading message so that the text is
            // visible.
            ShowLoadingInsteadModules();
            _eventAggregator.GetEvent<MessageChangedEvent>().Publish(new MessageChangedEventArgs(progress));
        }

        /// <summary>
        /// Репортит прогресс выполняемого процесса.
        /// </summary>
        public void ReportProgress(string progress, ProgressReportState progressState)
        {
            // The state argument is not used; the call behaves like the single-argument overload.
            ReportProgress(progress);
        }

        /// <summary>
        /// Репортит прогресс выполняемого процесса.
        /// </summary>
        /// <param name="percentage">Выполнено в процентах.</param>
        public void ReportProgress(int percentage)
        {
            // Does not switch away from the module list, and the loading view keeps its previous
            // text for a percent-only message.
            _eventAggregator.GetEvent<MessageChangedEvent>().Publish(new MessageChangedEventArgs(percentage));
        }

        /// <summary>
        /// Репортит об ошибке выполнении процесса.
        /// </summary>
        /// <param name="ex">Возникший "эксепшн".</param>
        public void ReportError(Exception ex)
        {
            // Passes non-critical, while the string overload and ReportCriticalError pass
            // critical; the flag is only forwarded to the error view model.
            OnError(ex, false);
        }

        /// <summary>
        /// Репортит об ошибке выполнении процесса.
        /// </summary>
        /// <param name="errorMessage">Описание ошибки.</param>
        public void ReportError(string errorMessage)
        {
            OnError(new Exception(errorMessage), true);
        }

        /// <summary>
        /// Репортит об ошибке выполнении процесса.
        /// </summary>
        /// <param name="errorMessage">Описание ошибки.</param>
        public void ReportValidationError(string errorMessage)
        {
        }

        /// <summary>
        /// Репортит об ошибке при выполнении процесса.
        /// </summary>
        public void ReportCriticalError(Exception ex)
        {
            OnError(ex, true);
        }

        /// <summary>
        /// Репорт заголовка для текущего сообщения о ходе выполнения
        /// </summary>
        public void ReportHeader(string headerText)
        {
            ReportProgress(headerText);
        }

        /// <summary>
        /// Добавляет дополнительную информацию к отчету о ходе выполнения.
        /// </summary>
        public void AddAdditionalInformation(string key, object value)
        {
        }

        #endregion IProgressReport

        #region Methods

        /// <summary>
        /// Отображает ошибку при выполнении операции.
        /// </summary>
        private void OnError(Exception ex, bool isCritical)
        {
            // Blocks the reporting thread until Skip sets the handle. Navigation runs before the
            // two publications, so a view model created by that navigation has already subscribed
            // in its constructor when the handle and exception arrive.
            PauseWhileProcess(waiter => RunInSplashUIContext(() => {
                _splash.ViewModel.RegionManager.NavigateView<ErrorMessageView>("inf:SplashScreenContent");
                _eventAggregator.GetEvent<SkipProcessEvent>().Publish(new SkipProcessEventArgs(waiter));
                _eventAggregator.GetEvent<ErrorOccurredEvent>().Publish(new ErrorOccurredEventArgs(ex, isCritical));
            }));
        }

        #region События

        /// <summary>
        /// Осуществляет подписку на события.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<ProcessStateChangedEvent>().Subscribe(OnProcessStateChanged);
        }

        /// <summary>
        /// Обработчик события изменения состояния выполнения процесса.
        /// </summary>
        private void OnProcessStateChanged(ProcessStateChangedEventArgs args)
        {
            switch (args.State)
            {
                case ProcessState.Canceled:
                    // Cancel acts only while an activity is running: the message is shown first,
                    // then Halt is called on the activity.
                    if (_currentActivity != null)
                    {
                        ReportProgress("Отмена операции. Подождите, пожалуйста...");
                        _currentActivity.Halt();
                    }
                    break;
                case ProcessState.Continue:
                    // Continue, published by the error view's Skip, restores the loading message
                    // when no module list has been shown, and the module list otherwise.
                    if (_modules == null)
                        RunInSplashUIContext(() => _splash.ViewModel.RegionManager.NavigateView<LoadingMessageView>("inf:SplashScreenContent"));
                    else
                        ShowModulesInfo(_modules);
                    break;
            }
        }

        #endregion

        #region Методы обеспечивающие синхронизацию и пр. "WPF-вещи"

        /// <summary>
        /// Создает окно заставки и отображает его.
        /// </summary>
        private void CreateAndShowSplash()
        {
            // A new handle for each creation; the caller waits on it until the window has been
            // shown.
            _creationWaiter = new AutoResetEvent(false);
            var splashThread = new Thread(() =>
            {
                // Queued onto the new thread's own dispatcher, which Dispatcher.CurrentDispatcher
                // creates on first access; the action runs once Dispatcher.Run below starts the
                // message loop.
                AsyncRunInUIContext(() =>
                {
                    var variableResources = _container.Resolve<IVariableResources>();
                    var eventAggregator = _container.Resolve<IEventAggregator>();
                    // CreateRegionManager gives the splash window a scoped region manager, so its
                    // content region stays separate from the main shell's regions.
                    var regionManager = _container.Resolve<IRegionManager>().CreateRegionManager();
                    var splashScreenViewModel = new SplashScreenViewModel(variableResources, regionManager);

                    _splash = new SplashView(splashScreenViewModel);
                    RegionManager.SetRegionManager(_splash, regionManager);
                    _splash.ViewModel.RegionManager.NavigateView<LoadingMessageView>("inf:SplashScreenContent");

                    _splash.Show();
                    // Signalled only after _splash is assigned and shown, so ShowSplash returns
                    // with the window ready for RunInSplashUIContext.
                    _creationWaiter.Set();
                });
                // Keeps the thread pumping messages for the window; closing the window does not
                // end this loop.
                Dispatcher.Run();
            })
            {
                // A background thread, so it does not keep the process alive after the foreground
                // threads end.
                Name = "Splash Thread",
                IsBackground = true
            };
            // WPF windows require a single-threaded apartment thread.
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.Start();

            _creationWaiter.WaitOne();
        }

        /// <summary>
        /// Асинхронно выполняет действие в UI-потоке.
        /// </summary>
        private void AsyncRunInUIContext(Action action)
        {
            // Uses the dispatcher of whichever thread calls it; its only caller here runs on the
            // splash thread.
            Dispatcher.CurrentDispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// Выполняет код действия в контексте сплэш-потока.
        /// </summary>
        private void RunInSplashUIContext(Action action)
        {
            // Invoke waits until the action has run on the splash thread and passes its exceptions
            // back to the caller; with no window yet, the action is skipped.
            if (null != _splash)
                _splash.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Приостанавливает выполнение тек. потока до тех пор, пока не будет выполнен определенный код.
        /// </summary>
        private void PauseWhileProcess(Action<AutoResetEvent> process)
        {
            _waiter = new AutoResetEvent(false);
            process(_waiter);
            // Waits with no timeout; only a Set from a view model holding this handle lets the
            // caller continue.
            _waiter.WaitOne();
        }

        private void ShowLoadingInsteadModules()
        {
            // Navigates only when the module list is showing, so repeated progress reports do not
            // navigate again each time.
            if (_isModulesLoading)
            {
                _isModulesLoading = false;
                RunInSplashUIContext(() => _splash.ViewModel.RegionManager.NavigateView<LoadingMessageView>("inf:SplashScreenContent"));
            }
        }

        #endregion Методы обеспечивающие синхронизацию и пр. "WPF-вещи"
	
		#endregion Methods
    }
}
