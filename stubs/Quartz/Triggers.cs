// Replacement for the Quartz.NET job scheduler's triggers (the synchronous 2.x API the callers use;
// the served Quartz 3/4 packages are async): one-shot, repeating and weekday triggers. Own code,
// called members only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quartz
{
    public interface ITrigger
    {
        TriggerKey Key { get; }
        DateTimeOffset StartTimeUtc { get; }

        /// <summary>
        /// The first firing strictly after <paramref name="afterTime"/> (the first firing at all when
        /// null); null when the trigger fires no more.
        /// </summary>
        DateTimeOffset? GetFireTimeAfter(DateTimeOffset? afterTime);
    }

    public interface ISimpleTrigger : ITrigger
    {
        TimeSpan RepeatInterval { get; }
        /// <summary>
        /// Number of repeats after the first firing; -1 repeats forever.
        /// </summary>
        int RepeatCount { get; }
    }

    public interface IScheduleBuilder
    {
        ITrigger Build(TriggerKey key, DateTimeOffset startTimeUtc);
    }

    public enum IntervalUnit
    {
        Second
    }

    public static class DateBuilder
    {
        public static DateTimeOffset FutureDate(int interval, IntervalUnit unit)
        {
            return DateTimeOffset.UtcNow.AddSeconds(interval);
        }
    }

    public sealed class TriggerBuilder
    {
        private TriggerKey _key;
        private DateTimeOffset? _startTime;
        private IScheduleBuilder _schedule;

        private TriggerBuilder()
        {
        }

        public static TriggerBuilder Create()
        {
            return new TriggerBuilder();
        }

        public TriggerBuilder WithIdentity(string name, string group)
        {
            _key = new TriggerKey(name, group);
            return this;
        }

        public TriggerBuilder StartAt(DateTimeOffset startTimeUtc)
        {
            _startTime = startTimeUtc;
            return this;
        }

        public TriggerBuilder WithSchedule(IScheduleBuilder schedule)
        {
            _schedule = schedule;
            return this;
        }

        public TriggerBuilder WithSimpleSchedule(Action<SimpleScheduleBuilder> action)
        {
            var builder = new SimpleScheduleBuilder();
            action(builder);
            return WithSchedule(builder);
        }

        /// <summary>
        /// Without a schedule the trigger fires once, at its start time (now when none was given).
        /// </summary>
        public ITrigger Build()
        {
            var key = _key ?? new TriggerKey(Guid.NewGuid().ToString(), null);
            return (_schedule ?? new SimpleScheduleBuilder()).Build(key, _startTime ?? DateTimeOffset.UtcNow);
        }
    }

    public sealed class SimpleScheduleBuilder : IScheduleBuilder
    {
        private TimeSpan _interval;
        private int _repeatCount;

        public SimpleScheduleBuilder WithIntervalInSeconds(int seconds)
        {
            _interval = TimeSpan.FromSeconds(seconds);
            return this;
        }

        public SimpleScheduleBuilder RepeatForever()
        {
            _repeatCount = -1;
            return this;
        }

        public ITrigger Build(TriggerKey key, DateTimeOffset startTimeUtc)
        {
            // This stub checks the interval when the trigger is built and throws
            // ArgumentException. Quartz 2 checks it when the trigger is scheduled and throws
            // SchedulerException.
            if (_repeatCount != 0 && _interval <= TimeSpan.Zero)
            {
                throw new ArgumentException("Repeat interval must be positive.");
            }
            return new SimpleTrigger(key, startTimeUtc, _interval, _repeatCount);
        }

        private sealed class SimpleTrigger : ISimpleTrigger
        {
            public SimpleTrigger(TriggerKey key, DateTimeOffset startTimeUtc, TimeSpan interval, int repeatCount)
            {
                Key = key;
                StartTimeUtc = startTimeUtc;
                RepeatInterval = interval;
                RepeatCount = repeatCount;
            }

            public TriggerKey Key { get; private set; }
            public DateTimeOffset StartTimeUtc { get; private set; }
            public TimeSpan RepeatInterval { get; private set; }
            public int RepeatCount { get; private set; }

            public DateTimeOffset? GetFireTimeAfter(DateTimeOffset? afterTime)
            {
                // In this stub a null time gives the start time even after the start has passed;
                // Quartz 2 treats a null time as the current time.
                if (!afterTime.HasValue || afterTime.Value < StartTimeUtc)
                {
                    return StartTimeUtc;
                }
                if (RepeatCount == 0)
                {
                    return null;
                }
                long number = (afterTime.Value - StartTimeUtc).Ticks / RepeatInterval.Ticks + 1;
                if (RepeatCount > 0 && number > RepeatCount)
                {
                    return null;
                }
                return StartTimeUtc.AddTicks(number * RepeatInterval.Ticks);
            }
        }
    }

    public sealed class CronScheduleBuilder : IScheduleBuilder
    {
        private readonly int _hour;
        private readonly int _minute;
        private readonly DayOfWeek[] _days;

        private CronScheduleBuilder(int hour, int minute, DayOfWeek[] days)
        {
            _hour = hour;
            _minute = minute;
            _days = days;
        }

        /// <summary>
        /// Fires at hour:minute local time on each of the given days of the week.
        /// </summary>
        public static CronScheduleBuilder AtHourAndMinuteOnGivenDaysOfWeek(int hour, int minute, params DayOfWeek[] daysOfWeek)
        {
            if (hour < 0 || hour > 23 || minute < 0 || minute > 59)
            {
                throw new ArgumentOutOfRangeException("hour", "Hour must be 0-23 and minute 0-59.");
            }
            if (daysOfWeek == null || daysOfWeek.Length == 0)
            {
                throw new ArgumentException("At least one day of the week must be given.", "daysOfWeek");
            }
            return new CronScheduleBuilder(hour, minute, daysOfWeek.ToArray());
        }

        public ITrigger Build(TriggerKey key, DateTimeOffset startTimeUtc)
        {
            return new DaysOfWeekTrigger(key, startTimeUtc, _hour, _minute, new HashSet<DayOfWeek>(_days));
        }

        private sealed class DaysOfWeekTrigger : ITrigger
        {
            private readonly int _hour;
            private readonly int _minute;
            private readonly HashSet<DayOfWeek> _days;

            public DaysOfWeekTrigger(TriggerKey key, DateTimeOffset startTimeUtc, int hour, int minute, HashSet<DayOfWeek> days)
            {
                Key = key;
                StartTimeUtc = startTimeUtc;
                _hour = hour;
                _minute = minute;
                _days = days;
            }

            public TriggerKey Key { get; private set; }
            public DateTimeOffset StartTimeUtc { get; private set; }

            public DateTimeOffset? GetFireTimeAfter(DateTimeOffset? afterTime)
            {
                // In this stub a null time means one tick before the start. Quartz 2 treats a null
                // time as the current time, and moves it to one second before the start when the
                // start is later.
                var after = afterTime.HasValue && afterTime.Value >= StartTimeUtc ? afterTime.Value : StartTimeUtc.AddTicks(-1);
                var day = after.ToLocalTime().Date;
                for (int i = 0; i <= 7; i++, day = day.AddDays(1))
                {
                    var candidate = new DateTimeOffset(day.AddHours(_hour).AddMinutes(_minute));
                    if (candidate > after && _days.Contains(candidate.DayOfWeek))
                    {
                        return candidate.ToUniversalTime();
                    }
                }
                return null;
            }
        }
    }
}
