/*
 * A mutable, change-notifying set of report cells keyed by code. A cell can be added from a double
 * or from an optional string, read or replaced through the indexer, and removed by its code.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
    public interface IReportCells : IEnumerable<IReportCell>, System.ComponentModel.INotifyPropertyChanged
    {
        IReportCell this[string code] { get; set; }
        void AddCell(string code, Double value);
        void AddCell(string code, String value = null);
        void RemoveByCode(string code);
    }
}
