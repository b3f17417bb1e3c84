/*
 * The kind of a cell format: unknown, numeric or text.
 */
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    public enum MetaFormCellFormatType
    {
        Unknown,
        Numeric,
        Text
    }
}
