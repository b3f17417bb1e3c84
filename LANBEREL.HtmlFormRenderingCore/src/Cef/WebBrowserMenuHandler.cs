/*
 * Answers every context-menu request from CEF with true, whatever browser raised it.
 */
using CefSharp;

namespace LANBEREL.HtmlFormRenderingCore.Cef
{
    internal class WebBrowserMenuHandler : IMenuHandler
    {
        public bool OnBeforeMenu(IWebBrowser browser)
        {
            return true;
        }
    }
}
