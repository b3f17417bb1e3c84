using System;
using System.Windows.Threading;

namespace LANBEREL.Utility.WPF
{
    /// <summary>
    /// Calls of a dispatcher with a lambda, which the dispatcher's own Delegate overloads do not
    /// take.
    /// </summary>
    public static class ThreadExtensions
    {
        /// <summary>
        /// Runs the action on the dispatcher's thread with the given priority and waits for it.
        /// </summary>
        public static void Invoke(this Dispatcher dispatcher, Action action, DispatcherPriority priority)
        {
            dispatcher.Invoke(priority, action);
        }

        /// <summary>
        /// Queues the action on the dispatcher's thread and returns at once.
        /// </summary>
        public static DispatcherOperation BeginInvoke(this Dispatcher dispatcher, Action action)
        {
            return dispatcher.BeginInvoke(action);
        }
    }
}
