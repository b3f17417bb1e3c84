/*
 * An enumerable, observable set of section rows keyed by a code and up to three strings that
 * default to null. The indexer yields a single row, while AllRowsBy yields a sequence of rows for
 * the same key.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Определяет строки раздела отчета.
    /// </summary>
    public interface IReportRows : IEnumerable<IReportRow>, INotifyPropertyChanged
    {
        IReportRow this[ulong code, string s1 = null, string s2 = null, string s3 = null] { get; set; }

        IEnumerable<IReportRow> AllRowsBy(ulong code, string s1 = null, string s2 = null, string s3 = null);

        void AddRow(ulong code, IReportCells cells, string s1 = null, string s2 = null, string s3 = null);

        void Remove(ulong code, string s1 = null, string s2 = null, string s3 = null);
    }
}
