// Stand-in for CefSharp (the .NET binding of the Chromium Embedded Framework): the engine
// entry point and the handler contracts. There is no Chromium runtime here, so the engine never
// initializes.
using System;
using System.IO;

namespace CefSharp
{
    /// <summary>
    /// Process-wide engine set-up.
    /// </summary>
    public static class CEF
    {
        /// <summary>
        /// False: the Chromium runtime is not available, so the engine cannot start.
        /// </summary>
        public static bool Initialize(Settings settings)
        {
            return false;
        }

        public static bool RegisterScheme(string schemeName, ISchemeHandlerFactory factory)
        {
            throw new InvalidOperationException("The Chromium engine is not initialized; scheme '" + schemeName + "' cannot be registered.");
        }
    }

    /// <summary>
    /// Engine settings; the defaults are used.
    /// </summary>
    public class Settings
    {
    }

    /// <summary>
    /// A browser instance, as handlers see it.
    /// </summary>
    public interface IWebBrowser
    {
    }

    public interface IRequest
    {
        string Url { get; }
    }

    /// <summary>
    /// Answers requests for a custom URL scheme: sets the MIME type and content stream and
    /// returns true when it handled the request.
    /// </summary>
    public interface ISchemeHandler
    {
        bool ProcessRequest(IRequest request, ref string mimeType, ref Stream stream);
    }

    public interface ISchemeHandlerFactory
    {
        ISchemeHandler Create();
    }

    public interface IMenuHandler
    {
        /// <summary>
        /// True suppresses the browser's own context menu.
        /// </summary>
        bool OnBeforeMenu(IWebBrowser browser);
    }
}
