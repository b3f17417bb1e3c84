using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    /// Makes the PDF/A print form of a report through the PDF service and embeds files in it.
    /// </summary>
    public class PdfAService : IPdfAService
    {
        private readonly IPdfService _pdfService;

        public PdfAService(IPdfService pdfService)
        {
            _pdfService = pdfService;
        }

        public byte[] CreatePdfA(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog = null)
        {
            return _pdfService.GetPdfContent(xmlStream, key, catalog: catalog, isPdfA: true);
        }

        /// <summary>
        /// Each attachment is embedded under its file name; its MIME type (the part after
        /// "application/") becomes the subtype of the embedded file.
        /// </summary>
        public byte[] AddAttachments(byte[] pdfAContent, IEnumerable<IPdfAttach> attachs)
        {
            using (var input = new MemoryStream(pdfAContent))
            using (var document = PdfReader.Open(input, PdfDocumentOpenMode.Modify))
            {
                foreach (var attach in attachs)
                {
                    document.AddEmbeddedFile(attach.FileName, new MemoryStream(attach.FileData));
                    var embedded = document.Internals.GetAllObjects().OfType<PdfEmbeddedFileStream>()
                        .Last(f => !f.Elements.ContainsKey(PdfEmbeddedFileStream.Keys.Subtype));
                    if (!string.IsNullOrEmpty(attach.MimeType))
                        embedded.Elements.SetName(PdfEmbeddedFileStream.Keys.Subtype, "/application/" + attach.MimeType);
                }
                using (var output = new MemoryStream())
                {
                    document.Save(output, false);
                    return output.ToArray();
                }
            }
        }
    }
}
