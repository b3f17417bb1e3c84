/*
 * Backs a dialog that shows an XML document and lets the user save, print or cancel it. The view
 * model subscribes to FsrarXmlViewDocumentEvent at construction; each event supplies the document
 * bytes, a view mode and a save callback. The bytes are parsed and exposed as indented text in
 * XmlContent. Save and Cancel both end in CloseHandler, which unsubscribes and signals that the
 * dialog may close.
 */
using System;
using System.Linq.Expressions;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.FormInfrastructure;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System.Xml.Linq;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Streams;
using System.IO;
using System.Xml;

namespace LANBEREL.Fsrar.Module.Views
{
    internal class FsrarXmlDocumentViewModel : WithCommandsViewModel, IFsrarXmlDocumentViewModel
    {
        #region Fields, Constructors
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Callback from the most recent FsrarXmlViewDocumentEvent; SaveHandler passes it the
        /// serialized XML.
        /// </summary>
        private Action<Stream> _saveAction;
        private IPdfService _pdfService;

        public FsrarXmlDocumentViewModel(IEventAggregator eventAggregator, IPdfService pdfService)
        {
            _eventAggregator = eventAggregator;
            _pdfService = pdfService;
            ConfigureCommands();
            SubscribeEvents();
        }
        #endregion

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog { get; private set; }

        public string XmlContent { get; set; }

        public ViewMode ViewMode { get; private set; }

        private void ConfigureCommands()
        {
            _commands["Save"] = new DelegateCommand(SaveHandler);
            _commands["Cancel"] = new DelegateCommand(CloseHandler);
            _commands["Print"] = new DelegateCommand(OnPrint);
        }

        private void OnPrint()
        {
            try
            {
                // Any exception from creating or opening the PDF is caught and discarded, and the
                // dialog stays open after printing.
                _pdfService.GetPdfFromXmlAndOpen(XmlContent);
            }
            catch (Exception)
            {
            }
        }        

        private void SaveHandler()
        {
            // The text is reparsed, so edits made to XmlContent are what gets saved. Malformed
            // text throws here, before the callback runs, and the dialog stays open.
            var xmlContent = XElement.Parse(XmlContent);
            IConverter<XElement, Stream> converter = new XElementToStreamConverter();
            
            _saveAction(converter.Convert(xmlContent));
            CloseHandler();
        }

        private void CloseHandler()
        {
            // Unsubscribing first keeps a closed dialog from handling later document events.
            UnSubscribeEvents();
            CanCloseDialog = true;
            RaisePropertyChanged(() => CanCloseDialog);
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<FsrarXmlViewDocumentEvent>().Subscribe(XmlViewHandle);
        }

        private void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<FsrarXmlViewDocumentEvent>().Unsubscribe(XmlViewHandle);
        }

        private void XmlViewHandle(FsrarXmlViewDocumentEventArg arg)
        {
            _saveAction = arg.SaveAction;
            ViewMode = arg.ViewMode;
            XDocument xDoc = GetXml(arg.DocumentContent);
            // XDocument.ToString yields indented text without the XML declaration.
            XmlContent = xDoc.ToString();
            RaisePropertyChanged(() => ViewMode);
            RaisePropertyChanged(() => XmlContent);
        }

        private XDocument GetXml(byte[] docContent)
        {
            using (Stream stream = StreamLocator.GetTempStream(docContent))
            {
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    XDocument doc = XDocument.Load(reader);
                    stream.Position = 0;
                    return doc;
                }
            }
        }
    }
}
