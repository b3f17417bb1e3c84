/*
 * Merges the PDF, text and visual print services into one interface. It adds a check on whether a
 * PDF can be printed for a compound key, and printing a message from theme, attachment names and
 * body.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintTextService;
using LANBEREL.PrintDocuments.PrintVisualService;
using LANBEREL.Utility.Common;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IPrintFacade: IPdfService, IPrintTextService, IPrintVisualService
    {
        bool CanPrintPdf(ICompoundKey<string> key);

        void PrintMessage(string theme, IEnumerable<string> attachmentsNames, string bodyText);
    }
}
