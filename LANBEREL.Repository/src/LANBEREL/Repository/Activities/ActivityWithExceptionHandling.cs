/*
 * Base for activities whose body, InnerRunActivity, may throw: the exception goes to the progress
 * report and the activity is stopped through Halt. Because Halt is called rather than the flag
 * being set, subclasses that override Halt take part.
 */
using System;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Repository.Activities
{
    public  abstract class ActivityWithExceptionHandling : Activity
    {
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                InnerRunActivity(progress);
            }
            catch (Exception e)
            {
                progress.ReportError(e);
                Halt();
            }
        }

        protected abstract void InnerRunActivity(IProgressReport progress);
    }
}
