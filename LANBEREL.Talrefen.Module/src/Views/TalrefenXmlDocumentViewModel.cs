/*
 * Edits one XML document in a dialog. Configure parses the incoming bytes into XML text and stores
 * a save callback. Save re-parses the edited text, converts it to a stream and passes its bytes to
 * the callback before allowing the dialog to close. Print sends the text to the PDF service. Parse
 * and print errors are shown through ErrorDialog instead of propagating, and CanCloseDialog turns
 * true only on Cancel or a successful save.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Xml;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using LANBEREL.FormInfrastructure;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Talrefen.Module.Views
{
    internal class TalrefenXmlDocumentViewModel : WithCommandsViewModel, ITalrefenXmlDocumentViewModel
    {
        public TalrefenXmlDocumentViewModel(IPdfService pdfService)
        {
            _pdfService = pdfService;
            _converter = new XElementToStreamConverter();

            ErrorDialog = new UserDialogRequest();

            ConfigureCommands();
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public ViewMode ViewMode { get; private set; }

        public string XmlReport { get; set; }

        private void ConfigureCommands()
        {
            // Save is enabled only while XmlReport is not null.
            _commands["Save"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SaveHandler,
                                                                                     CanSaveXml));

            // Cancel only allows closing; the save callback is not called, so edits are dropped.
            _commands["Cancel"] = new DelegateCommand(() => { CanCloseDialog = true; });

            _commands["Print"] = new DelegateCommand(OnPrint);
        }

        private void OnPrint()
        {
            try
            {
                // Any exception from the PDF service is shown as a message and the dialog stays
                // open.
                _pdfService.GetPdfFromXmlAndOpen(XmlReport);
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private void SaveHandler()
        {
            // Invalid XML text is reported in the error dialog; _onSaveAction does not run and
            // the dialog is not allowed to close.
            System.Xml.Linq.XElement xElement;
            try
            {
                xElement = System.Xml.Linq.XElement.Parse(XmlReport);
            }
            catch (XmlException ex)
            {
                ErrorDialog.Raise(ex.Message);
                return;
            }
            using (var stream = _converter.Convert(xElement))
            {
                // The callback is optional; without one, the edited XML is validated and converted
                // but its bytes are discarded.
                _onSaveAction?.Invoke(stream.ReadAllBytes());
            }
            CanCloseDialog = true;
        }

        private bool CanSaveXml()
        {
            // Only null disables saving; empty or malformed text is caught later by XElement.Parse
            // in SaveHandler.
            return XmlReport.IsNotNull();
        }

        public void Configure(byte[] content, ViewMode viewMode, Action<byte[]> onSaveAction)
        {
           _onSaveAction = onSaveAction;
            ViewMode = viewMode;
            // XDocument.ToString renders indented XML without the declaration. Malformed content
            // throws here from GetXml, since Configure catches nothing.
            XmlReport = GetXml(content).ToString();
            RaisePropertyChanged(() => XmlReport);
            RaisePropertyChanged(() => ViewMode);
        }

        /// <summary>
        /// false означает, что NO KEEP ALIVE, NO CACHE, уничтожать объект после закрытия
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #region Implementation of INotifyCanCloseChanged


        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// The bytes are read through a temporary stream, and the reader and stream are disposed
        /// once the document is loaded.
        /// </summary>
        private System.Xml.Linq.XDocument GetXml(byte[] docContent)
        {
            using (Stream stream = StreamLocator.GetTempStream(docContent))
            using (XmlReader xmlReader = XmlReader.Create(stream))
            {
                return System.Xml.Linq.XDocument.Load(xmlReader);
            }
        }

        #endregion

        private bool _canClose;
        private Action<byte[]> _onSaveAction;
        private readonly IPdfService _pdfService;
        private readonly IConverter<System.Xml.Linq.XElement, Stream> _converter;
    }
}
