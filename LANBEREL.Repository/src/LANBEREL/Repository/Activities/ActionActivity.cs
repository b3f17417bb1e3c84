/*
 * Adapts a delegate into an activity, passing it the progress report and a callback that reads
 * this activity's halted flag.
 */
using System;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Common;

namespace LANBEREL.Repository.Activities
{
    public class ActionActivity : Activity
    {
        private Action<IProgressReport, NeedCancelDelegate> _action;

        public ActionActivity(Action<IProgressReport, NeedCancelDelegate> action)
        {
            _action = action;
        }
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                // The lambda reads IsHalted on every call, so a halted flag set while the delegate
                // runs is seen at its next check.
                _action(progress, () => IsHalted);
            }
            catch (Exception e)
            {
                // Errors are not rethrown: they go to the progress report and the activity ends
                // halted.
                progress.ReportError(e);
                IsHalted = true;
            }
        }
    }
}
