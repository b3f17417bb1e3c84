/*
 * A mutable report row with a numeric code, three strings S1 to S3, its cells, and a read-only
 * RowSource of type ReportRowXML.
 */
using System;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
    public interface IReportRow : System.ComponentModel.INotifyPropertyChanged
    {
        ulong Code { get; set; }
        String S1 { get; set; }
        String S2 { get; set; }
        String S3 { get; set; }
        IReportCells Cells { get; set; }
        ReportRowXML RowSource { get; }
    }
}
