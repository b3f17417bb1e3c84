/*
 * Backs the splash screen's error view. It receives an exception and whether it is critical
 * through the event aggregator, and it offers two commands. Skip releases the wait handle that
 * SplashScreenManager blocks on while it shows an error, then drops its subscriptions and
 * publishes Continue so the manager restores the previous content. CloseApplication ends the
 * process. The wait handle arrives through SkipProcessEvent before the error itself, and Skip does
 * nothing until a handle has arrived.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System;
using System.Diagnostics;
using System.Threading;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    public class ErrorMessageViewModel : BaseViewModel, IErrorMessageViewModel
    {
        private IEventAggregator _eventAggregator;

        private ICommandCollection _commands;

        /// <summary>
        /// Handle taken from the last SkipProcessEvent; null means no caller is paused, which makes
        /// Skip a no-op.
        /// </summary>
        private AutoResetEvent _waiter;

        private Exception _exception;

        private bool _isCritcalException;

        /// <summary>
        /// Subscriptions are made here, so an instance only sees events published after it is
        /// created.
        /// </summary>
        public ErrorMessageViewModel(EventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            SubscribeEvents();

            ConfigureCommands();
        }

        #region IErrorMessageViewModel Implementation

        /// <summary>
        /// Вернет true, если регион является временным и после того, как его покинут, он будет неактивным.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Список доступных комманд.
        /// </summary>
        public ICommandCollection Commands
        {
            get { return _commands; }
        }

        /// <summary>
        /// Возникшая ошибка.
        /// </summary>
        public Exception Exception
        {
            get { return _exception; }
            private set
            {
                // The equality check avoids raising PropertyChanged when the same exception
                // reference is reported again.
                if (_exception == value) return;

                _exception = value;
                RaisePropertyChanged(() => Exception);
            }
        }
        
        /// <summary>
        /// Является ли ошибка критической.
        /// </summary>
        public bool IsCriticalException
        {
            get { return _isCritcalException; }
            private set
            {
                if (_isCritcalException == value) return;

                _isCritcalException = value;
                RaisePropertyChanged(() => IsCriticalException);
            }
        }

        #endregion IErrorMessageViewModel Implementation

        /// <summary>
        /// Конфигурирует команды для элементов представления.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands = new CommandCollection();

            _commands["Skip"] = new DelegateCommand(OnSkipHandler);
            _commands["CloseApplication"] = new DelegateCommand(OnCloseApplication);
        }

        /// <summary>
        /// Обрабатывает нажатие на кнопку "Закрыть приложение".
        /// </summary>
        private void OnCloseApplication()
        {
            // Kill terminates the process at once, so no shutdown code, finally blocks or window
            // closing handlers run.
            Process.GetCurrentProcess().Kill();
        }
        
        /// <summary>
        /// Обрабатывает нажатие на кнопку "Пропустить".
        /// </summary>
        private void OnSkipHandler()
        {
            if (null != _waiter)
            {
                // Setting the handle lets the thread blocked in
                // SplashScreenManager.PauseWhileProcess continue, and clearing the field makes a
                // second click do nothing.
                _waiter.Set();
                _waiter = null;

                // Очищаем данные об экцепшне
                _exception = null;

                // After these two unsubscriptions this instance no longer receives skip handles or
                // errors; only a newly constructed instance will.
                _eventAggregator.GetEvent<SkipProcessEvent>().Unsubscribe(OnSkipProcessEvent);
                _eventAggregator.GetEvent<ErrorOccurredEvent>().Unsubscribe(OnErrorOccurred);

                // SplashScreenManager handles Continue by navigating the splash content back to
                // the loading message or to the module list.
                _eventAggregator.GetEvent<ProcessStateChangedEvent>().Publish(new ProcessStateChangedEventArgs(ProcessState.Continue));
            }
        }

        /// <summary>
        /// Осуществляет подписку на события.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SkipProcessEvent>().Subscribe(OnSkipProcessEvent);
            _eventAggregator.GetEvent<ErrorOccurredEvent>().Subscribe(OnErrorOccurred);
        }
        
        /// <summary>
        /// Обработчик события пропуска процесса.
        /// </summary>
        private void OnSkipProcessEvent(SkipProcessEventArgs arg)
        {
            _waiter = arg.Waiter;
        }

        /// <summary>
        /// Обработчик события - возникла ошибка.
        /// </summary>
        private void OnErrorOccurred(ErrorOccurredEventArgs arg)
        {
            // Exception is set before IsCriticalException, so a binding that reacts to Exception
            // may still see the previous criticality flag.
            Exception = arg.Exception;
            IsCriticalException = arg.IsCritical;
        }
    }
}
