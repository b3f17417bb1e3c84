/*
 * Shows a document's XML as formatted text and prints it when a print action exists. Both public
 * constructors lead to the private one. The PDF-service constructor prints by handing XmlReport to
 * that service, while the print-facade constructor passes no action, which disables Print. The XML
 * is parsed once in the constructor, and Content returns the raw bytes as a new read-only stream
 * on every read.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Shows a document's XML as text; it can be printed through the PDF service when one is given.
    /// </summary>
    public class PribevioXmlDocumentViewModel : WithCommandsViewModel, IPribevioXmlDocumentViewModel
    {
        private readonly byte[] _documentContent;
        private readonly Action<string> _printAction;
        private bool _canClose;

        public PribevioXmlDocumentViewModel(byte[] documentContent, ViewMode viewMode, IPdfService pdfService)
            : this(documentContent, viewMode, pdfService == null ? (Action<string>)null : xml => pdfService.GetPdfFromXmlAndOpen(xml))
        {
        }

        public PribevioXmlDocumentViewModel(byte[] documentContent, ViewMode viewMode, IPrintFacade printFacade)
            : this(documentContent, viewMode, (Action<string>)null)
        {
        }

        private PribevioXmlDocumentViewModel(byte[] documentContent, ViewMode viewMode, Action<string> printAction)
        {
            _documentContent = documentContent;
            _printAction = printAction;
            ViewMode = viewMode;
            ErrorDialog = new UserDialogRequest();
            // XDocument.Load throws on malformed XML, so construction fails for such content.
            // ToString then gives the indented text without the XML declaration.
            using (var stream = StreamLocator.GetTempStream(documentContent))
            using (var reader = XmlReader.Create(stream))
            {
                XmlReport = System.Xml.Linq.XDocument.Load(reader).ToString();
            }
            _commands["Cancel"] = new DelegateCommand(() => CanCloseDialog = true);
            // Its enabled state never changes, since the print action is fixed at construction.
            _commands["Print"] = new DelegateCommand(OnPrint, () => _printAction != null);
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public ViewMode ViewMode { get; private set; }

        public string XmlReport { get; private set; }

        public Stream Content
        {
            // Each read wraps the same array, without copying it, in a new non-writable stream
            // that the caller must dispose.
            get { return new MemoryStream(_documentContent, false); }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        private void OnPrint()
        {
            // Any print failure becomes an error dialog showing the exception message.
            try
            {
                _printAction(XmlReport);
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
    }
}
