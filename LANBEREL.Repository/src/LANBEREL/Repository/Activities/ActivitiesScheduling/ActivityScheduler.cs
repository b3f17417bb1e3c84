/*
 * Base for schedulers that run queued activities one after another on a thread-pool worker.
 * Callers queue items under a lock, then Start hands the worker to InnerExecutionThreadRoutine,
 * which subclasses implement by walking _sheduledItems and calling RunScheduledItem for each.
 * RunScheduledItem raises ActivityStarted and ActivityCompleted and turns the outcome into an
 * ActivityCompleteResult. Stop signals _stopEvent for the subclass loop to poll and halts the
 * activity held in _currentActivity; when the worker finishes, WorkDone is raised and the active
 * flag is cleared.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Temp;
using LANBEREL.Repository.Activities.Enums;

namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
    public abstract class ActivityScheduler<T> : IActivityScheduler<T> where T : IActivity
    {
        public event EventHandler<ActivityCompletedEventArgs<T>> ActivityCompleted;
        public event EventHandler<EventArgs<T>> ActivityStarted;
        public event EventHandler WorkDone;
        public event EventHandler<PercentRecalcEventArgs> PercentRecalc;

        /// <summary>
        /// Added to and cleared under _syncRoot; the worker reads it to pick the items to run.
        /// </summary>
        protected List<ISheduledItem<T>> _sheduledItems;
        /// <summary>
        /// Set by subclasses before each item runs, so Stop can halt it; being weak, it does not
        /// keep a finished activity alive.
        /// </summary>
        protected WeakReference _currentActivity;
        protected ILoggerFacade _logger;
        /// <summary>
        /// Volatile so the worker's reset to false is seen by Start and Stop on other threads.
        /// </summary>
        protected volatile bool _isActive = false;
        protected object _syncRoot;
        /// <summary>
        /// Auto-reset: the first WaitOne that sees the signal consumes it, so a Stop is observed
        /// once by the worker loop.
        /// </summary>
        protected AutoResetEvent _stopEvent;

        #region IActivityScheduler Members

        public ActivityScheduler(ILoggerFacade logger)
        {
            _sheduledItems = new List<ISheduledItem<T>>();
            _stopEvent = new AutoResetEvent(false);
            _logger = logger;
            _syncRoot = new object();
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
        }

        public void Shedule(T activity, IShedulProgressReport progress)
        {
            lock (_syncRoot)
            {
                _sheduledItems.Add(new SheduledItem<T>(activity, progress));
            }
        }

        /// <summary>
        /// Each item is added under its own lock, so a Clear or Shedule from another thread can
        /// interleave between items.
        /// </summary>
        public void Shedule(IEnumerable<T> activities, IShedulProgressReport progress)
        {
            foreach (var item in activities)
            {
                lock (_syncRoot)
                {
                    _sheduledItems.Add(new SheduledItem<T>(item, progress));
                }
            }
        }

        public void Clear()
        {
            lock (_syncRoot)
            {
                _sheduledItems.Clear();
            }
        }

        /// <summary>
        /// The flag is set before queueing, so a worker that finishes at once cannot be followed by
        /// a stale true; a stop signal left from an earlier run is dropped. Two quick calls from
        /// different threads can still both queue a worker.
        /// </summary>
        public void Start()
        {
            if (!_isActive)
            {
                _stopEvent.Reset();
                _isActive = true;
                ThreadPool.QueueUserWorkItem(ExecutionThreadRoutine);
            }

        }

        /// <summary>
        /// Does nothing unless a worker is active. It sets the stop event for the loop's next poll,
        /// then, under the lock, halts the current activity; a collected target or one that is not
        /// an IActivity is skipped.
        /// </summary>
        public void Stop()
        {
            if (_isActive)
            {
                _stopEvent.Set();
                lock (_syncRoot)
                {
                    if (_currentActivity.IsNotNull() && _currentActivity.IsAlive)
                    {
                        var activity = _currentActivity.Target as IActivity;
                        if (activity.IsNotNull())
                        {
                            activity.Halt();
                        }
                    }
                }
            }
        }

        #endregion

        private void ExecutionThreadRoutine(object state)
        {
            // Inside the leave delegate WorkDone is raised before the flag is cleared, so WorkDone
            // handlers still read IsActive as true.
            using (new EnterLeaveSection(null, () =>
            {
                OnWorkDone(EventArgs.Empty);
                _isActive = false;
            }))
            {
                InnerExecutionThreadRoutine(state);
            }
        }
        /// <summary>
        /// Runs on the pool thread; implementations set _currentActivity before each
        /// RunScheduledItem and poll _stopEvent between items, which is what Stop relies on.
        /// </summary>
        protected abstract void InnerExecutionThreadRoutine(object state);



        /// <summary>
        /// A throw from Run or from an ActivityStarted handler is logged at low priority and
        /// becomes Error; otherwise the error the activity left in Progress.Exception decides. The
        /// finally clears that error because items queued by one Shedule(IEnumerable) call share
        /// one progress object, so the next item starts without it.
        /// </summary>
        protected ActivityCompleteResult RunScheduledItem(ISheduledItem<T> sheduledItem)
        {
            try
            {
                OnActivityStarted(new EventArgs<T>(sheduledItem.Activity));
                sheduledItem.Activity.Run(sheduledItem.Progress);
                return GetActivityResult(sheduledItem.Activity, sheduledItem.Progress.Exception);
            }
            catch (Exception exception)
            {
                _logger.Log(exception.FullMessage(), Category.Exception, Priority.Low);
                return GetActivityResult(sheduledItem.Activity, exception);
            }
            finally
            {
                sheduledItem.Progress.ClearError();
            }
        }

        /// <summary>
        /// Handlers run before the result is returned and cannot change it, since Result is
        /// readonly.
        /// </summary>
        private ActivityCompleteResult GetActivityResult(T activity, Exception exception)
        {
            var eventArgs = new ActivityCompletedEventArgs<T>(activity, exception);
            OnActivityCompleted(eventArgs);
            return eventArgs.Result;
        }



        #region EventHandlingRoutine

        private void OnActivityStarted(EventArgs<T> e)
        {
            // Copied to a local so an unsubscribe on another thread between the check and the call
            // cannot leave a null delegate.
            var handler = ActivityStarted;
            if (handler.IsNotNull())
            {
                handler(this, e);
            }
        }

        private void OnActivityCompleted(ActivityCompletedEventArgs<T> e)
        {
            var handler = ActivityCompleted;
            if (handler.IsNotNull())
            {
                handler(this, e);
            }
        }

        private void OnWorkDone(EventArgs e)
        {
            var handler = WorkDone;
            if (handler.IsNotNull())
            {
                handler(this, e);
            }

        }

        private void Activity_DisplayPercent(object sender, PercentRecalcEventArgs e)
        {
            var handler = PercentRecalc;
            if (handler.IsNotNull())
            {
                handler(sender, e);
            }
        }
        #endregion
    }

    /// <summary>
    /// Result is fixed at construction and an error wins over a halt: error null with IsHalted true
    /// gives Halted, a non-null error gives Error even if the activity also halted.
    /// </summary>
    public class ActivityCompletedEventArgs<T> : EventArgs where T : IActivity
    {
        public readonly T Activity;
        public readonly Exception Error;
        public readonly ActivityCompleteResult Result;

        public ActivityCompletedEventArgs(T activity, Exception error)
        {
            Activity = activity;
            Error = error;
            if (error.IsNotNull())
            {
                Result = ActivityCompleteResult.Error;
            }
            else if (activity.IsHalted)
            {
                Result = ActivityCompleteResult.Halted;
            }
            else
            {
                Result = ActivityCompleteResult.Success;
            }
        }
    }
}
