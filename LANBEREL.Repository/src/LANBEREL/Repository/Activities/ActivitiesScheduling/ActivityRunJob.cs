/*
 * A Quartz job that, on each firing, runs an activity taken from the job's data map with a
 * background progress report. The scheduler that builds the job stores the activity and the logger
 * under the two constant keys. The `as` casts give null for a missing or wrongly typed entry, and
 * then the firing does nothing. Exceptions from the run are logged at high priority instead of
 * reaching Quartz.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using Quartz;
using Quartz.Util;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Temp;


namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
    public class ActivityRunJob : IJob
    {
        private Activity _activity;
        private ILoggerFacade _logger;
        public const string ActivityParam = "Activity";
        public const string LoggerParam = "Logger";
        

        #region IJob Members

        public virtual void Execute(IJobExecutionContext context)
        {
            
            _logger = context.JobDetail.JobDataMap.Get(LoggerParam) as ILoggerFacade;
            _activity = context.JobDetail.JobDataMap.Get(ActivityParam) as Activity;
            if (_logger.IsNull() || _activity.IsNull())
            {
                return;
            }

            try
            {
                using (new EnterLeaveSection(null, null))
                {
                    _activity.Run(new ProgressReportBackground());
                }
            }
            catch (Exception e)
            {
                _logger.Log(e.FullMessage(),Category.Exception, Priority.High);
            }
        }

        #endregion
    }
}
