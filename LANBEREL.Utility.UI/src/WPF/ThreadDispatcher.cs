using System;
using System.Windows.Threading;

namespace LANBEREL.Utility.WPF
{
    /// <summary>
    /// Hands work to the UI thread, as <see cref="UIThreadDispatcher"/> does, for callers that keep
    /// the dispatcher in a field of their own.
    /// </summary>
    public class ThreadDispatcher
    {
        private static readonly ThreadDispatcher _instance = new ThreadDispatcher();

        private ThreadDispatcher()
        {
        }

        public static ThreadDispatcher Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Runs <paramref name="method"/> on the UI thread with the given priority and waits for it.
        /// </summary>
        public object Invoke(DispatcherPriority priority, Delegate method)
        {
            return UIThreadDispatcher.Instance.Invoke(priority, method);
        }
    }
}
