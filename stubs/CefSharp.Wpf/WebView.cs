// Stand-in for CefSharp.Wpf (the WPF browser control of the Chromium Embedded Framework binding):
// a control that renders nothing. Without a Chromium runtime the browser never initializes, so
// IsBrowserInitialized stays false and scripts cannot run.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class WebView : ContentControl, IWebBrowser, INotifyPropertyChanged, IDisposable
    {
        private readonly Dictionary<string, object> boundObjects = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        public IMenuHandler MenuHandler { get; set; }

        public bool IsBrowserInitialized
        {
            get { return false; }
        }

        public bool IsLoading
        {
            get { return false; }
        }

        /// <summary>
        /// Keeps the object under its script name; GetBoundObjects returns them.
        /// </summary>
        public void RegisterJsObject(string name, object objectToBind)
        {
            boundObjects[name] = objectToBind;
        }

        public IDictionary<string, object> GetBoundObjects()
        {
            return boundObjects;
        }

        public void LoadHtml(string html)
        {
            throw NotInitialized();
        }

        public void ExecuteScript(string script)
        {
            throw NotInitialized();
        }

        public object EvaluateScript(string script)
        {
            throw NotInitialized();
        }

        /// <summary>
        /// Nothing is shown, so there is no selection to cut, copy or paste into.
        /// </summary>
        public void Cut()
        {
        }

        public void Copy()
        {
        }

        public void Paste()
        {
        }

        public void Dispose()
        {
            boundObjects.Clear();
        }

        private static InvalidOperationException NotInitialized()
        {
            return new InvalidOperationException("The browser is not initialized: the Chromium runtime is not available.");
        }
    }
}
