/*
 * Presents PDF, text, TIFF and visual printing behind one tax print interface by forwarding each
 * call to one of three injected services. PDF, HTML, text and message printing go to the general
 * print facade. Preview, Print and CanPrintTiff go to the TIFF print service, and PrintVisual goes
 * to the visual print service. No method adds logic beyond filling in default arguments, so
 * results and exceptions are those of the service called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintTextService;
using LANBEREL.PrintDocuments.PrintVisualService;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;

namespace LANBEREL.Tax.LogicLayer
{
    public class TaxPrintFacade : ITaxPrintFacade
    {
        private IPrintFacade _printFacade;

        private ITiffPrintService _taxPrintService;

        private IPrintVisualService _printVisualService;

        public TaxPrintFacade(IPrintFacade printFacade, ITaxSettingsService settings, IPrintVisualService printVisualService,
            ITiffPrintService taxPrintService)
        {
            _printFacade = printFacade;
            _taxPrintService = taxPrintService;
            _printVisualService = printVisualService;
        }

        #region IPrintFacade Members
        public bool CanPrintPdf(ICompoundKey<string> key)
        {
            return _printFacade.CanPrintPdf(key);
        }

        /// <summary>
        /// Optional arguments are forwarded unchanged, so a null pdfEditor or catalog reaches the
        /// print facade as null.
        /// </summary>
        public byte[] GetPdfContent(byte[] xmlStream, ICompoundKey<string> key, Func<byte[], byte[]> pdfEditor = null, bool ignoreNamespase = false,
            IParamsCatalog<object> catalog = null, bool isPdfa = false)
        {
            return _printFacade.GetPdfContent(xmlStream, key, pdfEditor, ignoreNamespase, catalog, isPdfa);
        }

        /// <summary>
        /// The parameter order differs from GetPdfContent: here catalog comes third and has no
        /// default.
        /// </summary>
        public string GetPdfFile(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog, Func<byte[], byte[]> pdfEditor = null, bool ignoreNamespase = false,
            bool isPdfa = false)
        {
            return _printFacade.GetPdfFile(xmlStream, key, catalog, pdfEditor, ignoreNamespase, isPdfa);
        }

        public void GetPdfAndOpen(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog = null, Func<byte[], byte[]> pdfEditor = null,
            bool ignoreNamespase = false, bool isPdfa = false)
        {
            _printFacade.GetPdfAndOpen(xmlStream, key, catalog, pdfEditor, ignoreNamespase, isPdfa);
        }

        /// <summary>
        /// Same as calling the six-argument overload with no editor, namespaces not ignored and
        /// isPdfa false.
        /// </summary>
        public void GetPdfAndOpen(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog)
        {
            _printFacade.GetPdfAndOpen(xmlStream, key, catalog, null, false, false);
        }

        public bool Containts(ICompoundKey<string> key)
        {
            return _printFacade.Containts(key);
        }

        public bool ContainsAll(IEnumerable<ICompoundKey<string>> keys)
        {
            return _printFacade.ContainsAll(keys);
        }

        public string GetPdfFileFromHtml(Stream htmlStream)
        {
            return _printFacade.GetPdfFileFromHtml(htmlStream);
        }

        public void GetPdfFromHtmlAndOpen(Stream htmlStream)
        {
            _printFacade.GetPdfFromHtmlAndOpen(htmlStream);
        }

        public void GetPdfFromHtmlAndOpen(string html)
        {
            _printFacade.GetPdfFromHtmlAndOpen(html);
        }

        public void GetPdfFromHtmlsAndOpen(IEnumerable<Stream> htmlsStreams)
        {
            _printFacade.GetPdfFromHtmlsAndOpen(htmlsStreams);
        }

        public void GetPdfFromXmlAndOpen(string xmlStream)
        {
            _printFacade.GetPdfFromXmlAndOpen(xmlStream);
        }

        #endregion

        #region IPrintTextService Members

        public void PrintText(string textToPrint)
        {
            _printFacade.PrintText(textToPrint);
        }

        public void PrintText(string textToPrint, Font font, Brush brush)
        {
            _printFacade.PrintText(textToPrint, font, brush);
        }

        /// <summary>
        /// Passes null explicitly for the line length, which sends the array to the print facade's
        /// enumerable overload with no maximum line length given.
        /// </summary>
        public void PrintText(DrawString[] stringArrayToPrint)
        {
            _printFacade.PrintText(stringArrayToPrint, null);
        }

        /// <summary>
        /// A null maxLineLength is forwarded as is.
        /// </summary>
        public void PrintText(IEnumerable<DrawString> stringArrayToPrint, int? maxLineLength = null)
        {
            _printFacade.PrintText(stringArrayToPrint, maxLineLength);
        }

        #endregion


        #region ITiffPrintService Members

        public void Preview(byte[] content, string taxName)
        {
            _taxPrintService.Preview(content, taxName);
        }

        /// <summary>
        /// An empty onPrinter is passed through unchanged; what it selects is left to the TIFF
        /// print service.
        /// </summary>
        public void Print(Stream content, string taxName, string onPrinter = "")
        {
            _taxPrintService.Print(content, taxName, onPrinter);
        }

        /// <summary>
        /// The answer comes from the TIFF print service alone, using knd and version as given.
        /// </summary>
        public bool CanPrintTiff(string knd, string version)
        {
            return _taxPrintService.CanPrintTiff(knd, version);
        }
        #endregion

        #region IPrintVisualService Members

        /// <summary>
        /// The only use of the visual print service dependency.
        /// </summary>
        public void PrintVisual(UIElement uiElement)
        {
            _printVisualService.PrintVisual(uiElement);
        }

        #endregion

        public void PrintMessage(string theme, IEnumerable<string> attachmentsNames, string bodyText)
        {
            _printFacade.PrintMessage(theme, attachmentsNames, bodyText);
        }
    }
}
