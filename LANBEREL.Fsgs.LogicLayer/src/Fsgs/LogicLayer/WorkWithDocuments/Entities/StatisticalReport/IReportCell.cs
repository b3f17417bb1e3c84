/*
 * A mutable report cell holding a string code and a string value, with property-change
 * notification.
 */
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
    public interface IReportCell : System.ComponentModel.INotifyPropertyChanged
    {
        string Code { get; set; }
        string Value { get; set; }
    }
}
