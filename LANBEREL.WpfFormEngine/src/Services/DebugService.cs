/*
 * Shows a message to the user in a modal WPF message box.
 */
using System.Windows;

namespace LANBEREL.WpfFormEngine.Services
{
    public static class DebugService
    {
        public static void Send(string message)
        {
            MessageBox.Show(message);
        }
    }
}
