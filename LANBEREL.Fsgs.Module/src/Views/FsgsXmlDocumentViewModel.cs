/*
 * Holds a document stream and shows it as text through XmlReport, which rereads the whole stream
 * on every access and rewinds it so Content still starts at the beginning. The Close command only
 * flips CanCloseDialog, and the navigation members make every navigation create a fresh instance
 * that is dropped once left.
 */
using System;
using System.IO;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Shows a document's content as XML text.
    /// </summary>
    public class FsgsXmlDocumentViewModel : WithCommandsViewModel, IFsgsXmlDocumentViewModel
    {
        private readonly Stream _content;
        private readonly ViewMode _viewMode;
        private readonly IPdfService _pdfService;
        private bool _canCloseDialog;

        public FsgsXmlDocumentViewModel(Stream content, ViewMode viewMode, IPdfService pdfService)
        {
            _content = content;
            _viewMode = viewMode;
            _pdfService = pdfService;
            // Close only sets CanCloseDialog; its change notification is what reaches the view.
            _commands["Close"] = new DelegateCommand(() => CanCloseDialog = true);
        }

        /// <summary>
        /// The content read from its start as text in the documents' code page.
        /// </summary>
        public string XmlReport
        {
            get
            {
                if (_content == null)
                    return string.Empty;
                // Rewinding first makes each read return the full content even after earlier
                // reads; the stream has to be seekable.
                _content.Position = 0;
                // The last argument lets a byte order mark override the Windows-1251 default. The
                // reader is not disposed, because disposing a StreamReader also closes the wrapped
                // stream.
                var reader = new StreamReader(_content, Encodings.Windows1251, true);
                var text = reader.ReadToEnd();
                // Rewound again so Content hands out the stream at its start.
                _content.Position = 0;
                return text;
            }
        }

        public Stream Content
        {
            get { return _content; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool KeepAlive
        {
            // False lets Prism remove the view from its region once it is deactivated.
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
