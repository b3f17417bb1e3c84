using System.Windows.Threading;

namespace LANBEREL.Utility.WPF
{
    /// <summary>
    /// The dispatcher of the application's UI thread, for code that runs on other threads and must
    /// touch bound objects or controls. It is null until the application object has been made.
    /// </summary>
    public static class UIThreadDispatcher
    {
        public static Dispatcher Instance { get; internal set; }
    }
}
