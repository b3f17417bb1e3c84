using System;

namespace LANBEREL.Utility.WPF
{
    /// <summary>
    /// Runs work on the UI thread; view models get it from the container.
    /// </summary>
    public interface IDispatcherService
    {
        /// <summary>
        /// Runs the action on the UI thread and returns when it has finished.
        /// </summary>
        void ExecuteInUIThread(Action action);
    }
}
