/*
 * Cell settings shared by a column's DefaultCell and by each IMetaFormCell: format string and
 * kind, column, dictionary reference, default value, input type, validation mode and the Vld
 * string.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormDefaultCell
    {
        string Format { get; }
        MetaFormCellFormatType FormatType { get; }
        string Column { get; }
        string Dic { get; }
        string Default { get; }
        CellInputType InputType { get; }
        CellValidationMode ValidationType { get; }
        string Vld { get; }
    }
}
