using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintTextService;
using LANBEREL.PrintDocuments.PrintVisualService;

namespace LANBEREL.Tax.LogicLayer
{
	/// <summary>
	/// Интерфейс фасада служб печати в НО.
	/// </summary>
	public interface ITaxPrintFacade: IPrintFacade, IPdfService, IPrintTextService, IPrintVisualService, PrintDocuments.ITiffPrintService
	{
		/// <summary>
		/// Возможность распечатать документ в pdf (с учётом шаблона).
		/// </summary>
		/// <param name="key">Ключ шаблона.</param>
		/// <returns>Возможность распечатать документ в pdf.</returns>
		bool CanPrintPdf(LANBEREL.Utility.Common.ICompoundKey<string> key);
	}
}
