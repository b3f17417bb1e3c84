/*
 * Dialog model that shows a document's XML as editable text. Configure loads the bytes into
 * XmlReport as indented XML and stores the view mode and the save callback. Save parses the text
 * back, turns it into bytes and passes them on, while text that fails to parse shows its error and
 * keeps the dialog open.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Xml.Linq;
    using Microsoft.Practices.Prism.Commands;
    using LANBEREL.FormInfrastructure;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.IO.Converters;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.Streams;

    /// <summary>
    /// Shows the XML of a document as text; Save parses the edited text and hands its bytes to the
    /// action given in Configure.
    /// </summary>
    internal class TaxXmlDocumentViewModel : WithCommandsViewModel, ITaxXmlDocumentViewModel
    {
        private bool _canCloseDialog;
        private string _xmlReport;
        private Action<byte[]> _onSaveAction;

        public TaxXmlDocumentViewModel()
        {
            ErrorDialog = new UserDialogRequest();
            Commands["Save"] = new DelegateCommand(SaveHandler);
            Commands["Cancel"] = new DelegateCommand(() => CanCloseDialog = true);
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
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

        public ViewMode ViewMode { get; private set; }

        public string XmlReport
        {
            get { return _xmlReport; }
            set
            {
                _xmlReport = value;
                RaisePropertyChanged(() => XmlReport);
            }
        }

        public void Configure(byte[] content, ViewMode viewMode, Action<byte[]> onSaveAction)
        {
            ViewMode = viewMode;
            _onSaveAction = onSaveAction;
            // XDocument.ToString formats the XML with indentation and leaves out the XML
            // declaration.
            using (var stream = StreamLocator.GetTempStream(content))
            using (var reader = System.Xml.XmlReader.Create(stream))
            {
                XmlReport = XDocument.Load(reader).ToString();
            }
            // ViewMode has a plain private setter, so its change is announced here.
            RaisePropertyChanged(() => ViewMode);
        }

        private void SaveHandler()
        {
            XElement xml;
            try
            {
                xml = XElement.Parse(XmlReport);
            }
            catch (System.Xml.XmlException exc)
            {
                ErrorDialog.Raise(exc.Message);
                return;
            }

            byte[] content;
            // The converter's stream is read fully into the byte array and then disposed.
            using (var stream = new XElementToStreamConverter().Convert(xml))
            {
                content = stream.ReadAllBytes();
            }

            // The dialog is marked to close before the callback gets the bytes.
            CanCloseDialog = true;
            _onSaveAction?.Invoke(content);
        }
    }
}
