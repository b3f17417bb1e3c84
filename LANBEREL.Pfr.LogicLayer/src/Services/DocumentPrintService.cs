/*
 * Prints a PFR document by detecting its form from the XML content, turning the form name into a
 * PDF print key and passing the content bytes with that key to the print facade. CanPrint does the
 * same lookup and asks the facade whether that key can be printed.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Prints a PFR document through the PDF template registered for its form.
    /// </summary>
    public class DocumentPrintService : IDocumentPrintService
    {
        private readonly IPrintFacade _printFacade;
        private readonly IPfrFormDetectService _formDetectService;

        public DocumentPrintService(IPrintFacade printFacade, IPfrFormDetectService formDetectService)
        {
            _printFacade = printFacade;
            _formDetectService = formDetectService;
        }

        public void Print(IDocument mainDocument, IEnumerable<IDocument> allDocumentsInPack, IParamsCatalog<object> catalog)
        {
            var key = GetPrintKey(mainDocument);
            // Rewound so the bytes sent for printing start at the beginning of the content.
            mainDocument.Content.Position = 0;
            _printFacade.GetPdfAndOpen(mainDocument.Content.ReadAllBytes(), key, catalog);
        }

        public bool CanPrint(IDocument document)
        {
            var key = GetPrintKey(document);
            return key != null && _printFacade.CanPrintPdf(key);
        }

        /// <summary>
        /// Returns null when there is no document or content, when the content is not well-formed
        /// XML, or when the form has no print key; otherwise the key pairs "PFR" with the form's
        /// print key.
        /// </summary>
        private ICompoundKey<string> GetPrintKey(IDocument document)
        {
            if (document == null || document.Content == null)
            {
                return null;
            }
            string formName;
            try
            {
                formName = _formDetectService.GetFormName(document.Content);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
            var printKey = _formDetectService.GetPDFPrintKeyByFormName(formName);
            return printKey.IsNullEmpty() ? null : new CompoundKey<string>("PFR", printKey);
        }
    }
}
