// Replacement for the Quartz.NET job scheduler's job side (the synchronous 2.x API the callers use;
// the served Quartz 3/4 packages are async): jobs, their data maps and keys. Own code, called members only.
using System;
using System.Collections.Generic;

namespace Quartz
{
    /// <summary>
    /// Work run by the scheduler; a new instance is made for every firing.
    /// </summary>
    public interface IJob
    {
        void Execute(IJobExecutionContext context);
    }

    public interface IJobExecutionContext
    {
        IJobDetail JobDetail { get; }
        ITrigger Trigger { get; }
    }

    public interface IJobDetail
    {
        Type JobType { get; }
        JobDataMap JobDataMap { get; }
    }

    /// <summary>
    /// Values handed to the job at each firing.
    /// </summary>
    public class JobDataMap : Dictionary<string, object>
    {
    }

    /// <summary>
    /// Name and group of a trigger.
    /// </summary>
    public sealed class TriggerKey : IEquatable<TriggerKey>
    {
        public TriggerKey(string name, string group)
        {
            Name = name;
            Group = group;
        }

        public string Name { get; private set; }
        public string Group { get; private set; }

        public bool Equals(TriggerKey other)
        {
            return other != null && Name == other.Name && Group == other.Group;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TriggerKey);
        }

        public override int GetHashCode()
        {
            return ((Name ?? "").GetHashCode() * 397) ^ (Group ?? "").GetHashCode();
        }
    }

    public sealed class JobBuilder
    {
        private readonly Type _jobType;

        private JobBuilder(Type jobType)
        {
            _jobType = jobType;
        }

        public static JobBuilder Create<T>() where T : IJob, new()
        {
            return new JobBuilder(typeof(T));
        }

        public IJobDetail Build()
        {
            return new JobDetail(_jobType);
        }

        private sealed class JobDetail : IJobDetail
        {
            public JobDetail(Type jobType)
            {
                JobType = jobType;
                JobDataMap = new JobDataMap();
            }

            public Type JobType { get; private set; }
            public JobDataMap JobDataMap { get; private set; }
        }
    }

    internal sealed class JobExecutionContext : IJobExecutionContext
    {
        public JobExecutionContext(IJobDetail jobDetail, ITrigger trigger)
        {
            JobDetail = jobDetail;
            Trigger = trigger;
        }

        public IJobDetail JobDetail { get; private set; }
        public ITrigger Trigger { get; private set; }
    }
}

namespace Quartz.Util
{
    public static class JobDataMapExtensions
    {
        /// <summary>
        /// The value stored under <paramref name="key"/>; null when there is none.
        /// </summary>
        public static object Get(this JobDataMap map, string key)
        {
            object value;
            return map.TryGetValue(key, out value) ? value : null;
        }
    }
}
