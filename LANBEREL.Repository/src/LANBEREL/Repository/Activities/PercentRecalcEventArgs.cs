/*
 * Event data pairing an activity with a completion percentage, forwarded through
 * ActivityScheduler's PercentRecalc event.
 */
using System;

namespace LANBEREL.Repository.Activities
{
    public class PercentRecalcEventArgs : EventArgs
    {
        public readonly IActivity Activity;
        public readonly int PercentComplete;

        public PercentRecalcEventArgs(IActivity activity, int percentComplete)
        {
            Activity = activity;
            PercentComplete = percentComplete;
        }
    }
}
