/*
 * Combines the general print facade with the PDF, text and visual printing services into one
 * interface, and adds PrintForm for content supplied as a Stream.
 */
using System.IO;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintTextService;
using LANBEREL.PrintDocuments.PrintVisualService;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public interface IFsgsPrintFacade : IPrintFacade, IPdfService, IPrintTextService, IPrintVisualService
    {
        void PrintForm(Stream content);
    }
}
