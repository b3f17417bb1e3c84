/*
 * Backs the splash screen's loading view. It shows the latest progress message and percentage
 * published through MessageChangedEvent, and it tracks from ProcessStateChangedEvent whether an
 * activity is running. Its single command does one of two things. If SkipProcessEvent has handed
 * it a wait handle, it releases the caller paused on an error. Otherwise it publishes Canceled,
 * which SplashScreenManager turns into a Halt call on the running activity.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System.Threading;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    public class LoadingMessageViewModel : BaseViewModel, ILoadingMessageViewModel
    {
        private IEventAggregator _eventAggregator;

        private ICommandCollection _commands;

        private string _messageText;
        private int _processPercent;
        private bool _isProccesUpdateItem;

        /// <summary>
        /// Receives the same handle the error view model gets from SkipProcessEvent, so setting it
        /// here also releases the caller paused on an error.
        /// </summary>
        private AutoResetEvent _waiter;

        public LoadingMessageViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            SubscribeEvents();

            ConfigureCommands();
        }

        /// <summary>
        /// Вернет true, если регион является временным и после того, как его покинут, он будет неактивным.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Содержит текущее сообщение, котором рассказыватся о ходе подключения к серверу
        /// </summary>
        public string Message
        {
            get { return _messageText; }
            private set
            {
                // There is no equality check, so every MessageChangedEvent raises PropertyChanged
                // even when the text is unchanged.
                _messageText = value;
                RaisePropertyChanged(() => Message);
            }
        }

        /// <summary>
        /// Содержит процент выполнения текущего процесса
        /// </summary>
        public int ProcessPercent
        {
            get { return _processPercent; }
            private set
            {
                _processPercent = value;
                RaisePropertyChanged(() => ProcessPercent);
            }
        }

        /// <summary>
        /// Контролирует выполнение обновления
        /// </summary>
        public bool IsProccesUpdateItem
        {
            get { return _isProccesUpdateItem; }
            private set
            {
                _isProccesUpdateItem = value;
                RaisePropertyChanged(() => IsProccesUpdateItem);
            }
        }

        /// <summary>
        /// Список доступных комманд.
        /// </summary>
        public ICommandCollection Commands 
        {
            get { return _commands; }
        }

        /// <summary>
        /// Конфигурирует команды для элементов представления.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands = new CommandCollection();
            _commands["SkipCurrentProcess"] = new DelegateCommand(OnSkipCurrentProcessHandler);
        }

        /// <summary>
        /// Обрабатывает нажатие на кнопку "Пропустить текущие обновление"
        /// </summary>
        private void OnSkipCurrentProcessHandler()
        {
            // A pending handle takes precedence: the click releases the paused caller instead of
            // cancelling.
            if (null != _waiter)
            {
                _waiter.Set();
                _waiter = null;
            }
            else
            {
                // Cleared before Canceled is published; the later Completed clears it again.
                IsProccesUpdateItem = false;
                // SplashScreenManager reacts only while an activity is current: it reports a
                // cancel message and calls Halt on that activity.
                _eventAggregator.GetEvent<ProcessStateChangedEvent>().Publish(new ProcessStateChangedEventArgs(ProcessState.Canceled));
            }
        }

        /// <summary>
        /// Осуществляет подписку на события.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<MessageChangedEvent>().Subscribe(e =>
            {
                // A percent-only update keeps the previous text, and any other update replaces it,
                // even with an empty or null message. Example: ("Connecting", no percent) shows
                // "Connecting" at 0, then (null, 40) keeps "Connecting" at 40.
                Message = (string.IsNullOrEmpty(e.Message) && e.Percent.HasValue) ? Message : e.Message;
                // A message sent without a percent resets the value to 0.
                ProcessPercent = (e.Percent.HasValue ? e.Percent.Value : 0);
            });

            _eventAggregator.GetEvent<ProcessStateChangedEvent>().Subscribe(OnProcessStateChanged);
            _eventAggregator.GetEvent<SkipProcessEvent>().Subscribe(OnSkipProcessEvent);
        }

        /// <summary>
        /// Обработчик события пропуска процесса.
        /// </summary>
        private void OnSkipProcessEvent(SkipProcessEventArgs arg)
        {
            _waiter = arg.Waiter;
        }

        /// <summary>
        /// Обработчик события изменения состояния выполнения процесса.
        /// </summary>
        private void OnProcessStateChanged(ProcessStateChangedEventArgs args)
        {
            // Only Started and Completed change the flag; Canceled and Continue are ignored here.
            switch (args.State)
            {
                case ProcessState.Started:
                    IsProccesUpdateItem = true;
                    break;

                case ProcessState.Completed:
                    IsProccesUpdateItem = false;
                    break;
            }
        }
    }
}
