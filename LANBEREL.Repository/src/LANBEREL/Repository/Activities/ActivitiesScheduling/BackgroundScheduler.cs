/*
 * Wraps a Quartz scheduler, registering activities as ActivityRunJob jobs with one trigger per job
 * name and group. Each Schedule method first unschedules any trigger with the same key, so calling
 * it again replaces the earlier schedule instead of adding another. It then builds a fresh job
 * carrying the activity and logger in its data map and binds it to a new trigger. The methods
 * return this for chaining, and nothing fires until Run starts the scheduler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Quartz;
using Quartz.Impl;
using Quartz.Util;

namespace LANBEREL.Repository.Activities.ActivitiesScheduling
{
    public sealed class BackgroundScheduler: IBackgroundScheduler
    {
        private IScheduler _sched;
        private ILoggerFacade _logger;

        public BackgroundScheduler(ILoggerFacade logger)
        {
            ISchedulerFactory sf = new StdSchedulerFactory();
            _sched = sf.GetScheduler();
            _logger = logger;
        }

        public IBackgroundScheduler SchedulePeriodicalActivity(string jobName, string groupName, IActivity activityToRun, int startBeforeSeconds, int periodInSeconds)
        {
            _sched.UnscheduleJob(new TriggerKey(jobName, groupName));
            IJobDetail job = JobBuilder.Create<ActivityRunJob>().Build();
            job.JobDataMap.Add(ActivityRunJob.ActivityParam, activityToRun);
            job.JobDataMap.Add(ActivityRunJob.LoggerParam, _logger);

            // The first firing is startBeforeSeconds from now, then every periodInSeconds with no
            // end; for 10 and 60 the job fires at +10 s, +70 s, +130 s and so on.
            ISimpleTrigger trigger = (ISimpleTrigger) TriggerBuilder.Create()
              .WithIdentity(jobName, groupName)
              .StartAt(DateBuilder.FutureDate(startBeforeSeconds, IntervalUnit.Second))
              .WithSimpleSchedule(x => x
                .WithIntervalInSeconds(periodInSeconds)
                .RepeatForever())
              .Build();



            _sched.ScheduleJob(job, trigger);

            return this;
        }

        public IBackgroundScheduler SchedulePeriodicalActivity(string jobName, string groupName, IActivity activityToRun, IEnumerable<DayOfWeek> startDays, int startHour, int startMinute)
        {
            _sched.UnscheduleJob(new TriggerKey(jobName, groupName));
            // An empty day list only removes the old trigger, which leaves this key with no
            // schedule.
            if (startDays.Count() == 0)
            {
                return this;
            }
            IJobDetail job = JobBuilder.Create<ActivityRunJob>().Build();
            job.JobDataMap.Add(ActivityRunJob.ActivityParam, activityToRun);
            job.JobDataMap.Add(ActivityRunJob.LoggerParam, _logger);

            // A cron trigger firing at startHour:startMinute on each listed weekday; for Monday
            // and Friday with 9 and 30 it fires at 09:30 on those days.
            ITrigger jobTrigger = TriggerBuilder.Create()
                .WithIdentity(jobName, groupName)
                .WithSchedule(CronScheduleBuilder.AtHourAndMinuteOnGivenDaysOfWeek(startHour, startMinute, startDays.ToArray()))
            .Build();

            _sched.ScheduleJob(job, jobTrigger);

            return this;
        }

        public IBackgroundScheduler ScheduleActivity(string jobName, string groupName, IActivity activityToRun, int startBeforeSeconds)
        {
            _sched.UnscheduleJob(new TriggerKey(jobName, groupName));
            IJobDetail job = JobBuilder.Create<ActivityRunJob>().Build();
            job.JobDataMap.Add(ActivityRunJob.ActivityParam, activityToRun);
            job.JobDataMap.Add(ActivityRunJob.LoggerParam, _logger);

            // With no repeat set, the simple trigger fires once, startBeforeSeconds from now.
            ISimpleTrigger trigger = (ISimpleTrigger)TriggerBuilder.Create()
              .WithIdentity(jobName, groupName)
              .StartAt(DateBuilder.FutureDate(startBeforeSeconds, IntervalUnit.Second))
              .Build();

            _sched.ScheduleJob(job, trigger);

            return this;
        }

        public void Run()
        {
            _sched.Start();
        }

        /// <summary>
        /// Standby pauses firing without removing jobs or triggers.
        /// </summary>
        public void Stop()
        {
            _sched.Standby();
        }

        public void Reset()
        {
            // Shutdown(false) returns without waiting for running jobs to finish.
            _sched.Shutdown(false);
            _sched.Start();
        }

        public IBackgroundScheduler ShutdownJob(string jobName, string groupName)
        {
            // Only the trigger for this key is removed; a key with no trigger is not an error.
            _sched.UnscheduleJob(new TriggerKey(jobName, groupName));
            return this;
        }
    }
}
