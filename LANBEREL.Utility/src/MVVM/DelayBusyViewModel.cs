using System;
using System.Threading.Tasks;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// View model that runs work off the calling thread under a busy flag. The flag is raised only
    /// when the work is still running after EnterMillisecondsTimeout, so short work does not flash
    /// the indicator, and once raised it stays at least LeaveMillisecondsTimeout. Setting IsBusy
    /// directly takes effect at once.
    /// </summary>
    public abstract class DelayBusyViewModel : WithCommandsViewModel, IDelayBusyViewModel
    {
        private readonly object _busyLock = new object();
        private bool _isBusy;
        private int _runningCount;
        private DateTime _busySince;

        protected DelayBusyViewModel()
        {
            EnterMillisecondsTimeout = 200;
            LeaveMillisecondsTimeout = 400;
        }

        public int EnterMillisecondsTimeout { get; set; }

        public int LeaveMillisecondsTimeout { get; set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                lock (_busyLock)
                {
                    if (_isBusy == value)
                    {
                        return;
                    }

                    _isBusy = value;
                    if (value)
                    {
                        _busySince = DateTime.UtcNow;
                    }

                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// Runs <paramref name="action"/> on a worker thread. IsBusy is cleared when the last
        /// running action ends, whether it ends normally or with an exception.
        /// </summary>
        protected void RunBusy(Action action)
        {
            lock (_busyLock)
            {
                _runningCount++;
            }

            Task.Delay(Math.Max(0, EnterMillisecondsTimeout)).ContinueWith(t =>
            {
                lock (_busyLock)
                {
                    if (_runningCount > 0)
                    {
                        IsBusy = true;
                    }
                }
            });

            Task.Factory.StartNew(action, TaskCreationOptions.LongRunning).ContinueWith(t => EndRun());
        }

        private void EndRun()
        {
            int wait;
            lock (_busyLock)
            {
                _runningCount--;
                if (_runningCount > 0 || !_isBusy)
                {
                    return;
                }

                wait = LeaveMillisecondsTimeout - (int)(DateTime.UtcNow - _busySince).TotalMilliseconds;
            }

            Task.Delay(Math.Max(0, wait)).ContinueWith(t =>
            {
                lock (_busyLock)
                {
                    if (_runningCount == 0)
                    {
                        IsBusy = false;
                    }
                }
            });
        }
    }
}
