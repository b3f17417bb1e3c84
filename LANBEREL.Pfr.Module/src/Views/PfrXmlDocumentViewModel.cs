/*
 * Shows an XML document as editable text and saves it after schema validation. The bytes given at
 * construction are parsed and their text placed in XmlReport. Save validates the current text,
 * converts it back to bytes, stores them in Content, marks the dialog closable and passes the
 * bytes to the confirm callback. Cancel only marks the dialog closable. Print sends the original
 * bytes, not the edited text, to the PDF service and shows any exception message in the error
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.FormInfrastructure;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.XSD;

namespace LANBEREL.Pfr.Module.Views
{
	public class PfrXmlDocumentViewModel : WithCommandsViewModel, IPfrXmlDocumentViewModel
	{
		public PfrXmlDocumentViewModel(byte[] documentContent, IEnumerable<IXsdSchema> xsdSchemas, ViewMode viewMode, IXmlValidationByXsdService validationService, Action<byte[]> confirmAction, IPdfService pdfService)
			: this(documentContent, () => xsdSchemas, viewMode, validationService, confirmAction, pdfService)
		{ 
		}

		public PfrXmlDocumentViewModel(byte[] documentContent, Func<IEnumerable<IXsdSchema>> xsdAccessor, ViewMode viewMode, IXmlValidationByXsdService validationService, Action<byte[]> confirmAction, IPdfService pdfService)
			: base()
		{
			_viewMode = viewMode;
			_documentContent = documentContent;
			_validationService = validationService;
			_confirmAction = confirmAction;
			_xsdAccessor = xsdAccessor;
			_pdfService = pdfService;

			ErrorDialog = new UserDialogRequest();

			_converter = new XElementToStreamConverter();

			ConfigureCommands();
			// Parsing runs in the constructor, so content that is not well-formed XML throws
			// during construction.
			ShowXml();
		}

		public UserDialogRequest ErrorDialog { get; private set; }

		public ViewMode ViewMode { get { return _viewMode; } }
		public byte[] Content { get;private set; }
		public string XmlReport 
		{ 
			get { return _xmlReport; }
			set
			{
				_xmlReport = value;
				RaisePropertyChanged(() => XmlReport);
			}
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

		private void ShowXml()
		{
			var xml = GetXml(_documentContent);
			XmlReport = xml.ToString();
		}
		
		private void ConfigureCommands()
		{
			_commands["Save"] = new DelegateCommand(SaveHandler);
			_commands["Cancel"] = new DelegateCommand(() =>
			{
				CanCloseDialog = true;
			});
			_commands["Print"] = new DelegateCommand(OnPrint);
		}

		private void OnPrint()
		{
			try
			{
				_pdfService.GetPdfFromXmlAndOpen(GetXml(_documentContent).ToString());
			}
			catch (Exception exc)
			{
				ErrorDialog.Raise(exc.Message);
			}
		}

		private void SaveHandler()
		{
			var schemaConverter = new SchemaConverter();
			// Schemas are fetched and converted on every save, so the accessor can supply
			// different schemas over time.
			var schemas = _xsdAccessor() 
				.Select(xsdSchema => schemaConverter.ToXmlSchema(xsdSchema))
				.ToList();

			if (!_validationService.InstanceBuilder()
				.SetSchemas(schemas)
				.SetXml(XmlReport)
				.Validate().IsValid)
			{
				// On failure the dialog stays open, Content is unchanged and the callback is not
				// called.
				ErrorDialog.Raise("Документ заполнен некорректно. Сохранение невозможно.");
				return;
			}

			// The edited text is parsed again, and the converter decides the byte form that is
			// stored.
			XElement x = XElement.Parse(XmlReport);

			using (var stream = _converter.Convert(x))
			{
				Content = stream.ReadAllBytes();
			}

			// Content is set and the dialog marked closable before the callback runs with those
			// bytes.
			CanCloseDialog = true;
			_confirmAction(Content);
		}

		private XDocument GetXml(byte[] docContent)
		{
			// Stream and reader are disposed on return, which is sound because XDocument.Load
			// reads the whole document first.
			using (var stream = StreamLocator.GetTempStream(docContent))
			using (var reader = System.Xml.XmlReader.Create(stream))
			{
				return XDocument.Load(reader);
			}
		}

		private IXmlValidationByXsdService _validationService;

		private IConverter<XElement, System.IO.Stream> _converter;

		private Func<IEnumerable<IXsdSchema>> _xsdAccessor;

		private ViewMode _viewMode;

		private byte[] _documentContent;

		private string _xmlReport;

		private Action<byte[]> _confirmAction;

		private IPdfService _pdfService;

		/// <summary>
		/// Being protected, this field can be set by derived classes directly, and such writes
		/// raise no change notification.
		/// </summary>
		protected bool _canClose;
	}
}
