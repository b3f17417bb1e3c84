/*
 * Runs update activities group by group. Queued items are split by a caller-supplied key, or all
 * put under Unknown if none was set; groups run in descending priority and items inside a group in
 * queue order. Each group gets its own stop event, so Stop(group) can end one group while the rest
 * continue, whereas the base Stop ends the whole run. ActivityGroupStarted is raised as each group
 * is reached and ActivityGroupCompleted reports its outcome. Reporting removes the group's stop
 * event, so each group gets at most one completion event per run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Repository.Activities.Entities.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Common;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
    public sealed class UpdateActivityScheduler : ActivityScheduler<IUpdateActivity>,
                                                  IUpdateActivityScheduler, IActivityScheduler<IUpdateActivity>
    {
        

        public event EventHandler<EventArgs<UpdateActivityGroupName>> ActivityGroupStarted;
        public event EventHandler<ActivityGroupEventArgs> ActivityGroupCompleted;

        private Func<ISheduledItem<IUpdateActivity>, UpdateActivityGroupName> _keySelector;
        
        /// <summary>
        /// Filled at the start of each run and emptied as groups are reported; a group missing from
        /// the map has already completed.
        /// </summary>
        private Dictionary<UpdateActivityGroupName,AutoResetEvent> _groupedStopEvent;

        public UpdateActivityScheduler(ILoggerFacade logger):base(logger)
        {
            _groupedStopEvent= new Dictionary<UpdateActivityGroupName, AutoResetEvent>();
        }


        /// <summary>
        /// Signals the group's event only if that group has not completed yet, and halts the
        /// running activity only when it belongs to that group, so other groups carry on.
        /// </summary>
        public void Stop(UpdateActivityGroupName group)
        {
            if(_isActive)
            {
                AutoResetEvent groupStopEvent;
                if (_groupedStopEvent.TryGetValue(group, out groupStopEvent))
                {
                    groupStopEvent.Set();
                }
                lock (_syncRoot)
                {
                    if (_currentActivity.IsNotNull() && _currentActivity.IsAlive)
                    {
                        var activity = _currentActivity.Target as IUpdateActivity;
                        if (activity.IsNotNull() && activity.Group== group)
                        {
                            activity.Halt();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The selector is read when the worker begins, so it must be set before Start to affect
        /// that run.
        /// </summary>
        public void GroupActivitiesBy(Func<ISheduledItem<IUpdateActivity>, UpdateActivityGroupName> keySelector)
        {
            _keySelector = keySelector;
        }

        protected override void InnerExecutionThreadRoutine(object state)
        {
            // OrderByDescending with ByPriorityComparer puts the group the comparer ranks highest
            // first.
            var groups = _sheduledItems.GroupBy(_keySelector ?? (x=> UpdateActivityGroupName.Unknown)).OrderByDescending(x => x.Key, new ByPriorityComparer<UpdateActivityGroupName>()).Select(x => new QueueSheduledItems(x.Key, new Queue<ISheduledItem<IUpdateActivity>>(x.ToArray())));
            Queue<QueueSheduledItems> groupActivities = new Queue<QueueSheduledItems>(groups.ToArray());

            // One stop event per group name; the grouping yields each name once, so these adds do
            // not collide with each other.
            foreach (var queueSheduledItem in groups)
            {
                _groupedStopEvent.Add(queueSheduledItem.GroupName, new AutoResetEvent(false));
            }
            // Set once the scheduler-wide stop is seen; later groups then run no items, but are
            // still announced and reported as Halted.
            bool requaeredHalting = false;

            foreach (var queueSheduledItem in groupActivities)
            {
                var args = new EventArgs<UpdateActivityGroupName>(queueSheduledItem.GroupName);
                OnActivityGroupStarted(args);
                bool isGroupWithErrors = false;
                if (!requaeredHalting)
                {
                    var items = queueSheduledItem.Items;
                    foreach (var sheduledItem in items)
                    {
                        // The per-group check comes first and waits up to 100 ms; if Stop(group)
                        // was signalled, the group is reported Halted and its remaining items are
                        // skipped.
                        if (_groupedStopEvent.ContainsKey(queueSheduledItem.GroupName) && _groupedStopEvent[queueSheduledItem.GroupName].WaitOne(100, false))
                        {
                            ReportActivityGroupComplete(queueSheduledItem.GroupName, ActivityCompleteResult.Halted);
                            break;
                        }
                        // A second 100 ms wait for the global stop, so each item can spend up to
                        // 200 ms polling before it starts.
                        if (_stopEvent.WaitOne(100, false))
                        {
                            requaeredHalting = true;
                            break;
                        }

                        _currentActivity = new System.WeakReference(sheduledItem.Activity);
                        var activityResult = RunScheduledItem(sheduledItem);
                        // A halted item ends its group as Halted, while an error only marks the
                        // group and the next item still runs.
                        if (activityResult == ActivityCompleteResult.Halted)
                        {
                            ReportActivityGroupComplete(queueSheduledItem.GroupName, ActivityCompleteResult.Halted);
                            break;
                        }
                        if(activityResult == ActivityCompleteResult.Error)
                        {
                            isGroupWithErrors = true;
                        }



                    }
                }
                // Only the first report for a group raises an event, because reporting removes its
                // entry. A group already reported Halted in the loop is not reported again as
                // Success or Error. After a global stop during group A, A and every later group
                // end as Halted.
                if(requaeredHalting)
                {
                    ReportActivityGroupComplete(queueSheduledItem.GroupName, ActivityCompleteResult.Halted);
                }
                if(isGroupWithErrors)
                {
                    ReportActivityGroupComplete(queueSheduledItem.GroupName, ActivityCompleteResult.Error);
                }
                else
                {
                    ReportActivityGroupComplete(queueSheduledItem.GroupName, ActivityCompleteResult.Success);
                }

                
            }
        }

        /// <summary>
        /// Pairs a group name with its items in run order.
        /// </summary>
        private class QueueSheduledItems
        {
            private UpdateActivityGroupName _groupName;
            private Queue<ISheduledItem<IUpdateActivity>> _items;

            public QueueSheduledItems(UpdateActivityGroupName groupName, Queue<ISheduledItem<IUpdateActivity>> items)
            {
                _groupName = groupName;
                _items = items;
            }

            public UpdateActivityGroupName GroupName
            {
                get { return _groupName; }
            }

            public Queue<ISheduledItem<IUpdateActivity>> Items
            {
                get { return _items; }
            }
        }


        /// <summary>
        /// The entry is removed before the event is raised, so a second call for the same group in
        /// a run finds nothing and raises nothing.
        /// </summary>
        private void ReportActivityGroupComplete(UpdateActivityGroupName sheduledGroupName, ActivityCompleteResult result)
        {
            if (_groupedStopEvent.ContainsKey(sheduledGroupName))
            {
                _groupedStopEvent.Remove(sheduledGroupName);
                var args = new ActivityGroupEventArgs(sheduledGroupName, result);
                OnActivityGroupCompleted(args);
            }
        }

        private void OnActivityGroupStarted(EventArgs<UpdateActivityGroupName> e)
        {
            var handler = ActivityGroupStarted;
            if (handler.IsNotNull())
            {
                handler(this, e);
            }

        }

        private void OnActivityGroupCompleted(ActivityGroupEventArgs e)
        {
            var handler = ActivityGroupCompleted;
            if (handler.IsNotNull())
            {
                handler(this, e);
            }

        }
    }
}
