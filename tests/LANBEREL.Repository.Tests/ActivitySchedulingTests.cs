/*
 * Tests exercise the activity schedulers and compound activities by queuing small stub activities,
 * starting the scheduler, and waiting first for WorkDone and then for IsActive to drop. Only then
 * do they assert on the order of logged runs, the reported outcomes and the group events. Step and
 * UpdateStep record their runs in a shared list, CountingActivity counts its runs atomically, and
 * ShedulProgress keeps only the last reported error. ListLogger gathers messages under a lock
 * because schedulers can log from worker threads. One shared timeout bounds every wait, so a
 * scheduler that never signals fails the test instead of hanging it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using Microsoft.Practices.Prism.Logging;
using Xunit;

namespace LANBEREL.Repository.Tests
{
    public class ActivitySchedulingTests
    {
        /// <summary>
        /// Every wait in these tests uses this limit, so a stuck scheduler makes an assertion fail
        /// after 20 seconds instead of blocking the test run.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

        /// <summary>
        /// The expected mapping is that a normal return gives Success, while a thrown exception or
        /// an error put on the progress report gives Error. A Halt call inside an item gives Halted
        /// and ends the queue, so "never" is not run.
        /// </summary>
        [Fact]
        public void SimpleScheduler_RunsItemsInOrder_MapsOutcomes_AndEndsOnHalt()
        {
            var log = new List<string>();
            var logger = new ListLogger();
            var scheduler = new SimpleActivityScheduler(logger);
            var results = new List<string>();
            // ActivityStarted is raised before each item's InnerRun, which is why "start x"
            // precedes "run x" in the log.
            scheduler.ActivityStarted += (s, e) => log.Add("start " + e.Data.Name);
            scheduler.ActivityCompleted += (s, e) => results.Add(e.Activity.Name + ":" + e.Result);
            var progress = new ShedulProgress();

            scheduler.Shedule(new IActivity[]
            {
                new Step("ok", log),
                new Step("throws", log, p => { throw new InvalidOperationException("boom"); }),
                new Step("reports", log, p => p.ReportError("bad data")),
                new Step("after-errors", log),
                new Step("halts", log, null, halt: true),
                new Step("never", log)
            }, progress);
            RunToEnd(scheduler);

            // Two failed items do not stop the queue: "after-errors" still runs and ends as
            // Success.
            Assert.Equal(new[] { "ok:Success", "throws:Error", "reports:Error", "after-errors:Success", "halts:Halted" }, results);
            Assert.DoesNotContain("run never", log);
            // Only the first six entries are checked, because they are enough to show each start
            // event coming just before its own run.
            Assert.Equal(new[] { "start ok", "run ok", "start throws", "run throws", "start reports", "run reports" }, log.Take(6));
            // The exception thrown by "throws" is not lost, since the test expects its message
            // among the logger's messages.
            Assert.Contains(logger.Messages, m => m.Contains("boom"));
            // The shared report is cleared after every item, so no error is left on it.
            Assert.False(progress.HasError);
        }

        [Fact]
        public void CompoundActivity_SkipsTheRestAfterAHaltedChild_UnlessToldToGoOn()
        {
            var log = new List<string>();
            var progress = new ShedulProgress();

            // With the default constructor, the halt of child "b" makes the compound skip "c" and
            // end halted itself.
            var stopping = new CompoundActivity(new Step("a", log), new Step("b", log, null, halt: true), new Step("c", log));
            stopping.Run(progress);
            Assert.True(stopping.IsHalted);
            Assert.Equal(new[] { "run a", "run b" }, log);

            log.Clear();
            // Passing false first makes the compound go on after "a" halts. SafeRunActivity around
            // "b" catches its exception and, as asserted below, puts it on the progress report, so
            // "c" still runs.
            var goingOn = new CompoundActivity(false, new Step("a", log, null, halt: true), new SafeRunActivity(new Step("b", log, p => { throw new Exception("lost"); })), new Step("c", log));
            goingOn.Run(progress);
            // A halted child does not halt this compound, and its RunningStatus is Completed.
            Assert.False(goingOn.IsHalted);
            Assert.Equal(new[] { "run a", "run b", "run c" }, log);
            Assert.Equal("lost", progress.Exception.Message);
            Assert.Equal(ActivityRunningStatus.Completed, goingOn.RunningStatus);

            // Halting the compound halts every child, so a later run does nothing.
            log.Clear();
            var halted = new CompoundActivity(new Step("x", log));
            halted.Halt();
            halted.Run(progress);
            Assert.Empty(log);
        }

        [Fact]
        public void Stop_HaltsTheRunningActivity_SkipsTheQueue_AndTheNextRunStartsClean()
        {
            var scheduler = new UpdateActivityScheduler(new ListLogger());
            var completed = new List<string>();
            scheduler.ActivityCompleted += (s, e) => completed.Add(e.Activity.Name + ":" + e.Result);
            var running = new ManualResetEvent(false);
            var progress = new ShedulProgress();
            // The work only ends when its own IsHalted turns true, so scheduler.Stop is the sole
            // way out. The running event tells the test the loop has begun.
            var waiting = new UpdateStep("waits", UpdateActivityGroupName.Dictionaries, (self, p) =>
            {
                running.Set();
                while (!self.IsHalted)
                {
                    Thread.Sleep(10);
                }
            });
            scheduler.Shedule(waiting, progress);
            var done = new ManualResetEvent(false);
            // The handler is attached before Start, so a WorkDone raised at once cannot be missed.
            scheduler.WorkDone += (s, e) => done.Set();

            scheduler.Start();
            // Stop is given only after the item is inside its loop, so the test checks a stop
            // during a run and not one before it.
            Assert.True(running.WaitOne(Timeout));
            scheduler.Stop();
            Assert.True(done.WaitOne(Timeout));
            Assert.Equal(new[] { "waits:Halted" }, completed);

            // The stop was given during the last item: it must not halt the next run.
            WaitUntilIdle(scheduler);
            // The scheduler is cleared and the result list emptied so the second run is judged on
            // "next" alone.
            scheduler.Clear();
            completed.Clear();
            scheduler.Shedule(new UpdateStep("next", UpdateActivityGroupName.Dictionaries, null), progress);
            RunToEnd(scheduler);
            Assert.Equal(new[] { "next:Success" }, completed);
        }

        [Fact]
        public void UpdateScheduler_RunsGroupsByPriority_ReportsEachGroupOnce_AndStopsOneGroupAlone()
        {
            var scheduler = new UpdateActivityScheduler(new ListLogger());
            // Grouping by each item's Group makes group start and completion events fire once per
            // group, not once per item.
            scheduler.GroupActivitiesBy(x => x.Activity.Group);
            var groups = new List<string>();
            scheduler.ActivityGroupStarted += (s, e) => groups.Add("start " + e.Data);
            scheduler.ActivityGroupCompleted += (s, e) => groups.Add(e.GroupName + ":" + e.Result);
            var log = new List<string>();
            var progress = new ShedulProgress();
            UpdateStep blocker = null;
            blocker = new UpdateStep("blocker", UpdateActivityGroupName.CertAndSettings, (self, p) =>
            {
                log.Add("run blocker");
                // The group is stopped from outside while its first item runs.
                ThreadPool.QueueUserWorkItem(_ => scheduler.Stop(UpdateActivityGroupName.CertAndSettings));
                while (!self.IsHalted)
                {
                    Thread.Sleep(10);
                }
            });

            // The items are given in mixed group order. The expected log shows them reordered by
            // group priority, while items within a group keep their given order.
            scheduler.Shedule(new[]
            {
                new UpdateStep("dict", UpdateActivityGroupName.Dictionaries, (self, p) => log.Add("run dict")),
                blocker,
                new UpdateStep("cert2", UpdateActivityGroupName.CertAndSettings, (self, p) => log.Add("run cert2")),
                new UpdateStep("app-fails", UpdateActivityGroupName.Application, (self, p) => { log.Add("run app"); throw new Exception("no server"); }),
                new UpdateStep("app2", UpdateActivityGroupName.Application, (self, p) => log.Add("run app2")),
            }, progress);
            RunToEnd(scheduler);

            // Priorities: Application 10, Dictionaries 6, CertAndSettings 3; a failing item does not
            // stop its group, a stopped group skips the rest of its items only.
            Assert.Equal(new[] { "run app", "run app2", "run dict", "run blocker" }, log);
            // Each group reports one start and one completion. Application ends as Error although
            // app2 succeeded, and CertAndSettings ends as Halted with cert2 never run.
            Assert.Equal(new[]
            {
                "start Application", "Application:Error",
                "start Dictionaries", "Dictionaries:Success",
                "start CertAndSettings", "CertAndSettings:Halted"
            }, groups);
        }

        [Fact]
        public void BackgroundScheduler_RunsOneShotAndPeriodicJobs_AndShutdownJobEndsThem()
        {
            var background = new BackgroundScheduler(new ListLogger());
            // Run is called before any job is added, and the test relies on jobs added afterwards
            // still being picked up.
            background.Run();
            var once = new CountingActivity();
            var periodic = new CountingActivity();
            var removed = new CountingActivity();

            // Each call returns the scheduler, so the calls chain. "removed" is shut down right
            // after being scheduled, and the test expects it never to run, so ShutdownJob also
            // drops a job that has not fired yet.
            background.ScheduleActivity("once", "tests", once, 0)
                      .SchedulePeriodicalActivity("periodic", "tests", periodic, 0, 1)
                      .ScheduleActivity("removed", "tests", removed, 1)
                      .ShutdownJob("removed", "tests");

            // Two runs of the periodic job prove that it repeats, not just that it ran once.
            Assert.True(SpinWait.SpinUntil(() => periodic.Count >= 2, Timeout));
            background.ShutdownJob("periodic", "tests");
            // The first pause lets a run already under way finish before the count is sampled. The
            // second pause checks that no run follows the shutdown.
            Thread.Sleep(1500);
            var afterShutdown = periodic.Count;
            Thread.Sleep(1500);

            Assert.Equal(1, once.Count);
            Assert.Equal(0, removed.Count);
            Assert.Equal(afterShutdown, periodic.Count);
        }

        /// <summary>
        /// The WorkDone handler is attached before Start and removed afterwards, so a scheduler
        /// reused in the same test gets no stale handler. The idle wait then makes the next Start
        /// or Clear meet a scheduler that has finished.
        /// </summary>
        private static void RunToEnd<T>(IActivityScheduler<T> scheduler) where T : IActivity
        {
            var done = new ManualResetEvent(false);
            EventHandler handler = (s, e) => done.Set();
            scheduler.WorkDone += handler;
            scheduler.Start();
            Assert.True(done.WaitOne(Timeout));
            scheduler.WorkDone -= handler;
            WaitUntilIdle(scheduler);
        }

        private static void WaitUntilIdle<T>(IActivityScheduler<T> scheduler) where T : IActivity
        {
            Assert.True(SpinWait.SpinUntil(() => !scheduler.IsActive, Timeout));
        }

        /// <summary>
        /// The run is logged before the optional work and before the halt, so a step that throws or
        /// halts still appears as run. The halt is requested only after the work returns normally.
        /// </summary>
        private class Step : Activity
        {
            private readonly List<string> _log;
            private readonly Action<IProgressReport> _work;
            private readonly bool _halt;

            public Step(string name, List<string> log, Action<IProgressReport> work = null, bool halt = false)
                : base(name)
            {
                _log = log;
                _work = work;
                _halt = halt;
            }

            protected override void InnerRun(IProgressReport progress)
            {
                _log.Add("run " + Name);
                if (_work != null)
                {
                    _work(progress);
                }
                if (_halt)
                {
                    Halt();
                }
            }
        }

        /// <summary>
        /// Mode and request name are fixed. The work receives the step itself, so a test loop can
        /// poll the step's own IsHalted.
        /// </summary>
        private class UpdateStep : UpdateActivity
        {
            private readonly Action<UpdateStep, IProgressReport> _work;

            public UpdateStep(string name, UpdateActivityGroupName group, Action<UpdateStep, IProgressReport> work)
                : base(name, UpdateMode.CheckOnly, group, UpdateRequestNames.Update)
            {
                _work = work;
            }

            protected override void InnerRun(IProgressReport progress)
            {
                if (_work != null)
                {
                    _work(this, progress);
                }
            }
        }

        /// <summary>
        /// Interlocked keeps the count exact if the background scheduler runs the job on different
        /// threads, and Count reads the field without a lock.
        /// </summary>
        private class CountingActivity : Activity
        {
            private int _count;

            public int Count
            {
                get { return _count; }
            }

            protected override void InnerRun(IProgressReport progress)
            {
                Interlocked.Increment(ref _count);
            }
        }

        /// <summary>
        /// Only errors are kept, and a later one replaces an earlier one. ClearError sets Exception
        /// back to null, so HasError becomes false, and all other report calls are dropped.
        /// </summary>
        private class ShedulProgress : IShedulProgressReport
        {
            public bool HasError { get { return Exception != null; } }
            public Exception Exception { get; private set; }
            public void ClearError() { Exception = null; }
            public void ReportProgress(string progress) { }
            public void ReportProgress(string progress, ProgressReportState progressState) { }
            public void ReportProgress(int percentage) { }
            public void ReportError(Exception ex) { Exception = ex; }
            public void ReportError(string errorMessage) { Exception = new Exception(errorMessage); }
            public void ReportValidationError(string errorMessage) { }
            public void AddAdditionalInformation(string key, object value) { }
            public void ReportHeader(string headerText) { }
        }

        /// <summary>
        /// The lock on Messages lets several scheduler threads log at once without corrupting the
        /// list.
        /// </summary>
        private class ListLogger : ILoggerFacade
        {
            public readonly List<string> Messages = new List<string>();

            public void Log(string message, Category category, Priority priority)
            {
                lock (Messages)
                {
                    Messages.Add(message);
                }
            }
        }
    }
}
