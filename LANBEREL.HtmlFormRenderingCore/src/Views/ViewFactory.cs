/*
 * Creates WebBrowserView instances on the UI thread and gives each one the context-menu handler
 * supplied to the factory.
 */
using System.Windows;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;

namespace LANBEREL.HtmlFormRenderingCore.Views
{
    internal class ViewFactory : IViewFactory
    {
        private readonly CefSharp.IMenuHandler _menuHandler;

        public ViewFactory(CefSharp.IMenuHandler menuHandler)
        {
            _menuHandler = menuHandler;
        }

        public IWebBrowserView CreateWebBrowserView()
        {
            IWebBrowserView browserView = null;

            // The view is stored in the captured local inside the delegate. If the delegate has
            // not run by the time Invoke returns, null is returned.
            UIThreadDispatcher.Instance.Invoke(() => // Порождаем вьюшку в UI потоке
            {
                browserView = new WebBrowserView(_menuHandler);
            });

            return browserView;
        }
    }
}
