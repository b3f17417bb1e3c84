/*
 * Parses a XAML stream into a UIElement by calling XamlReader.LoadAsync on the UI dispatcher, and
 * exposes the outcome as an IFormAsyncResult. Run starts loading from the constructor. Completion
 * is marked by the LoadCompleted handler or by a synchronous exception. Callers poll WaiComplited
 * from a background thread before reading Result or Error.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF;
using LANBEREL.WpfFormEngine.FormBuild;
namespace LANBEREL.WpfFormEngine {
    internal class AsyncFormCompiler : IFormAsyncResult {
        private XamlReader reader;

        protected IFormBuilder _formBuilder;

        public AsyncFormCompiler(Stream stream, IFormBuilder formBuilder) {
            _formBuilder = formBuilder;
            Run(stream);
        }

        public bool IsSuccess { get { return Error.IsNull(); } }

        public Exception Error { get; private set; }

        public UIElement Result { get; private set; }

        public bool IsComplited { get; private set; }

        /// <summary>
        /// Polls every 250 ms. The stream passed in must stay open until this returns, because
        /// loading continues after LoadAsync has returned the root element.
        /// </summary>
        public void WaiComplited() {
            while (!IsComplited) {
                System.Threading.Thread.Sleep(250);
            }
        }
        private void Run(Stream stream) {
            reader = new XamlReader();
            reader.LoadCompleted += delegate(object s, AsyncCompletedEventArgs e) {
                Complited(e.Error);
            };
            UIThreadDispatcher.Instance.Invoke(() => {
                try {
                    Result = (UIElement)reader.LoadAsync(stream);
                }
                catch (Exception ex) {
                    Complited(ex);
                }
            });
        }

        /// <summary>
        /// A null exception keeps the root element already returned by LoadAsync in Result.
        /// </summary>
        private void Complited(Exception ex) {
            if (ex.IsNotNull()) {
                Result = null;
                Error = ex;
            }
            IsComplited = true;
        }

    }
}
