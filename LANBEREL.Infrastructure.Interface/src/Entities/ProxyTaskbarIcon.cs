/*
 * Wraps a TaskbarIcon behind IShowTipComponent and forwards balloon show and close calls straight
 * to it. Visibility maps true to Visibility.Visible and false to Visibility.Hidden, not Collapsed.
 */
using LANBEREL.Utility.WPF.NotifyIcon;
using System.Drawing;
using System.Windows;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    public class ProxyTaskbarIcon : IShowTipComponent
    {
        private TaskbarIcon _notifyIcon;

        public ProxyTaskbarIcon(TaskbarIcon notifyIcon)
        {
            _notifyIcon = notifyIcon;
        }

        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            _notifyIcon.ShowBalloonTip(title, message, symbol);
        }

        public void ShowBalloonTip(string title, string message, Icon customIcon)
        {
            _notifyIcon.ShowBalloonTip(title, message, customIcon);
        }

        public void CloseBalloon()
        {
            _notifyIcon.CloseBalloon();
        }

        public void Dispose()
        {
            // Disposes the wrapped icon itself, so the proxy must not be used after this call.
            _notifyIcon.Dispose();
        }

        public void SetVisibilityInToolbarTo(bool isVisible)
        {
            _notifyIcon.Visibility = isVisible ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
