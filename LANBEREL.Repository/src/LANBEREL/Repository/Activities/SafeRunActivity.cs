/*
 * Wraps another activity and passes its name to the base. An exception from the inner run is
 * reported to the progress and swallowed, and unlike ActivityWithExceptionHandling, nothing is
 * halted.
 */
using System;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Repository.Activities
{
    public class SafeRunActivity : Activity
    {
        private IActivity _activity;

        public SafeRunActivity(IActivity activity)
            : base(activity.Name)
        {
            _activity = activity;
        }
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                _activity.Run(progress);
            }
            catch (Exception e)
            {
                progress.ReportError(e);
            }
        }
    }
}
