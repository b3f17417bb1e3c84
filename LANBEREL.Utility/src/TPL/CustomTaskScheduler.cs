/*
 * Tasks go into one blocking queue that every worker thread drains in Work. QueueTask adds a
 * thread when the busy count has reached the thread count and the maximum allows it. Workers are
 * never removed. Dispose only closes the queue, after which each worker finishes the remaining
 * tasks and exits.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LANBEREL.Utility.TPL
{
    /// <summary>
    /// Runs tasks on its own background STA threads (so tasks may create UI objects): at least
    /// <c>minThreads</c> threads, and more while all are busy, up to <c>maxThreads</c>.
    /// </summary>
    public class CustomTaskScheduler : TaskScheduler, IDisposable
    {
        private readonly BlockingCollection<Task> _tasks = new BlockingCollection<Task>();
        private readonly List<Thread> _threads = new List<Thread>();
        private readonly int _maxThreads;
        /// <summary>
        /// Number of workers currently running a task; Work changes it with Interlocked, and
        /// QueueTask reads it.
        /// </summary>
        private int _busy;

        public CustomTaskScheduler(int minThreads, int maxThreads)
        {
            if (maxThreads < 1)
                throw new ArgumentOutOfRangeException("maxThreads");
            // A minThreads above maxThreads raises the maximum, and at least one thread always
            // starts: (0, 4) starts 1 thread with cap 4, and (3, 1) starts 3 threads with cap 3.
            _maxThreads = Math.Max(minThreads, maxThreads);
            lock (_threads)
            {
                for (var i = 0; i < Math.Max(1, minThreads); i++)
                    StartThread();
            }
        }

        public override int MaximumConcurrencyLevel
        {
            get { return _maxThreads; }
        }

        protected override void QueueTask(Task task)
        {
            _tasks.Add(task);
            lock (_threads)
            {
                // For example, with 2 threads both busy and a cap of 3, a new task starts a third
                // thread; with one idle thread, none starts.
                if (Volatile.Read(ref _busy) >= _threads.Count && _threads.Count < _maxThreads)
                    StartThread();
            }
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // A task runs inline only if it was never queued here and only on one of this
            // scheduler's own threads.
            return !taskWasPreviouslyQueued && _threads.Contains(Thread.CurrentThread) && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return _tasks.ToArray();
        }

        public void Dispose()
        {
            _tasks.CompleteAdding();
        }

        private void StartThread()
        {
            var thread = new Thread(Work) { IsBackground = true, Name = "CustomTaskScheduler" };
            thread.SetApartmentState(ApartmentState.STA);
            _threads.Add(thread);
            thread.Start();
        }

        private void Work()
        {
            foreach (var task in _tasks.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref _busy);
                try
                {
                    TryExecuteTask(task);
                }
                finally
                {
                    Interlocked.Decrement(ref _busy);
                }
            }
        }
    }
}
