/*
 * A mutable, change-notifying set of report sections keyed by numeric code. A section can be added
 * with optional rows or removed by its code, and HasChanges exposes a read-only change flag.
 */
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
    public interface IReportSections : IEnumerable<IReportSection>, System.ComponentModel.INotifyPropertyChanged
    {
        IReportSection this[ulong code] { get; set; }
        bool HasChanges { get; }
        void AddReportSection(ulong code, IReportRows rows = null);
        void RemoveByCode(ulong code);
    }
}
