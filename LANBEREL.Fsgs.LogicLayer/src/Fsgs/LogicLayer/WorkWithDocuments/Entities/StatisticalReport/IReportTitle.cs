/*
 * A mutable, change-notifying set of report title items keyed by name. Items can be added or
 * removed by name, and HasChanges exposes a read-only change flag.
 */
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
    public interface IReportTitle : IEnumerable<IReportTitleItem>, System.ComponentModel.INotifyPropertyChanged
    {
        IReportTitleItem this[string name] { get; set; }
        bool HasChanges { get; }
        void AddTitleItem(string name, string value);
        void RemoveByName(string name);

    }
}
