/*
 * Indexer that reads and writes string values keyed by MetaFormSummaryAttributes.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
    public interface ISummaryAttributesCollection
    {
        string this[MetaFormSummaryAttributes attribute] { get; set; }
    }
}
