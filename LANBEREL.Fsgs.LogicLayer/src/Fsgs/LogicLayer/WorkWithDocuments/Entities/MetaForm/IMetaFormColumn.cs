/*
 * Describes one form column: its code, column type, Fld slot, name, Pr_Inp, and a default cell
 * descriptor.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using System;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormColumn
    {
        string Code { get; }
        MetaFormColumnType Type { get; }
        /// <summary>
        /// Fld holds Empty or one of S1, S2, S3, the same names as the string fields of IReportRow.
        /// </summary>
        MetaFormColumnFldType Fld { get; }
        string Name { get; }
        string Pr_Inp { get; }
        IMetaFormDefaultCell DefaultCell { get; }
    }
}
