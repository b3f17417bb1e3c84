/*
 * Describes one form row: a nullable numeric code, a Text, Fixed or Multiple type, Grv, name,
 * Pr_Inp and its cells.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using System;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormRow
    {
        ulong? Code { get; }
        MetaFormRowType Type { get; }
        string Grv { get; }
        string Name { get; }
        string Pr_Inp { get; }
        IMetaFormCells Cells { get; }
    }
}
