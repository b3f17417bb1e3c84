/*
 * Keeps at most one dialog window at a time. Decorate closes any earlier window, builds a
 * fixed-size window around the content and applies the theme. It places the window and shows it
 * without blocking. RemoveDecorator and the content's change handler share the two fields, and the
 * handler removes itself when the window goes away.
 */
using System.ComponentModel;
using System.Windows;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// Shows dialog content in a window of the application's look, over the main window. The
    /// window goes away on RemoveDecorator, or by itself when content that can tell
    /// (INotifyCanCloseChanged) reports CanCloseDialog.
    /// </summary>
    public class ApplicationWindowDecorator
    {
        private Window _window;
        private INotifyCanCloseChanged _canCloseContent;

        public void Decorate(FrameworkElement content)
        {
            // Closes the previous window and detaches its handler, so no second window or stale
            // subscription remains.
            RemoveDecorator();

            _window = new Window
            {
                Content = content,
                SizeToContent = SizeToContent.WidthAndHeight,
                ShowInTaskbar = false,
                ResizeMode = ResizeMode.NoResize,
            };
            ResourceManagerDesigner.SetTheme(_window);

            var owner = Application.Current != null ? Application.Current.MainWindow : null;
            // WPF makes the first window created the MainWindow, so the new window may be
            // MainWindow itself and cannot own itself. A window that has not been shown cannot be
            // set as owner.
            if (owner != null && !ReferenceEquals(owner, _window) && owner.IsVisible)
            {
                _window.Owner = owner;
                _window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                _window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            _canCloseContent = content as INotifyCanCloseChanged;
            if (_canCloseContent != null)
            {
                _canCloseContent.PropertyChanged += OnContentPropertyChanged;
            }

            // Show does not block; the caller continues while the window is open.
            _window.Show();
        }

        public void RemoveDecorator()
        {
            if (_canCloseContent != null)
            {
                _canCloseContent.PropertyChanged -= OnContentPropertyChanged;
                _canCloseContent = null;
            }

            if (_window != null)
            {
                var window = _window;
                // Cleared before Close, so a call made while closing finds no window and does not
                // close it twice.
                _window = null;
                window.Close();
                // Lets the content be shown again in another window.
                window.Content = null;
            }
        }

        private void OnContentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Checked on any property change, not only on CanCloseDialog.
            if (((INotifyCanCloseChanged)sender).CanCloseDialog && _window != null)
            {
                // Closing is queued on the dispatcher instead of done inside the content's own
                // change notification.
                _window.Dispatcher.BeginInvoke(new System.Action(RemoveDecorator));
            }
        }
    }
}
