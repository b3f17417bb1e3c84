// Replacement for the Quartz.NET job scheduler itself (the synchronous 2.x API the callers use; the
// served Quartz 3/4 packages are async): one firing thread that runs due jobs on the thread pool.
// Own code, called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Quartz
{
    public interface ISchedulerFactory
    {
        IScheduler GetScheduler();
    }

    public interface IScheduler
    {
        void Start();
        /// <summary>
        /// Pauses firing; the triggers stay and Start resumes them.
        /// </summary>
        void Standby();
        /// <summary>
        /// Removes every job and stops firing; with waitForJobsToComplete it also waits for the jobs
        /// that are running.
        /// </summary>
        void Shutdown(bool waitForJobsToComplete);
        DateTimeOffset ScheduleJob(IJobDetail jobDetail, ITrigger trigger);
        bool UnscheduleJob(TriggerKey triggerKey);
    }

    internal sealed class Scheduler : IScheduler
    {
        private sealed class Entry
        {
            public IJobDetail Job;
            public ITrigger Trigger;
            public DateTimeOffset NextFireTime;
        }

        private readonly object _lock = new object();
        private readonly Dictionary<TriggerKey, Entry> _entries = new Dictionary<TriggerKey, Entry>();
        private Thread _thread;
        private bool _running;
        private int _runningJobs;

        public void Start()
        {
            lock (_lock)
            {
                _running = true;
                if (_thread == null)
                {
                    _thread = new Thread(FiringLoop) { IsBackground = true, Name = "Quartz scheduler" };
                    _thread.Start();
                }
                Monitor.PulseAll(_lock);
            }
        }

        public void Standby()
        {
            lock (_lock)
            {
                _running = false;
                Monitor.PulseAll(_lock);
            }
        }

        public void Shutdown(bool waitForJobsToComplete)
        {
            Thread thread;
            lock (_lock)
            {
                _running = false;
                _entries.Clear();
                thread = _thread;
                _thread = null;
                Monitor.PulseAll(_lock);
                while (waitForJobsToComplete && _runningJobs > 0)
                {
                    Monitor.Wait(_lock);
                }
            }
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
        }

        public DateTimeOffset ScheduleJob(IJobDetail jobDetail, ITrigger trigger)
        {
            var first = trigger.GetFireTimeAfter(null);
            if (!first.HasValue)
            {
                throw new ArgumentException("The trigger will never fire.", "trigger");
            }
            lock (_lock)
            {
                _entries[trigger.Key] = new Entry { Job = jobDetail, Trigger = trigger, NextFireTime = first.Value };
                Monitor.PulseAll(_lock);
            }
            return first.Value;
        }

        public bool UnscheduleJob(TriggerKey triggerKey)
        {
            lock (_lock)
            {
                return _entries.Remove(triggerKey);
            }
        }

        /// <summary>
        /// Sleeps until the earliest trigger is due, then hands every due job to the thread pool and
        /// moves its trigger on; a firing missed while paused happens once, as soon as firing resumes.
        /// </summary>
        private void FiringLoop()
        {
            lock (_lock)
            {
                while (_thread == Thread.CurrentThread)
                {
                    if (!_running || _entries.Count == 0)
                    {
                        Monitor.Wait(_lock);
                        continue;
                    }
                    var now = DateTimeOffset.UtcNow;
                    foreach (var entry in _entries.Values.Where(x => x.NextFireTime <= now).ToList())
                    {
                        Fire(entry.Job, entry.Trigger);
                        var next = entry.Trigger.GetFireTimeAfter(now);
                        if (next.HasValue)
                        {
                            entry.NextFireTime = next.Value;
                        }
                        else
                        {
                            _entries.Remove(entry.Trigger.Key);
                        }
                    }
                    if (_entries.Count > 0)
                    {
                        var wait = _entries.Values.Min(x => x.NextFireTime) - now;
                        Monitor.Wait(_lock, TimeSpan.FromMilliseconds(Math.Min(Math.Max(wait.TotalMilliseconds, 1), int.MaxValue)));
                    }
                }
            }
        }

        private void Fire(IJobDetail jobDetail, ITrigger trigger)
        {
            _runningJobs++;
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    var job = (IJob)Activator.CreateInstance(jobDetail.JobType);
                    job.Execute(new JobExecutionContext(jobDetail, trigger));
                }
                catch (Exception)
                {
                    // A failing job must not take the process down; the next firing still happens.
                }
                finally
                {
                    lock (_lock)
                    {
                        _runningJobs--;
                        Monitor.PulseAll(_lock);
                    }
                }
            });
        }
    }
}

namespace Quartz.Impl
{
    /// <summary>
    /// Hands out the one default scheduler of the process.
    /// </summary>
    public class StdSchedulerFactory : ISchedulerFactory
    {
        private static readonly IScheduler DefaultScheduler = new Scheduler();

        public IScheduler GetScheduler()
        {
            return DefaultScheduler;
        }
    }
}
