/*
 * Declares a contract for producing PDF output from XML bytes or HTML, returning it as a byte
 * array or a string, or returning nothing from the members named for opening.
 */
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using System.Collections.Generic;
using System.IO;
namespace LANBEREL.PrintDocuments.PDFService {
    public interface IPdfService {
        bool Containts(ICompoundKey<string> key);
        bool ContainsAll(IEnumerable<ICompoundKey<string>> keys);
        byte[] GetPdfContent(byte[] xmlStream, ICompoundKey<string> key, System.Func<byte[], byte[]> pdfEditor = null,
            bool ignoreNamespase = false, IParamsCatalog<object> catalog = null, bool isPdfA = false);
        /// <summary>
        /// Unlike GetPdfContent, catalog comes before pdfEditor here and in GetPdfAndOpen, so
        /// positional arguments cannot be moved unchanged between these methods.
        /// </summary>
        string GetPdfFile(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog = null,
            System.Func<byte[], byte[]> pdfEditor = null, bool ignoreNamespase = false, bool isPdfA = false);
        string GetPdfFileFromHtml(Stream htmlStream);
        void GetPdfAndOpen(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog = null,
            System.Func<byte[], byte[]> pdfEditor = null, bool ignoreNamespase = false, bool isPdfA = false);
        void GetPdfFromXmlAndOpen(string xmlStrig);
        void GetPdfFromHtmlAndOpen(Stream htmlStream);
        void GetPdfFromHtmlsAndOpen(IEnumerable<Stream> htmlsStreams);
        void GetPdfFromHtmlAndOpen(string html);
    }
}
