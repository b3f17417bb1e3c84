/*
 * A mutable name-value pair of a report title, with change notification.
 */
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
    public interface IReportTitleItem : System.ComponentModel.INotifyPropertyChanged
    {
        string Name { get; set; }
        string Value { get; set; }
    }
}
