using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Infrastructure.Interface.Modules
{
    public abstract partial class BusinessModule
    {
        /// <summary>
        /// Runs the activity on the caller's thread; without a progress report the progress goes
        /// nowhere.
        /// </summary>
        protected void ExecuteActivity(IActivity activity, IProgressReport progress = null)
        {
            activity.Run(progress ?? new ProgressReportBackground());
        }
    }
}
