/*
 * Describes one report cell, keyed by a numeric code, with an optional numeric value and a change
 * flag, and raises property-change notifications.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
    using System.ComponentModel;

    public interface IReportCell : INotifyPropertyChanged
    {
        ulong Code { get; set; }

        //NOTE: Value отличается для ячеек отчетов.
        double? Value { get; set; }

        //NOTE: Помечает когда ячейка была изменена.
        bool HasChanges { get; }
    }
}
