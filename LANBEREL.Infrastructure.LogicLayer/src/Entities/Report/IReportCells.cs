/*
 * An enumerable, observable collection of cells addressed by cell code, with an indexer plus add
 * and remove operations keyed by that code.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
    using System.Collections.Generic;
    using System.ComponentModel;

    public interface IReportCells : IEnumerable<IReportCell>, INotifyPropertyChanged
    {
        IReportCell this[ulong code] { get; set; }

        void AddCell(ulong code, double? value);

        void RemoveByCode(ulong code);
    }
}
