using System.IO;

namespace LANBEREL.PrintDocuments
{
    /// <summary>
    /// Shows and prints tax documents on their TIFF form templates.
    /// </summary>
    public interface ITiffPrintService
    {
        /// <summary>
        /// True when the templates folder has a template for the form code and format version.
        /// </summary>
        bool CanPrintTiff(string knd, string version);

        void Preview(byte[] content, string taxName);

        /// <summary>
        /// An empty printer name leaves the choice of printer to the print module.
        /// </summary>
        void Print(Stream taxStream, string TaxName, string onPrinter = "");
    }
}
