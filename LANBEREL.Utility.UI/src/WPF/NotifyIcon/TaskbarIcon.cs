using System;
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;

namespace LANBEREL.Utility.WPF.NotifyIcon
{
    /// <summary>
    /// The program's icon in the notification area of the taskbar, with balloon tips. It shows the
    /// icon of the executable while the element is Visible.
    /// </summary>
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        private readonly System.Windows.Forms.NotifyIcon _notifyIcon;

        static TaskbarIcon()
        {
            VisibilityProperty.OverrideMetadata(typeof(TaskbarIcon), new FrameworkPropertyMetadata(Visibility.Visible, OnVisibilityChanged));
        }

        public TaskbarIcon()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            _notifyIcon = new System.Windows.Forms.NotifyIcon
            {
                Icon = entryAssembly == null ? SystemIcons.Application : Icon.ExtractAssociatedIcon(entryAssembly.Location),
                Visible = true
            };
        }

        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            _notifyIcon.ShowBalloonTip(0, title, message, ToToolTipIcon(symbol));
        }

        /// <summary>
        /// The notification area draws balloon symbols of the system only, so the balloon shows
        /// the text without <paramref name="customIcon"/>.
        /// </summary>
        public void ShowBalloonTip(string title, string message, Icon customIcon)
        {
            _notifyIcon.ShowBalloonTip(0, title, message, ToolTipIcon.None);
        }

        /// <summary>
        /// Closes the balloon shown now; removing the icon and putting it back is what closes it.
        /// </summary>
        public void CloseBalloon()
        {
            if (_notifyIcon.Visible)
            {
                _notifyIcon.Visible = false;
                _notifyIcon.Visible = true;
            }
        }

        /// <summary>
        /// Removes the icon from the notification area.
        /// </summary>
        public void Dispose()
        {
            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
        }

        private static void OnVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TaskbarIcon)d)._notifyIcon.Visible = (Visibility)e.NewValue == Visibility.Visible;
        }

        private static ToolTipIcon ToToolTipIcon(BalloonIcon symbol)
        {
            switch (symbol)
            {
                case BalloonIcon.Info:
                    return ToolTipIcon.Info;
                case BalloonIcon.Error:
                    return ToolTipIcon.Error;
                default:
                    return ToolTipIcon.None;
            }
        }
    }
}
