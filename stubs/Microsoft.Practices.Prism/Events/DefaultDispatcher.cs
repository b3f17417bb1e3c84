// Replacement for Prism 4 (Microsoft.Practices.Prism.Events), which no registry here serves:
// delivery on the thread of the WPF application's windows.
using System;
using System.Windows.Threading;

namespace Microsoft.Practices.Prism.Events
{
    public interface IDispatcherFacade
    {
        void BeginInvoke(Delegate method, object arg);
    }

    /// <summary>
    /// Queues the call on the application's dispatcher; with no application it calls at once.
    /// </summary>
    public class DefaultDispatcher : IDispatcherFacade
    {
        public void BeginInvoke(Delegate method, object arg)
        {
            var dispatcher = UiThread.ApplicationDispatcher();
            if (dispatcher != null)
            {
                dispatcher.BeginInvoke(method, DispatcherPriority.Normal, arg);
            }
            else
            {
                method.DynamicInvoke(arg);
            }
        }
    }
}
