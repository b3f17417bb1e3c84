/*
 * A mutable report section holding a numeric code and its rows, with change notification.
 */
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
    public interface IReportSection : System.ComponentModel.INotifyPropertyChanged
    {
        ulong Code { get; set; }
        IReportRows Rows { get; set; }
    }
}
