/*
 * Shows an EDO document's raw bytes as formatted XML text and can print it through the PDF
 * service. The constructor keeps the bytes, sets up the Cancel and Print commands, and then parses
 * the bytes into XmlReport at once. Malformed XML therefore throws out of the constructor. Print
 * parses the bytes again on each use and shows any exception's message in ErrorDialog. Cancel only
 * sets CanCloseDialog to true. Navigation away is always confirmed, since nothing is edited.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Repository.Constants;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;
using LANBEREL.Edo.Module.Views;
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace LANBEREL.Edo.Module.ViewModels
{
    public class EdoXmlDocumentViewModel : WithCommandsViewModel, IEdoXmlDocumentViewModel
    {
        /// <summary>
        /// The only source of the shown and printed XML. Both ShowXml and OnPrint parse it again
        /// rather than sharing one parsed document.
        /// </summary>
        byte[] _documentContent;
        IPdfService _pdfService;

        string _xmlReport;
        protected bool _canClose;
        /// <summary>
        /// Конвертер показываемого контента
        /// </summary>
        private IConverter<XElement, System.IO.Stream> _converter;
        private ViewMode _viewMode;
        public EdoXmlDocumentViewModel(byte[] documentContent, ViewMode viewMode, IPdfService pdfService)
        {
            _viewMode = viewMode;
            _documentContent = documentContent;
            _pdfService = pdfService;
            ErrorDialog = new UserDialogRequest();
            _converter = new XElementToStreamConverter();
            ConfigureCommands();
            ShowXml();
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public ViewMode ViewMode
        {
            get
            {
                return _viewMode;
            }
        }

        public Stream Content
        {
            get; private set;
        }
        
        public string XmlReport
        {
            get { return _xmlReport; }
            set { _xmlReport = value;
                RaisePropertyChanged(() => XmlReport);
            }
        }
        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }
        private void ShowXml()
        {
            var doc = GetXml(_documentContent);
            // XDocument.ToString() yields indented XML without the declaration line.
            XmlReport = doc.ToString();
        }
        private void ConfigureCommands() {
            // Closing is signalled only by setting the flag, which raises PropertyChanged for
            // CanCloseDialog.
            _commands["Cancel"] = new DelegateCommand(() => { CanCloseDialog = true; });
            _commands["Print"] = new DelegateCommand(OnPrint);
        }
        private void OnPrint()
        {
            try
            {
                // Reparses the bytes, so an exception from parsing, from PDF generation or from
                // opening the file all end in ErrorDialog.
                _pdfService.GetPdfFromXmlAndOpen(GetXml(_documentContent).ToString());
            }
            catch (Exception ex) {
                ErrorDialog.Raise(ex.Message);
            }
        }
        private XDocument GetXml(byte[] docContent)
        {
            // Both the temp stream and the reader are disposed on return. XDocument.Load reads the
            // whole input first, so the returned document does not depend on them.
            using (var fullContentStream = StreamLocator.GetTempStream(docContent))
            using (XmlReader fullContentReader = XmlReader.Create(fullContentStream))
            {
                return XDocument.Load(fullContentReader);
            }
        }
        #region IRegionMemberLifetime
        public bool KeepAlive => false;
        #endregion

        #region IConfirmNavigationRequest
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
                // There are no edits to save, so navigation always proceeds.
                continuationCallback.Invoke(true);
        }
        #endregion

        #region INavigationAware
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
        #endregion     
        
    }
}
