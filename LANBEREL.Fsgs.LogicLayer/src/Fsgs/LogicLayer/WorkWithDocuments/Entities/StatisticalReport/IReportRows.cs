/*
 * A mutable, change-notifying set of report rows. A row is found by its numeric code together with
 * the optional s1, s2 and s3 strings. The indexer yields a single row, while AllRowsBy yields a
 * sequence for the same key.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
    public interface IReportRows : IEnumerable<IReportRow>, System.ComponentModel.INotifyPropertyChanged
    {
        IReportRow this[ulong code, String s1 = null, String s2 = null, String s3 = null] { get; set; }
        IEnumerable<IReportRow> AllRowsBy(ulong code, String s1 = null, String s2 = null, String s3 = null);
        void AddRow(ulong code, IReportCells cells = null, String s1 = null, String s2 = null, String s3 = null);
        void RemoveByCodeAndSpec(ulong code, String s1 = null, String s2 = null, String s3 = null);
        /// <summary>
        /// Takes the row instance itself rather than matching it by code and strings.
        /// </summary>
        void Remove(IReportRow rowToRemove);
    }
}
