/*
 * Gives one object that implements the PDF, text-printing and visual-printing interfaces by
 * forwarding each call to the matching injected service. Beyond plain forwarding, CanPrintPdf runs
 * the same check as Containts. PrintMessage lays out a message's theme, attachment names and body
 * as monospaced lines and sends them through the text-printing path.
 */
using System.IO;
using LANBEREL.Infrastructure.Interface.Services;
using System.Windows;
using System.Drawing;
using System.Collections.Generic;
using LANBEREL.PrintDocuments;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintTextService;
using LANBEREL.PrintDocuments.PrintVisualService;
using System.Linq;
using System;

namespace LANBEREL.Infrastructure.LogicLayer.Services {
	public class PrintFacade : IPrintFacade, IPdfService, IPrintTextService, IPrintVisualService {
		#region fields
		private IPrintTextService _printTextService;
		private IPdfService _pdfService;
		private IPrintVisualService _printVisualService;
		#endregion

		#region .ctor
		public PrintFacade(IPdfService pdfService, IPrintTextService printTextService, IPrintVisualService printVisualService) {
			_pdfService = pdfService;
			_printTextService = printTextService;
			_printVisualService = printVisualService;
		}
		#endregion

		#region IPdfService
		public bool Containts(ICompoundKey<string> key) {
			return _pdfService.Containts(key);
		}
		public bool ContainsAll(IEnumerable<ICompoundKey<string>> keys) {
			return _pdfService.ContainsAll(keys);
		}
		public byte[] GetPdfContent(byte[] xmlStream, ICompoundKey<string> key, Func<byte[], byte[]> pdfEditor = null, bool ignoreNamespase = false, IParamsCatalog<object> catalog = null, bool isPdfA = false) {
			return _pdfService.GetPdfContent(xmlStream, key, pdfEditor, ignoreNamespase, catalog, isPdfA);
		}
		/// <summary>
		/// Arguments are passed on in the same order. Note that catalog is the third parameter here
		/// but the fifth in GetPdfContent.
		/// </summary>
		public string GetPdfFile(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog, Func<byte[], byte[]> pdfEditor = null, bool ignoreNamespase = false, bool isPdfA = false) {
			return _pdfService.GetPdfFile(xmlStream, key, catalog, pdfEditor, ignoreNamespase, isPdfA);
		}

		public string GetPdfFileFromHtml(Stream htmlStream) {
			return _pdfService.GetPdfFileFromHtml(htmlStream);
		}

		public void GetPdfAndOpen(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog, Func<byte[], byte[]> pdfEditor = null, bool ignoreNamespase = false, bool isPdfA = false) {
			_pdfService.GetPdfAndOpen(xmlStream, key, catalog, pdfEditor, ignoreNamespase, isPdfA);
		}
		#endregion

		#region IHtmlHelperService

		public void GetPdfFromHtmlAndOpen(string html) {
			_pdfService.GetPdfFromHtmlAndOpen(html);
		}
		public void GetPdfFromHtmlAndOpen(Stream htmlStream) {
			_pdfService.GetPdfFromHtmlAndOpen(htmlStream);
		}
		#endregion

		#region IPrintText

		public void PrintText(string textToPrint) {
			_printTextService.PrintText(textToPrint);
		}
		public void PrintText(string textToPrint, Font font, Brush brush) {
			_printTextService.PrintText(textToPrint, font, brush);
		}
		public void PrintText(IEnumerable<DrawString> stringArrayToPrint, int? maxLineLength = null) {
			_printTextService.PrintText(stringArrayToPrint, maxLineLength);
		}
		#endregion

		#region IPrintVisual
		public void PrintVisual(UIElement uiElement) {
			_printVisualService.PrintVisual(uiElement);
		}
		#endregion

		public void GetPdfFromHtmlsAndOpen(IEnumerable<Stream> htmlsStreams) {
			_pdfService.GetPdfFromHtmlsAndOpen(htmlsStreams);
		}


		/// <summary>
		/// Gives the same result as Containts(key).
		/// </summary>
		public bool CanPrintPdf(ICompoundKey<string> key) {
			return _pdfService.Containts(key);
		}


		public void GetPdfFromXmlAndOpen(string xmlStream) {
			_pdfService.GetPdfFromXmlAndOpen(xmlStream);
		}


		/// <summary>
		/// Builds a DrawStringCollection in 12-point Consolas and prints it with a maximum line
		/// length of 82. The lines are: a "Тема" line, an empty line and "Вложения", then each
		/// attachment indented three spaces or "  нет" when there are none. After another empty
		/// line come "Сообщение" and the body lines. attachmentsNames must not be null; a null body
		/// prints only the headers.
		/// </summary>
		public void PrintMessage(string theme, IEnumerable<string> attachmentsNames, string bodyText) {
			var strArray = new DrawStringCollection();
			var font = new Font(new FontFamily("Consolas"), 12);
			strArray.Add("Тема: " + theme, font).AddEmpty().Add("Вложения: ", font);

			if(attachmentsNames.Any()) {
				strArray.AddForEach(attachmentsNames, a => "   " + a, font, false);
			} else {
				strArray.Add("  нет", font);
			}

			strArray.AddEmpty().Add("Сообщение: ", font);

			if(bodyText != null) {
				// Splits only on "\r\n", so a lone "\n" stays inside a line.
				// StringSplitOptions.None keeps empty entries, so blank body lines are printed.
				foreach(var a in bodyText.Split(new []{"\r\n"}, StringSplitOptions.None).ToList()) {
					strArray.Add(a, font);
				}
			}

			// 82 is passed as maxLineLength, and the text-printing service decides how longer
			// lines are handled.
			PrintText(strArray, 82);
		}
	}
}
