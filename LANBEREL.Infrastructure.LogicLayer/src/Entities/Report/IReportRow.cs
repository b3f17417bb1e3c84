/*
 * Describes a report row identified by its code together with the strings S1, S2 and S3. Its data
 * is held in a cell collection, and it exposes a change flag and raises property-change
 * notifications.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
    using System.ComponentModel;

    public interface IReportRow : INotifyPropertyChanged
    {
        ulong Code { get; set; }

        //NOTE: Отличается только для строк отчетов.
        string S1 { get; set; }

        //NOTE: Отличается только для строк отчетов.
        string S2 { get; set; }

        //NOTE: Отличается только для строк отчетов.
        string S3 { get; set; }

        //NOTE: Ячейки определяют данные строки отчетов.
        IReportCells Cells { get; set; }

        //NOTE: Помечает когда строка была изменена.
        bool HasChanges { get; }
    }
}
