/*
 * Runs every queued activity in list order on the scheduler's worker. It ends after the current
 * item if Stop was signalled or that item finished halted.
 */
using IActivity = LANBEREL.Repository.Activities.IActivity;
using ILogger = Microsoft.Practices.Prism.Logging.ILoggerFacade;
using LANBEREL.Repository.Activities.Enums;

namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
    public sealed class SimpleActivityScheduler : ActivityScheduler<IActivity>, IActivityScheduler<IActivity>
    {
        public SimpleActivityScheduler(ILogger logger)
            : base(logger)
        {

        }

        protected override void InnerExecutionThreadRoutine(object state)
        {
            foreach (var sheduledItem in _sheduledItems)
            {
                _currentActivity = new System.WeakReference(sheduledItem.Activity);
                var result = RunScheduledItem(sheduledItem);
                // The 100 ms wait after each item both paces the run and polls the stop signal; an
                // Error result does not end the run, only a halt or a stop does.
                if (_stopEvent.WaitOne(100, false) || result == ActivityCompleteResult.Halted)
                {
                    return;
                }
            }
        }
    }
}
