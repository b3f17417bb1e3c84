using System;

namespace LANBEREL.Utility.WPF
{
    /// <summary>
    /// Runs work through the application's UI dispatcher, waiting for it, so callers can read what
    /// the action set as soon as the call returns.
    /// </summary>
    public class DispatcherService : IDispatcherService
    {
        public void ExecuteInUIThread(Action action)
        {
            UIThreadDispatcher.Instance.Invoke(action);
        }
    }
}
