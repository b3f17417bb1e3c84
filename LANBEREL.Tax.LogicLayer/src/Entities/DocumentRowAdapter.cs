using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.LogicLayer.Entities
{
    /// <summary>
    /// Row of the reporting data list for one document; the columns are the name, the reporting
    /// year, the status and the creation date.
    /// </summary>
    public class DocumentRowAdapter : RowAdapter, IDocumentRowAdapter
    {
        public DocumentRowAdapter(IDocument document, StatementStatus status, string name)
        {
            Document = document;
            Status = status;
            this["Name"] = name;
            this["ReportingYear"] = document.Tax?.Year;
            this["Status"] = status;
            this["CreationDate"] = document.CreationDate;
        }

        public IDocument Document { get; private set; }

        public StatementStatus Status { get; private set; }

        public bool Viewed
        {
            get { return Document.Viewed; }
        }
    }
}
