// Replacement for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: how the
// replacement finds the thread of the WPF application's windows.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

namespace Microsoft.Practices.Prism
{
    internal static class UiThread
    {
        /// <summary>
        /// The dispatcher of the running WPF application, or null when there is no application:
        /// none was created, or WPF itself is absent (Mono has no PresentationFramework), in which
        /// case work meant for the window thread runs on the calling thread.
        /// </summary>
        public static Dispatcher ApplicationDispatcher()
        {
            try
            {
                return ReadApplicationDispatcher();
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            catch (TypeLoadException)
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dispatcher ReadApplicationDispatcher()
        {
            var application = Application.Current;
            return application == null ? null : application.Dispatcher;
        }
    }
}
