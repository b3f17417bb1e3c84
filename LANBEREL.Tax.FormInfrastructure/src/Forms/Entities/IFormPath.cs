namespace LANBEREL.Tax.FormInfrastructure.Forms.Entities
{
    /// <summary>
    /// Maps an XPath found in a document to a form name and print layout.
    /// </summary>
    public interface IFormPath
    {
        /// <summary>
        /// Evaluated on a namespace-free copy of the document.
        /// </summary>
        string Path { get; }
        string FormName { get; }

        /// <summary>
        /// Приоритетный ключ печатной формы для данной декларации
        /// </summary>
        string PDFPrintKey { get; }
    }
}
